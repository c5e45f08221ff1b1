namespace CynoVia.BOM.Forms
{
    partial class ucOptionRulesGrid
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.gcInheritedGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            // ucOptionRulesGrid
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

        private DevExpress.XtraGrid.GridControl gcInheritedGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvInheritedGrid;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
    }
}
