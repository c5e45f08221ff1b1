/*
 * Edits the Location table in a grid built on BaseMaterialGrid, with Add Row and Delete Selected
 * Rows buttons below it. The constructor creates the designer controls, then InitialFormSettings
 * sets the layout file, the table and the column options. Every event handler here forwards to a
 * base-class helper, and Load restores the saved layout.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using LANROTROBlackpointGeneral;
using SyneTo;
using SyneTo.Tools;
using LANROTROBlackpointGeneral.Tools;
using System;
using VelnoVex.EntityFramework;
using VelnoVex.Settings;
using GeneralSettings = VelnoVex.Settings.GeneralSettings;

namespace CynoVia.BOM.Forms
{
    public class ucLocationGrid : BaseMaterialGrid
    {
        #region Constructors

        /// <summary>
        /// Constructor taking the material manager observer.
        /// </summary>
        public ucLocationGrid(IMaterialManagerObserver observer)
            : base(observer)
        {
            // The designer controls must exist first, since InitialFormSettings passes
            // gvInheritedGrid to the base class.
            InitializeComponent();
            InitialFormSettings();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs initial setup of the form, based on the forms requirements
        /// called from the constructor
        /// </summary>
        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_RulesConditions_Location");
            InitialSetup(gvInheritedGrid);
            SetDataTable("Location");
            // Renames the view from the designer's gvActivityGrid to gvLocation.
            gvInheritedGrid.Name = "gvLocation";
            SetEditable(true);
            // Hides LocationID from view; the rows are sorted ascending by the Location text.
            HideColumn("LocationID");
            SortColumnAsc("Location");
            SetEditable(true);
        }

        /// <summary>
        /// Event handler for Add Row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Both buttons delegate to base helpers, so adding and deleting rows is handled in
            // BaseMaterialGrid.
            btnBaseAdd_Click(sender, e);
        }


        /// <summary>
        /// Event handler for Delete Row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnBaseDelete_Click(sender, e);
        }

        /// <summary>
        /// Event handler for keydown in grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvActivityGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards grid key presses to the shared base handler.
            _gv_KeyDown(sender, e);
        }

        /// <summary>
        /// Event handler for popup
        /// </summary>
        private void gvActivityGrid_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        /// <summary>
        /// Event handler for row updated 
        /// </summary>
        private void gvActivityGrid_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            _gv_RowUpdated(sender, e);
        }

        /// <summary>
        /// Event handler for load
        /// </summary>
        private void ucActivityGrid_Load(object sender, EventArgs e)
        {
            // Restores the saved layout once the control loads, after the constructor's setup has
            // run.
            LoadLayout();
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only when disposing explicitly, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView gvInheritedGrid;
        private DevExpress.XtraGrid.GridControl gcInheritedGrid;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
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
            // 
            // gvInheritedGrid
            // 
            this.gvInheritedGrid.GridControl = this.gcInheritedGrid;
            this.gvInheritedGrid.Name = "gvActivityGrid";
            this.gvInheritedGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvActivityGrid_PopupMenuShowing);
            this.gvInheritedGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvActivityGrid_RowUpdated);
            this.gvInheritedGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvActivityGrid_KeyDown);
            // 
            // gcInheritedGrid
            // 
            this.gcInheritedGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gcInheritedGrid.Location = new System.Drawing.Point(0, 0);
            this.gcInheritedGrid.MainView = this.gvInheritedGrid;
            this.gcInheritedGrid.Name = "gcActivityGrid";
            this.gcInheritedGrid.Size = new System.Drawing.Size(463, 244);
            this.gcInheritedGrid.TabIndex = 0;
            this.gcInheritedGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInheritedGrid});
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

        #endregion
    }
}
