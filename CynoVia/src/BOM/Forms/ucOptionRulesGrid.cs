/*
 * A grid of option string conditions: the constructor builds the controls, then binds the view to
 * the OptionStringConditions table with ConditionID hidden, rows editable and sorted by
 * OptionString. Add, delete, key, popup-menu and row-update events all pass straight to the
 * matching BaseMaterialGrid handlers, and the saved layout is applied on Load.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using SyneTo.Tools;


namespace CynoVia.BOM.Forms
{
    public partial class ucOptionRulesGrid : BaseMaterialGrid
    {
        public ucOptionRulesGrid(IMaterialManagerObserver observer)
            : base(observer)
        {
            // InitializeComponent must run first, because InitialFormSettings uses
            // gvInheritedGrid, which is only created there.
            InitializeComponent();
            InitialFormSettings();
        }

        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_RulesConditions_OptionStringConditions"); 

            InitialSetup(gvInheritedGrid);

            SetDataTable("OptionStringConditions");

            // The view's name is reassigned here, replacing the name given to it in
            // InitializeComponent.
            gvInheritedGrid.Name = "gvOptionStringConditions";

            SetEditable(true);

            HideColumn(new string[] { "ConditionID" });

            SortColumnAsc("OptionString");

            SetEditable(true);            
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnBaseAdd_Click(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnBaseDelete_Click(sender, e);
        }

        private void gvActivityGrid_KeyDown(object sender, KeyEventArgs e)
        {
            _gv_KeyDown(sender, e);
        }

        private void gvActivityGrid_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        private void gvActivityGrid_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            _gv_RowUpdated(sender, e);
        }

        /// <summary>
        /// The layout is applied on Load, after the constructor has already set the layout file
        /// name and the columns.
        /// </summary>
        private void ucActivityGrid_Load(object sender, EventArgs e)
        {
            LoadLayout();
        }
    }
}
