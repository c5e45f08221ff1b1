namespace CynoVia.BOM.Forms
{
    partial class ucUnits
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
            this.Load += new System.EventHandler(this.ucUnits_Load);
            this.gcUnits = new DevExpress.XtraGrid.GridControl();
            this.gvUnits = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUnits)).BeginInit();
            this.SuspendLayout();
            // 
            // gcUnits
            // 
            this.gcUnits.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcUnits.Location = new System.Drawing.Point(0, 0);
            this.gcUnits.MainView = this.gvUnits;
            this.gcUnits.Name = "gcUnits";
            this.gcUnits.Size = new System.Drawing.Size(363, 260);
            this.gcUnits.TabIndex = 0;
            this.gcUnits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUnits});
            // 
            // gvUnits
            // 
            this.gvUnits.GridControl = this.gcUnits;
            this.gvUnits.Name = "gvUnits";
            this.gvUnits.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvUnits_PopupMenuShowing);
            this.gvUnits.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvUnits_RowUpdated);
            // 
            // ucUnits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcUnits);
            this.Name = "ucUnits";
            this.Size = new System.Drawing.Size(363, 260);
            ((System.ComponentModel.ISupportInitialize)(this.gcUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUnits)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcUnits;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUnits;
    }
}
