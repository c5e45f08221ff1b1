namespace CynoVia.BOM.Forms
{
    partial class ucPackageGrid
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
            this.Load += new System.EventHandler(this.ucPackageGrid_Load);
            this.gcPackageGrid = new DevExpress.XtraGrid.GridControl();
            this.gvPackageGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcPackageGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // gcPackageGrid
            // 
            this.gcPackageGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPackageGrid.Location = new System.Drawing.Point(0, 0);
            this.gcPackageGrid.MainView = this.gvPackageGrid;
            this.gcPackageGrid.Name = "gcPackageGrid";
            this.gcPackageGrid.Size = new System.Drawing.Size(700, 232);
            this.gcPackageGrid.TabIndex = 3;
            this.gcPackageGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPackageGrid});
            this.gcPackageGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvRuleConditionsGrid_KeyDown);
            // 
            // gvPackageGrid
            // 
            this.gvPackageGrid.GridControl = this.gcPackageGrid;
            this.gvPackageGrid.Name = "gvPackageGrid";
            this.gvPackageGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvPackageGrid_PopupMenuShowing);
            this.gvPackageGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvPackageGrid_RowUpdated);
            this.gvPackageGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
            this.gvPackageGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            // 
            // ucPackageGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcPackageGrid);
            this.Name = "ucPackageGrid";
            this.Size = new System.Drawing.Size(700, 232);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvRuleConditionsGrid_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.gcPackageGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageGrid)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gcPackageGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPackageGrid;
    }
}
