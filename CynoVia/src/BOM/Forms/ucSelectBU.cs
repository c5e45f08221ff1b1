using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    public partial class ucSelectBU : DevExpress.XtraEditors.XtraUserControl
    {
        //***************************************************************
        // Properties
        //***************************************************************
        public TreeListNode SelectedNode { get { return _selectedNode; } }
        /// <summary>
        /// When true, checking a node first clears all other checks and a checked node cannot be
        /// cleared, so at most one node stays checked.
        /// </summary>
        public bool RadioMode
        {
            get { return _radioMode; }
            set { _radioMode = value; }
        }
        /// <summary>
        /// Only assigned in radio mode; remains null until a node is checked while RadioMode is on.
        /// </summary>
        private TreeListNode _selectedNode = null;
        private bool _radioMode = false;

        /// <summary>
        /// Const
        /// </summary>
        public ucSelectBU()
        {
            InitializeComponent();
            tlBusinessUnit.RebuildTree();
        }

        private void ucSelectBU_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before a node is checked, uncheck all others if radio button mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlBusinessUnit_BeforeCheckNode(object sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
        {
            if(_radioMode)
            {
                // Runs before the new check applies, so the node being checked ends up the only
                // checked one.
                tlBusinessUnit.UncheckAll();
            }
        }

        /// <summary>
        /// After check node, radio mode , cant uncheck, and keep selected node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlBusinessUnit_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if(_radioMode)
            {
                // if cleared, recheck.
                if(e.Node.CheckState == CheckState.Unchecked)
                {
                    // Clicking the checked node would leave nothing selected; checking it again
                    // keeps exactly one.
                    e.Node.CheckState = CheckState.Checked;
                }
                _selectedNode = e.Node;
            }
        }
    }
}
