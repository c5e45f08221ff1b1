/*
 * Shows business units as a checkbox tree that is built lazily from BusinessUnitTools. The first
 * read of _rootNode appends one top-level node per root unit and recurses through each unit's
 * children, storing the int unit id in every node's Tag. Checks come from one of two sources.
 * Given a component and table id, RebuildTree clears all checks and checks each unit reported as
 * linked to that record, expanding the path to it. Otherwise the tree checks the unit stored by
 * CheckActiveBusinessUnit. Callers read the result back as unit ids through GetCheckedNodes or
 * GetCheckedRootNodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using LANROTROBlackpointGeneral.ErrorControls;
using CynoVia;
using CynoVia.BOM;
using VelnoVex.BOM;
using VelnoVex.ErrorControls;
using static VelnoVex.MasterData;
using VelnoVex.Tools;

namespace CynoVia.BOM
{
  /// <summary>
  /// Provides a UI control for displaying the business unit tree structure.
  /// </summary>
  public class BusinessUnitTree : DevExpress.XtraTreeList.TreeList
  {
    /// <summary>
    /// Id compared against node Tags by CheckCurrentBusinessUnit; it is zero until
    /// CheckActiveBusinessUnit sets it, and it is still used when RebuildTree later runs without
    /// ids.
    /// </summary>
    private int _activeBusinessUnit;
    private DataTable _dtBusinessUnits;
    /// <summary>
    /// The tree is built once, on the first read of Value, so later rebuilds reuse the same nodes
    /// without querying the units again. The value is the last top-level node appended, or null
    /// when there are no root units, and callers only test it against null.
    /// </summary>
    private readonly Lazy<TreeListNode> _rootNode;
    /// <summary>
    /// True only while CheckActiveBusinessUnit places its checks, so readers of
    /// IsBusinessUnitSetFromProgram can tell program-set checks apart.
    /// </summary>
    private bool _isBusinessUnitSetFromProgram;

    /// <summary>
    /// Gets or sets whether the business unit is being set from program logic or from user input.
    /// </summary>
    public bool IsBusinessUnitSetFromProgram
    {
      get { return _isBusinessUnitSetFromProgram; }
      set { _isBusinessUnitSetFromProgram = value; }
    }

    /// <summary>
    /// Initializes a new instance of BusinessUnitTree
    /// </summary>
    public BusinessUnitTree()
    {
      // A failure to read the table is logged and notified, and construction continues.
      try
      {
        _dtBusinessUnits = BusinessUnitDataSet.Tables["BusinessUnits"];
      }
      catch (Exception ex)
      {
        SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "BusinessUnitTree", "Constructor", ex.Message);
      }

      this.OptionsView.ShowColumns = false;
      this.OptionsView.ShowIndicator = false;
      this.OptionsView.ShowHorzLines = false;
      
      this.OptionsView.ShowCheckBoxes = true;
      this.OptionsBehavior.ReadOnly = true;

      // Deferred so that the business unit queries run on first use rather than in the
      // constructor.
      _rootNode = new Lazy<TreeListNode>(() =>
      {
        return CreateRootBusinessUnit();
      });
    }

    /// <summary>
    /// Rebuilds the tree without a parent component/table and checks the active business unit.
    /// </summary>
    public void RebuildTree()
    {
      RebuildTree(-1, -1);
    }

    /// <summary>
    /// Rebuilds the business unit tree using the specified component and table id.
    /// </summary>
    public void RebuildTree(int componentId, int tableId)
    {
      // Layout is suspended while checks and expansion change, and collapsing first leaves open
      // only the paths expanded below.
      this.SuspendLayout();
      this.CollapseAll();

      // A negative value in either id selects active-unit mode; RebuildTree() passes -1, -1.
      if (componentId < 0 || tableId < 0)
      {

        // Recursive checking is turned off so that checking the active unit does not cascade to
        // its children. Existing checks are not cleared in this branch.
        this.OptionsBehavior.AllowRecursiveNodeChecking = false;
        if (_rootNode.Value != null)
        {

          foreach (TreeListNode node in this.Nodes)
            CheckCurrentBusinessUnit(node);
        }

      }
      else
      {
        // In this mode a linked unit's check cascades to its descendants.
        this.OptionsBehavior.AllowRecursiveNodeChecking = true;
        // The discard only forces the lazy tree to be built before SetComponentCheckedStates walks
        // Nodes.
        _ = _rootNode.Value;
        SetComponentCheckedStates(componentId, tableId);
      }

      this.ResumeLayout();
    }

    /// <summary>
    /// Each Tag holds the int unit id, which every lookup below casts back with (int)node.Tag.
    /// </summary>
    private TreeListNode CreateRootBusinessUnit()
    {
      TreeListNode rootNode = null;

      foreach (var bu in BusinessUnitTools.GetRootBusinessUnits())
      {
        rootNode = AppendNode(null, null);
        rootNode.SetValue("Business Unit", bu);
        rootNode.Tag = bu.BusinessUnitID;
        CreateChildNodes(rootNode, bu.BusinessUnitID);
      }
      return rootNode;
    }

    private void CreateChildNodes(TreeListNode parentNode, int parentBusinessUnitID)
    {
      TreeListNode childNode = null;

      foreach (var bu in BusinessUnitTools.GetBusinessUnitChildren(parentBusinessUnitID))
      {
        childNode = AppendNode(null, parentNode);
        childNode.SetValue("Business Unit", bu);
        childNode.Tag = bu.BusinessUnitID;
        CreateChildNodes(childNode, bu.BusinessUnitID);
      }
    }

    /// <summary>
    /// Determines whether the first ID passed is the root of the second ID.
    /// </summary>
    public bool IsDescendant(int root, int descendant)
    {
      // root must be the Tag of a node in the tree. Only nodes below it are searched, so for A > B
      // > C, IsDescendant(A, C) is true and IsDescendant(C, A) is false.
      TreeListNode rootNode = this.FindNode(node => (int)node.Tag == root);
      return Descendants(rootNode).Any(node => (int)node.Tag == descendant);

    }

    /// <summary>
    /// Gets all descendants of the specified root node.
    /// </summary>
    private IEnumerable<TreeListNode> Descendants(TreeListNode root)
    {
      // An explicit stack gives a depth-first walk that yields lazily, so Any stops at the first
      // match; the start node itself is never yielded.
      var nodes = new Stack<TreeListNode>(root.Nodes);
      while (nodes.Any())
      {
        TreeListNode node = nodes.Pop();
        yield return node;
        foreach (var n in node.Nodes)
          nodes.Push(n);
      }
    }

    private void SetComponentCheckedStates(int recordId, int tableId)
    {
      this.UncheckAll();
      foreach (TreeListNode node in this.Nodes)
      {
        SetChildNodeState(node, recordId, tableId);
      }
    }

    private void SetChildNodeState(TreeListNode parentNode, int recordId, int tableId)
    {
      // This is tested for every node, including nodes already checked by an ancestor's cascade,
      // and the recursion below continues either way.
      if (BusinessUnitTools.IsSelectedFromLinkTable((int)parentNode.Tag, recordId, tableId))
      {
        this.SetNodeCheckState(parentNode, CheckState.Checked, true);
        parentNode.Checked = true;
        TreeListNode n = parentNode;
        // Expands the top node, then the linked node and each ancestor between them. For A > B > C
        // with C linked, RootNode expands A, and the loop expands C and B, stopping once n is A. A
        // linked top node skips the loop.
        n.RootNode.Expanded = true;
        if (n.ParentNode != null)
        {
          do
          {
            n.Expanded = true;
            n = n.ParentNode;
          } while (n.ParentNode != null);
        }
      }

      foreach (TreeListNode childNode in parentNode.Nodes)
      {
        SetChildNodeState(childNode, recordId, tableId);
      }
    }

    /// <summary>
    /// Returns a list of the checked nodes.
    /// </summary>
    public List<int> GetCheckedNodes()
    {
      var checkedNodes = new List<int>();
      foreach (TreeListNode node in this.Nodes)
      {
        // Only fully Checked nodes count, but the branches of unchecked nodes are still searched;
        // ids come parent before children.
        if (node.CheckState == CheckState.Checked)
          checkedNodes.Add((int)node.Tag);        
        checkedNodes.AddRange(GetCheckedBranchNodes(node));
      }
      return checkedNodes;
    }
    /// <summary>
    /// Returns a list of the checked root nodes.
    /// </summary>
    public List<int> GetCheckedRootNodes()
    {
      var checkedNodes = new List<int>();
      foreach (TreeListNode node in this.GetAllCheckedNodes())
      {
        // Keeps the topmost node of each checked run. If A and its child B are both checked, only
        // A is returned; a checked B under an unchecked A is returned.
        if (node.ParentNode == null || !node.ParentNode.Checked)
          checkedNodes.Add((int)node.Tag);
      }
      return checkedNodes;
    }

    private List<int> GetCheckedBranchNodes(TreeListNode parentNode)
    {
      var checkedNodes = new List<int>();
      foreach (TreeListNode node in parentNode.Nodes)
      {
        if (node.CheckState == CheckState.Checked)
          checkedNodes.Add((int)node.Tag);
        
        checkedNodes.AddRange(GetCheckedBranchNodes(node));
      }
      return checkedNodes;
    }

    /// <summary>
    /// Checks the specified root node and all children nodes that matches the passed id.
    /// </summary>
    /// <param name="activeBusinessUnit"></param>
    public void CheckActiveBusinessUnit(int activeBusinessUnit)
    {
      _isBusinessUnitSetFromProgram = true;
      _activeBusinessUnit = activeBusinessUnit;
      // Reading Value also builds the tree on the first call, before Nodes is walked.
      if (_rootNode.Value != null)
        this.UncheckAll();
      foreach (TreeListNode node in this.Nodes)
        CheckCurrentBusinessUnit(node);
      _isBusinessUnitSetFromProgram = false;
    }

    private void CheckCurrentBusinessUnit(TreeListNode root)
    {
      // A matching node is checked and its subtree is not searched, so matches nested below it
      // stay unchecked.
      if (_activeBusinessUnit == (int)root.Tag)
      {
        root.Checked = true;
        return;
      }


      CheckCurrentBusinessUnitChildren(root);
      
    }

    /// <summary>
    /// For each child, the recursive call checks it if it matches; the test after it then expands
    /// every ancestor up to the top so the check is visible, leaving the node itself collapsed.
    /// </summary>
    private void CheckCurrentBusinessUnitChildren(TreeListNode childNode)
    {
      foreach (TreeListNode node in childNode.Nodes)
      {
        CheckCurrentBusinessUnit(node);
        if (_activeBusinessUnit == (int)node.Tag)
        {
          node.Checked = true;
          if (node.ParentNode != null)
          {
            for (TreeListNode n = node.ParentNode; n != null; n = n.ParentNode)
            {
              n.Expanded = true;
            }
          }
        }
      }
    }
  }
}
