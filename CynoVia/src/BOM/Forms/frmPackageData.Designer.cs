namespace CynoVia.BOM.Forms
{
    partial class frmPackageData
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPackage = new System.Windows.Forms.TabPage();
            this.lblCode = new System.Windows.Forms.Label();
            this.tbxCode = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tbxDescription = new System.Windows.Forms.TextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.tbxNotes = new System.Windows.Forms.TextBox();
            this.tabInstance = new System.Windows.Forms.TabPage();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.tbxQuantity = new System.Windows.Forms.TextBox();
            this.lblCalcRule = new System.Windows.Forms.Label();
            this.luCalcRule = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCondition = new System.Windows.Forms.Label();
            this.luCondition = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBOMUse = new System.Windows.Forms.Label();
            this.luBOMUse = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBusinessUnits = new System.Windows.Forms.Label();
            this.pnlBusinessUnits = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPackage.SuspendLayout();
            this.tabInstance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luCalcRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBOMUse)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPackage);
            this.tabControl1.Controls.Add(this.tabInstance);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(444, 361);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPackage
            // 
            this.tabPackage.Controls.Add(this.lblCode);
            this.tabPackage.Controls.Add(this.tbxCode);
            this.tabPackage.Controls.Add(this.lblDescription);
            this.tabPackage.Controls.Add(this.tbxDescription);
            this.tabPackage.Controls.Add(this.lblNotes);
            this.tabPackage.Controls.Add(this.tbxNotes);
            this.tabPackage.Location = new System.Drawing.Point(4, 22);
            this.tabPackage.Name = "tabPackage";
            this.tabPackage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPackage.Size = new System.Drawing.Size(436, 335);
            this.tabPackage.TabIndex = 0;
            this.tabPackage.Text = "Package";
            this.tabPackage.UseVisualStyleBackColor = true;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(6, 9);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(35, 13);
            this.lblCode.TabIndex = 0;
            this.lblCode.Text = "Code:";
            // 
            // tbxCode
            // 
            this.tbxCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxCode.Location = new System.Drawing.Point(110, 6);
            this.tbxCode.Name = "tbxCode";
            this.tbxCode.Size = new System.Drawing.Size(320, 20);
            this.tbxCode.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(6, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(78, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // tbxDescription
            // 
            this.tbxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxDescription.Location = new System.Drawing.Point(110, 32);
            this.tbxDescription.Name = "tbxDescription";
            this.tbxDescription.Size = new System.Drawing.Size(320, 20);
            this.tbxDescription.TabIndex = 3;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(6, 61);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(41, 13);
            this.lblNotes.TabIndex = 4;
            this.lblNotes.Text = "Notes:";
            // 
            // tbxNotes
            // 
            this.tbxNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxNotes.Location = new System.Drawing.Point(110, 58);
            this.tbxNotes.Multiline = true;
            this.tbxNotes.Name = "tbxNotes";
            this.tbxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxNotes.Size = new System.Drawing.Size(320, 120);
            this.tbxNotes.TabIndex = 5;
            // 
            // tabInstance
            // 
            this.tabInstance.Controls.Add(this.lblQuantity);
            this.tabInstance.Controls.Add(this.tbxQuantity);
            this.tabInstance.Controls.Add(this.lblCalcRule);
            this.tabInstance.Controls.Add(this.luCalcRule);
            this.tabInstance.Controls.Add(this.lblCondition);
            this.tabInstance.Controls.Add(this.luCondition);
            this.tabInstance.Controls.Add(this.lblBOMUse);
            this.tabInstance.Controls.Add(this.luBOMUse);
            this.tabInstance.Controls.Add(this.lblBusinessUnits);
            this.tabInstance.Controls.Add(this.pnlBusinessUnits);
            this.tabInstance.Location = new System.Drawing.Point(4, 22);
            this.tabInstance.Name = "tabInstance";
            this.tabInstance.Padding = new System.Windows.Forms.Padding(3);
            this.tabInstance.Size = new System.Drawing.Size(436, 335);
            this.tabInstance.TabIndex = 1;
            this.tabInstance.Text = "Instance";
            this.tabInstance.UseVisualStyleBackColor = true;
            // 
            // lblQuantity
            // 
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.Location = new System.Drawing.Point(6, 9);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(59, 13);
            this.lblQuantity.TabIndex = 0;
            this.lblQuantity.Text = "Quantity:";
            // 
            // tbxQuantity
            // 
            this.tbxQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxQuantity.Location = new System.Drawing.Point(110, 6);
            this.tbxQuantity.Name = "tbxQuantity";
            this.tbxQuantity.Size = new System.Drawing.Size(100, 20);
            this.tbxQuantity.TabIndex = 1;
            // 
            // lblCalcRule
            // 
            this.lblCalcRule.AutoSize = true;
            this.lblCalcRule.Location = new System.Drawing.Point(6, 35);
            this.lblCalcRule.Name = "lblCalcRule";
            this.lblCalcRule.Size = new System.Drawing.Size(66, 13);
            this.lblCalcRule.TabIndex = 2;
            this.lblCalcRule.Text = "Calc rule:";
            // 
            // luCalcRule
            // 
            this.luCalcRule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luCalcRule.Location = new System.Drawing.Point(110, 32);
            this.luCalcRule.Name = "luCalcRule";
            this.luCalcRule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luCalcRule.Properties.NullText = "";
            this.luCalcRule.Size = new System.Drawing.Size(320, 20);
            this.luCalcRule.TabIndex = 3;
            // 
            // lblCondition
            // 
            this.lblCondition.AutoSize = true;
            this.lblCondition.Location = new System.Drawing.Point(6, 61);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(66, 13);
            this.lblCondition.TabIndex = 4;
            this.lblCondition.Text = "Condition:";
            // 
            // luCondition
            // 
            this.luCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luCondition.Location = new System.Drawing.Point(110, 58);
            this.luCondition.Name = "luCondition";
            this.luCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luCondition.Properties.NullText = "";
            this.luCondition.Size = new System.Drawing.Size(320, 20);
            this.luCondition.TabIndex = 5;
            // 
            // lblBOMUse
            // 
            this.lblBOMUse.AutoSize = true;
            this.lblBOMUse.Location = new System.Drawing.Point(6, 87);
            this.lblBOMUse.Name = "lblBOMUse";
            this.lblBOMUse.Size = new System.Drawing.Size(53, 13);
            this.lblBOMUse.TabIndex = 6;
            this.lblBOMUse.Text = "BOM use:";
            // 
            // luBOMUse
            // 
            this.luBOMUse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luBOMUse.Location = new System.Drawing.Point(110, 84);
            this.luBOMUse.Name = "luBOMUse";
            this.luBOMUse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luBOMUse.Properties.NullText = "";
            this.luBOMUse.Size = new System.Drawing.Size(320, 20);
            this.luBOMUse.TabIndex = 7;
            // 
            // lblBusinessUnits
            // 
            this.lblBusinessUnits.AutoSize = true;
            this.lblBusinessUnits.Location = new System.Drawing.Point(6, 113);
            this.lblBusinessUnits.Name = "lblBusinessUnits";
            this.lblBusinessUnits.Size = new System.Drawing.Size(97, 13);
            this.lblBusinessUnits.TabIndex = 8;
            this.lblBusinessUnits.Text = "Business units:";
            // 
            // pnlBusinessUnits
            // 
            this.pnlBusinessUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBusinessUnits.Location = new System.Drawing.Point(110, 110);
            this.pnlBusinessUnits.Name = "pnlBusinessUnits";
            this.pnlBusinessUnits.Size = new System.Drawing.Size(320, 216);
            this.pnlBusinessUnits.TabIndex = 9;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 361);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(444, 39);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(276, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(357, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmPackageData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 400);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "frmPackageData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Package";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPackageData_FormClosed);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luBOMUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCalcRule)).EndInit();
            this.tabInstance.ResumeLayout(false);
            this.tabInstance.PerformLayout();
            this.tabPackage.ResumeLayout(false);
            this.tabPackage.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPackage;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox tbxCode;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox tbxDescription;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TextBox tbxNotes;
        private System.Windows.Forms.TabPage tabInstance;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.TextBox tbxQuantity;
        private System.Windows.Forms.Label lblCalcRule;
        private DevExpress.XtraEditors.LookUpEdit luCalcRule;
        private System.Windows.Forms.Label lblCondition;
        private DevExpress.XtraEditors.LookUpEdit luCondition;
        private System.Windows.Forms.Label lblBOMUse;
        private DevExpress.XtraEditors.LookUpEdit luBOMUse;
        private System.Windows.Forms.Label lblBusinessUnits;
        private System.Windows.Forms.Panel pnlBusinessUnits;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
