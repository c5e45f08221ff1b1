namespace CynoVia.BOM.Forms
{
    partial class ucSelectBU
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
            this.tlBusinessUnit = new BusinessUnitTree();
            this.tlNameCol = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tlBusinessUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // tlBusinessUnit
            // 
            this.tlBusinessUnit.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlNameCol});
            this.tlBusinessUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBusinessUnit.IsBusinessUnitSetFromProgram = false;
            this.tlBusinessUnit.Location = new System.Drawing.Point(0, 0);
            this.tlBusinessUnit.Name = "tlBusinessUnit";
            this.tlBusinessUnit.Size = new System.Drawing.Size(411, 343);
            this.tlBusinessUnit.TabIndex = 0;
            this.tlBusinessUnit.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.tlBusinessUnit_BeforeCheckNode);
            this.tlBusinessUnit.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tlBusinessUnit_AfterCheckNode);
            // 
            // tlNameCol
            // 
            this.tlNameCol.Caption = "treeListColumn1";
            this.tlNameCol.FieldName = "Business Unit";
            this.tlNameCol.Name = "tlNameCol";
            this.tlNameCol.Visible = true;
            this.tlNameCol.VisibleIndex = 0;
            // 
            // ucSelectBU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlBusinessUnit);
            this.Name = "ucSelectBU";
            this.Size = new System.Drawing.Size(411, 343);
            this.Load += new System.EventHandler(this.ucSelectBU_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tlBusinessUnit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public BusinessUnitTree tlBusinessUnit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlNameCol;
    }
}
