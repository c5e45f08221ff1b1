/*
 * Shows the CalcRules table in an editable DevExpress grid, with Add Row and Delete Selected Rows
 * buttons, on top of BaseMaterialGrid and the observer handed to it. The constructor builds the
 * controls and then applies the table, column and sort settings. The saved layout is applied
 * later, on Load. Every grid, button and load event goes straight to the matching base-class
 * handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    public class ucCalcRulesGrid : BaseMaterialGrid
    {
        private IContainer components;
        private DevExpress.XtraGrid.GridControl gcInheritedGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvInheritedGrid;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;

        #region Constructor

        public ucCalcRulesGrid(IMaterialManagerObserver observer)
            : base(observer)
        {
            // InitializeComponent must run first, because InitialFormSettings passes
            // gvInheritedGrid to InitialSetup and that field is null until the designer code
            // creates it.
            InitializeComponent();
            InitialFormSettings();
        }

        #endregion

        /// <summary>
        /// All the initial grids settings are put in this method
        /// </summary>
        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_RulesConditions_CalcRules");

            InitialSetup(this.gvInheritedGrid);

            this.SetDataTable("CalcRules");

            // Replaces the name gvActivityGrid that InitializeComponent gave the view. This runs
            // after InitialSetup has already received the view.
            this.gvInheritedGrid.Name = "gvCalcRules";
            this.SetEditable(true);

            this.HideColumn("RuleId");
            this.SortColumnAsc("Formula");

            SetEditable(true);
        }

        #region Button methods

        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnBaseAdd_Click(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnBaseDelete_Click(sender, e);
        }

        #endregion

        #region Grid Events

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
        /// Runs when the control loads, after SetLayoutFile in InitialFormSettings has chosen the
        /// layout to apply.
        /// </summary>
        private void ucActivityGrid_Load(object sender, EventArgs e)
        {
            LoadLayout();
        }

        #endregion

        /// <summary>
        /// When disposing is false, only the base class cleans up and the components container is
        /// not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.ucActivityGrid_Load);

            this.gvInheritedGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcInheritedGrid = new DevExpress.XtraGrid.GridControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.gvInheritedGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcInheritedGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();

            this.gvInheritedGrid.GridControl = this.gcInheritedGrid;
            this.gvInheritedGrid.Name = "gvActivityGrid";
            this.gvInheritedGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvActivityGrid_PopupMenuShowing);
            this.gvInheritedGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvActivityGrid_RowUpdated);
            this.gvInheritedGrid.KeyDown += new KeyEventHandler(this.gvActivityGrid_KeyDown);

            this.gcInheritedGrid.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.gcInheritedGrid.Location = new System.Drawing.Point(0, 0);
            this.gcInheritedGrid.MainView = this.gvInheritedGrid;
            this.gcInheritedGrid.Name = "gcActivityGrid";
            this.gcInheritedGrid.Size = new System.Drawing.Size(463, 244);
            this.gcInheritedGrid.TabIndex = 0;
            this.gcInheritedGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvInheritedGrid });

            this.panelControl1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
            this.panelControl1.Controls.Add(this.btnAdd);
            this.panelControl1.Controls.Add(this.btnDelete);
            this.panelControl1.Location = new System.Drawing.Point(3, 245);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(460, 33);
            this.panelControl1.TabIndex = 13;

            this.btnAdd.Location = new System.Drawing.Point(5, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add Row";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            this.btnDelete.Location = new System.Drawing.Point(71, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(127, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete Selected Rows";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.gcInheritedGrid);
            this.Name = "ucActivityGrid";
            this.Size = new System.Drawing.Size(466, 281);

            ((System.ComponentModel.ISupportInitialize)(this.gvInheritedGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcInheritedGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
