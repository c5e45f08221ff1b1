namespace CynoVia.BOM.Forms
{
    partial class BaseMaterialGrid
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            this._gridControl = new DevExpress.XtraGrid.GridControl();
            this._gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.btnBaseAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnBaseDelete = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this._gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gridControl
            // 
            this._gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridControl.Location = new System.Drawing.Point(0, 0);
            this._gridControl.MainView = this._gridView;
            this._gridControl.Name = "_gridControl";
            this._gridControl.Size = new System.Drawing.Size(505, 239);
            this._gridControl.TabIndex = 0;
            this._gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
            // 
            // _gridView
            // 
            this._gridView.GridControl = this._gridControl;
            this._gridView.Name = "_gridView";
            this._gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this._gv_PopupMenuShowing);
            this._gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this._gv_InvalidRowException);
            this._gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this._gv_RowUpdated);
            this._gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this._gridView_CustomUnboundColumnData);
            this._gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this._gv_KeyDown);
            this._gridView.RowCountChanged += new System.EventHandler(this._gv_RowCountChanged);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // btnBaseAdd
            // 
            this.btnBaseAdd.Location = new System.Drawing.Point(5, 5);
            this.btnBaseAdd.Name = "btnBaseAdd";
            this.btnBaseAdd.Size = new System.Drawing.Size(60, 23);
            this.btnBaseAdd.TabIndex = 5;
            this.btnBaseAdd.Text = "Add Row";
            this.btnBaseAdd.Click += new System.EventHandler(this.btnBaseAdd_Click);
            // 
            // btnBaseDelete
            // 
            this.btnBaseDelete.Location = new System.Drawing.Point(71, 5);
            this.btnBaseDelete.Name = "btnBaseDelete";
            this.btnBaseDelete.Size = new System.Drawing.Size(127, 23);
            this.btnBaseDelete.TabIndex = 6;
            this.btnBaseDelete.Text = "Delete Selected Rows";
            this.btnBaseDelete.Click += new System.EventHandler(this.btnBaseDelete_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.btnBaseAdd);
            this.panelControl1.Controls.Add(this.btnBaseDelete);
            this.panelControl1.Location = new System.Drawing.Point(3, 240);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(499, 34);
            this.panelControl1.TabIndex = 11;
            // 
            // BaseMaterialGrid
            // 
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this._gridControl);
            this.Name = "BaseMaterialGrid";
            this.Size = new System.Drawing.Size(505, 277);
            ((System.ComponentModel.ISupportInitialize)(this._gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Helpers (3)

        /// <summary>
        /// Initials the setup.
        /// </summary>
        /// <param name="gv">The gv.</param>
        protected void InitialSetup(DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            this._gridControl = gv.GridControl;
            this._gridView = gv;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }




        #endregion

        #region Properties (1)

        /// <summary>
        /// Gets the grid view.
        /// </summary>
        /// <value>The grid view.</value>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get
            {
                return this._gridView;
            }
        }

        #endregion

        #region UI objects

        /// <summary>
        /// The bar3
        /// </summary>
        private DevExpress.XtraBars.Bar bar3;
        /// <summary>
        /// The BTN base add
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnBaseAdd;
        /// <summary>
        /// The BTN base delete
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnBaseDelete;
        /// <summary>
        /// The panel control1
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;

        #endregion

        #region Other members (1)
        
        /// <summary>
        /// The _grid control
        /// </summary>
        protected DevExpress.XtraGrid.GridControl _gridControl;

        /// <summary>
        /// The _grid view
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView _gridView;
        #endregion
}
}
