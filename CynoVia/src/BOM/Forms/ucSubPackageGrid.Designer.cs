namespace CynoVia.BOM.Forms
{
    partial class ucSubPackageGrid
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gcSubPackageGrid = new DevExpress.XtraGrid.GridControl();
            this.gvSubPackageGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcSubPackageGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubPackageGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // gcSubPackageGrid
            // 
            this.gcSubPackageGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcSubPackageGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSubPackageGrid.Location = new System.Drawing.Point(0, 0);
            this.gcSubPackageGrid.MainView = this.gvSubPackageGrid;
            this.gcSubPackageGrid.Name = "gcSubPackageGrid";
            this.gcSubPackageGrid.Size = new System.Drawing.Size(460, 372);
            this.gcSubPackageGrid.TabIndex = 0;
            this.gcSubPackageGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubPackageGrid});
            // 
            // gvSubPackageGrid
            // 
            this.gvSubPackageGrid.GridControl = this.gcSubPackageGrid;
            this.gvSubPackageGrid.Name = "gvSubPackageGrid";
            this.gvSubPackageGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvSubPackageGrid_PopupMenuShowing);
            this.gvSubPackageGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvSubPackageGrid_RowUpdated);
            // 
            // ucSubPackageGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcSubPackageGrid);
            this.Name = "ucSubPackageGrid";
            this.Size = new System.Drawing.Size(460, 372);
            this.Load += new System.EventHandler(this.ucSubPackageGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcSubPackageGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubPackageGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcSubPackageGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubPackageGrid;
    }
}
