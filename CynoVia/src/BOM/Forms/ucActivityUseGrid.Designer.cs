namespace CynoVia.BOM.Forms
{
    partial class ucActivityUseGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcRuleConditionsGrid = new DevExpress.XtraGrid.GridControl();
            this.gvRuleConditionsGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcRuleConditionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRuleConditionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcRuleConditionsGrid
            // 
            this.gcRuleConditionsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcRuleConditionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcRuleConditionsGrid.Location = new System.Drawing.Point(2, 2);
            this.gcRuleConditionsGrid.MainView = this.gvRuleConditionsGrid;
            this.gcRuleConditionsGrid.Name = "gcRuleConditionsGrid";
            this.gcRuleConditionsGrid.Size = new System.Drawing.Size(472, 210);
            this.gcRuleConditionsGrid.TabIndex = 0;
            this.gcRuleConditionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRuleConditionsGrid});
            // 
            // gvRuleConditionsGrid
            // 
            this.gvRuleConditionsGrid.GridControl = this.gcRuleConditionsGrid;
            this.gvRuleConditionsGrid.Name = "gvRuleConditionsGrid";
            this.gvRuleConditionsGrid.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvRuleConditionsGrid_RowCellClick);
            this.gvRuleConditionsGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvRuleConditionsGrid_PopupMenuShowing);
            this.gvRuleConditionsGrid.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvRuleConditionsGrid_FocusedColumnChanged);
            this.gvRuleConditionsGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvRuleConditionsGrid_RowUpdated);
            this.gvRuleConditionsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvRuleConditionsGrid_KeyDown);
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Controls.Add(this.gcRuleConditionsGrid);
            this.panelControl2.Location = new System.Drawing.Point(3, 20);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(476, 214);
            this.panelControl2.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.btnAdd);
            this.panelControl1.Controls.Add(this.btnDelete);
            this.panelControl1.Location = new System.Drawing.Point(3, 240);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(473, 33);
            this.panelControl1.TabIndex = 18;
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
            // ucRulesConditionsGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Name = "ucRulesConditionsGrid";
            this.Size = new System.Drawing.Size(482, 276);
            ((System.ComponentModel.ISupportInitialize)(this.gcRuleConditionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRuleConditionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraGrid.GridControl gcRuleConditionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRuleConditionsGrid;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;

    }
}
