/*
 * Provides a grid over the Activity table, built on a shared material grid base class that handles
 * loading, saving, layout and row handling. The constructor lays out the controls and then applies
 * the Activity-specific settings. Each button, key, menu and row-update event is passed straight
 * to the matching base method. When the activity-view setting is on, the grid and its buttons are
 * made read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using VelnoVex;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using SyneTo;

namespace CynoVia.BOM
{
    public class ucActivityGrid : Forms.BaseMaterialGrid
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraGrid.GridControl gcActivityGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvActivityGrid;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;

        public ucActivityGrid(IMaterialManagerObserver observer) : base(observer)
        {
            // Controls must exist before InitialFormSettings runs, because it passes
            // gvActivityGrid to the base and toggles the buttons.
            InitializeComponent();
            InitialFormSettings();
        }

        /// <summary>
        /// Initial form setting.  I set layout file, get datatable,
        /// settings to enable / disable and intial grid control.
        /// </summary>
        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_Activity");
            
            InitialSetup(gvActivityGrid);

            SetDataTable("Activity");

            // Hiding ActivityID and setting up the CategoryID dropdown come after SetDataTable,
            // the call that names the Activity table.
            HideColumn(new string[] { "ActivityID" });

            SetColumnDropdownWithViewColumns("CategoryID", "Category", "CategoryID", new string[] { "CategoryID", "Category", "Description" }, true);


            if (VelnoVex.Settings.GeneralSettings.IsActivityView)
            {
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
                SetEditable(false);
            }
            else
            {
                SetEditable(true);
            }

            // Disallow nulls for CategoryID
            (this._gridControl.DataSource as DataTable).Columns["CategoryID"].AllowDBNull = false;
        }

        #region Events
        /// <summary>
        /// This method calls the base class to add a new
        /// row to the grid.
        /// </summary>		
        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnBaseAdd_Click(sender, e);
        }

        /// <summary>
        /// This method calls the base class to delete
        /// selected row(s) from the grid.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnBaseDelete_Click(sender, e);
        }

        /// <summary>
        /// This just calls the base class method to 
        /// listen for application hotkeys.
        /// </summary>
        private void gvActivityGrid_KeyDown(object sender, KeyEventArgs e)
        {
            _gv_KeyDown(sender, e);
        }

        /// <summary>
        /// This method sets up the context menu (when right-
        /// clicking on a cell.
        /// </summary>
        private void gvActivityGrid_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        /// <summary>
        /// This method calls the base class method to
        /// update the underlying database's records.
        /// Every new add, delete, and edit happens here.
        /// </summary>
        private void gvActivityGrid_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            _gv_RowUpdated(sender, e);
        }

        /// <summary>
        /// This method is a process that is done on the loading
        /// of the form.  It loads the datalayout in XML format.
        /// Shows the previous column sizes and positions.
        /// </summary>
        private void ucActivityGrid_Load(object sender, EventArgs e)
        {
            // Load fires after the constructor, so the layout file name set in InitialFormSettings
            // is already in place.
            LoadLayout();
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when disposing is true and the container exists,
            // then passes the call on to the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the grid, its view and a bottom panel holding the Add and Delete buttons, and
        /// wires their events. The grid is anchored on all sides so it resizes with the control,
        /// while the button panel stays along the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(ucActivityGrid_Load);
            this.gvActivityGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcActivityGrid = new DevExpress.XtraGrid.GridControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvActivityGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcActivityGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvActivityGrid
            // 
            this.gvActivityGrid.GridControl = this.gcActivityGrid;
            this.gvActivityGrid.Name = "gvActivityGrid";
            this.gvActivityGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvActivityGrid_PopupMenuShowing);
            this.gvActivityGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvActivityGrid_RowUpdated);
            this.gvActivityGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvActivityGrid_KeyDown);
            // 
            // gcActivityGrid
            // 
            this.gcActivityGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcActivityGrid.Location = new System.Drawing.Point(0, 0);
            this.gcActivityGrid.MainView = this.gvActivityGrid;
            this.gcActivityGrid.Name = "gcActivityGrid";
            this.gcActivityGrid.Size = new System.Drawing.Size(463, 244);
            this.gcActivityGrid.TabIndex = 0;
            this.gcActivityGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvActivityGrid});
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.btnAdd);
            this.panelControl1.Controls.Add(this.btnDelete);
            this.panelControl1.Location = new System.Drawing.Point(3, 245);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(460, 33);
            this.panelControl1.TabIndex = 13;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(5, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add Row";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(71, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(127, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete Selected Rows";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ucActivityGrid
            // 
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.gcActivityGrid);
            this.Name = "ucActivityGrid";
            this.Size = new System.Drawing.Size(466, 281);
            ((System.ComponentModel.ISupportInitialize)(this.gvActivityGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcActivityGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
