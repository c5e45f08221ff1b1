namespace CynoVia.BOM.Forms
{
    partial class ucSubComponentGrid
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
            this.gcSubComponentGrid = new DevExpress.XtraGrid.GridControl();
            this.gvSubComponentGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcSubComponentGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubComponentGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // gcSubComponentGrid
            // 
            this.gcSubComponentGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcSubComponentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSubComponentGrid.Location = new System.Drawing.Point(0, 0);
            this.gcSubComponentGrid.MainView = this.gvSubComponentGrid;
            this.gcSubComponentGrid.Name = "gcSubComponentGrid";
            this.gcSubComponentGrid.Size = new System.Drawing.Size(449, 303);
            this.gcSubComponentGrid.TabIndex = 0;
            this.gcSubComponentGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubComponentGrid});
            // 
            // gvSubComponentGrid
            // 
            this.gvSubComponentGrid.GridControl = this.gcSubComponentGrid;
            this.gvSubComponentGrid.Name = "gvSubComponentGrid";
            this.gvSubComponentGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvSubComponentGrid_PopupMenuShowing);
            this.gvSubComponentGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvSubComponentGrid_RowUpdated);
            // 
            // ucSubComponentGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcSubComponentGrid);
            this.Name = "ucSubComponentGrid";
            this.Size = new System.Drawing.Size(449, 303);
            this.Load += new System.EventHandler(this.ucSubComponentGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcSubComponentGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubComponentGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcSubComponentGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubComponentGrid;
    }
}
