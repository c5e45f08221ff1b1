/*
 * A grid control for editing the BOMPhase table, built on BaseMaterialGrid. The constructor builds
 * the designer controls and then configures the grid through base helpers. Add and delete clicks,
 * key presses, popup menus and row updates on the view are passed straight to the base class
 * handlers, and Load restores the saved layout.
 */
using System;
using System.Windows.Forms;
using LANROTROBlackpointGeneral;
using SyneTo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Menu;
using SelraLin;
using DevExpress.XtraBars;
using VelnoVex.ErrorControls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CynoVia.BOM.Forms
{
    public partial class ucBomPhaseGrid : BaseMaterialGrid
    {
        public ucBomPhaseGrid(IMaterialManagerObserver observer)
            : base(observer)
        {
            // InitializeComponent has to run first, because it creates gvInheritedGrid, which
            // InitialFormSettings passes to InitialSetup.
            InitializeComponent();
            InitialFormSettings();
        }

        protected override void InitialFormSettings()
        {
            // The layout file name is set here so that LoadLayout, which runs later on Load,
            // already has it.
            SetLayoutFile("Layout_MaterialManager_RulesConditions_BOMPhase");
            InitialSetup(gvInheritedGrid);
            SetDataTable("BOMPhase");
            // Replaces the designer's view name "gvActivityGrid".
            gvInheritedGrid.Name = "gvBOMPhase";
            SetEditable(true);
            HideColumn("BOMPhaseID");
            SortColumnAsc("BOMPhase");
            SetEditable(true);
        }

        //Add Data Row to grid
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Wired to the Add Row button in InitializeComponent; the base class handles the
            // click.
            btnBaseAdd_Click(sender, e);
        }

        //Delete Selected Data Row on grid
        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnBaseDelete_Click(sender, e);
        }

        private void gvActivityGrid_KeyDown(object sender, KeyEventArgs e)
        {
            _gv_KeyDown(sender, e);
        }

        private void gvActivityGrid_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        private void gvActivityGrid_RowUpdated(object sender, RowObjectEventArgs e)
        {
            _gv_RowUpdated(sender, e);
        }

        /// <summary>
        /// Runs on the Load event wired in InitializeComponent, after the constructor has
        /// configured the grid.
        /// </summary>
        private void ucActivityGrid_Load(object sender, EventArgs e)
        {
            LoadLayout();
        }

    }
}
