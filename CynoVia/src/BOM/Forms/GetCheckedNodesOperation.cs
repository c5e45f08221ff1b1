/*
 * Collects every tree-list node whose check box is checked or indeterminate. The tree's node
 * iterator calls Execute once for each visited node, and the matches build up in CheckedNodes.
 */
using LANROTROBlackpointGeneral;
using CynoVia.BOM;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace CynoVia.BOM.Forms
{
    internal class GetCheckedNodesOperation : DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation
    {
        public List<DevExpress.XtraTreeList.Nodes.TreeListNode> CheckedNodes = new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();
        public GetCheckedNodesOperation() : base() { }
        public override void Execute(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // Any state other than Unchecked counts, so partly checked parents are collected too.
            if (node.CheckState != CheckState.Unchecked)
            {
                CheckedNodes.Add(node);
            }
        }
    }
}
