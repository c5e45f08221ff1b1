namespace CynoVia.BOM.Forms
{
    partial class frmComponentData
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
            this.tabInstance = new System.Windows.Forms.TabPage();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.tbxQuantity = new System.Windows.Forms.TextBox();
            this.lblSubCompDescription = new System.Windows.Forms.Label();
            this.tbxSubCompDescription = new System.Windows.Forms.TextBox();
            this.lblCalcRule = new System.Windows.Forms.Label();
            this.luCalcRule = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCondition = new System.Windows.Forms.Label();
            this.luCondition = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBOMUse = new System.Windows.Forms.Label();
            this.luBOMUse = new DevExpress.XtraEditors.LookUpEdit();
            this.lblLineNumber = new System.Windows.Forms.Label();
            this.tbxLineNumber = new System.Windows.Forms.TextBox();
            this.lblDrawingID = new System.Windows.Forms.Label();
            this.tbxDrawingID = new System.Windows.Forms.TextBox();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.tbxInstruction = new System.Windows.Forms.TextBox();
            this.cbxIsStockLength = new System.Windows.Forms.CheckBox();
            this.lblBusinessUnits = new System.Windows.Forms.Label();
            this.pnlBusinessUnits = new System.Windows.Forms.Panel();
            this.tabComponent = new System.Windows.Forms.TabPage();
            this.lblComponent = new System.Windows.Forms.Label();
            this.luComponent = new DevExpress.XtraEditors.LookUpEdit();
            this.lblUPMCode = new System.Windows.Forms.Label();
            this.tbxUPMCode = new System.Windows.Forms.TextBox();
            this.lblComponentDescription = new System.Windows.Forms.Label();
            this.tbxComponentDescription = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.luUnit = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCategory = new System.Windows.Forms.Label();
            this.luCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPackaging = new System.Windows.Forms.Label();
            this.tbxPackaging = new System.Windows.Forms.TextBox();
            this.lblWasteFactor = new System.Windows.Forms.Label();
            this.tbxWasteFactor = new System.Windows.Forms.TextBox();
            this.lblUnitCost = new System.Windows.Forms.Label();
            this.tbxUnitCost = new System.Windows.Forms.TextBox();
            this.lblStockLength = new System.Windows.Forms.Label();
            this.tbxStockLength = new System.Windows.Forms.TextBox();
            this.lblComponentNotes = new System.Windows.Forms.Label();
            this.tbxComponentNotes = new System.Windows.Forms.TextBox();
            this.cbxPrecut = new System.Windows.Forms.CheckBox();
            this.cbxRolloutLocation = new System.Windows.Forms.CheckBox();
            this.cbxRolloutUse = new System.Windows.Forms.CheckBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabInstance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luCalcRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBOMUse)).BeginInit();
            this.tabComponent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luComponent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCategory)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabInstance);
            this.tabControl1.Controls.Add(this.tabComponent);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(444, 431);
            this.tabControl1.TabIndex = 0;
            // 
            // tabInstance
            // 
            this.tabInstance.Controls.Add(this.lblQuantity);
            this.tabInstance.Controls.Add(this.tbxQuantity);
            this.tabInstance.Controls.Add(this.lblSubCompDescription);
            this.tabInstance.Controls.Add(this.tbxSubCompDescription);
            this.tabInstance.Controls.Add(this.lblCalcRule);
            this.tabInstance.Controls.Add(this.luCalcRule);
            this.tabInstance.Controls.Add(this.lblCondition);
            this.tabInstance.Controls.Add(this.luCondition);
            this.tabInstance.Controls.Add(this.lblBOMUse);
            this.tabInstance.Controls.Add(this.luBOMUse);
            this.tabInstance.Controls.Add(this.lblLineNumber);
            this.tabInstance.Controls.Add(this.tbxLineNumber);
            this.tabInstance.Controls.Add(this.lblDrawingID);
            this.tabInstance.Controls.Add(this.tbxDrawingID);
            this.tabInstance.Controls.Add(this.lblInstruction);
            this.tabInstance.Controls.Add(this.tbxInstruction);
            this.tabInstance.Controls.Add(this.cbxIsStockLength);
            this.tabInstance.Controls.Add(this.lblBusinessUnits);
            this.tabInstance.Controls.Add(this.pnlBusinessUnits);
            this.tabInstance.Location = new System.Drawing.Point(4, 22);
            this.tabInstance.Name = "tabInstance";
            this.tabInstance.Padding = new System.Windows.Forms.Padding(3);
            this.tabInstance.Size = new System.Drawing.Size(436, 405);
            this.tabInstance.TabIndex = 0;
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
            // lblSubCompDescription
            // 
            this.lblSubCompDescription.AutoSize = true;
            this.lblSubCompDescription.Location = new System.Drawing.Point(6, 35);
            this.lblSubCompDescription.Name = "lblSubCompDescription";
            this.lblSubCompDescription.Size = new System.Drawing.Size(78, 13);
            this.lblSubCompDescription.TabIndex = 2;
            this.lblSubCompDescription.Text = "Description:";
            // 
            // tbxSubCompDescription
            // 
            this.tbxSubCompDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxSubCompDescription.Location = new System.Drawing.Point(110, 32);
            this.tbxSubCompDescription.Name = "tbxSubCompDescription";
            this.tbxSubCompDescription.Size = new System.Drawing.Size(320, 20);
            this.tbxSubCompDescription.TabIndex = 3;
            // 
            // lblCalcRule
            // 
            this.lblCalcRule.AutoSize = true;
            this.lblCalcRule.Location = new System.Drawing.Point(6, 61);
            this.lblCalcRule.Name = "lblCalcRule";
            this.lblCalcRule.Size = new System.Drawing.Size(66, 13);
            this.lblCalcRule.TabIndex = 4;
            this.lblCalcRule.Text = "Calc rule:";
            // 
            // luCalcRule
            // 
            this.luCalcRule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luCalcRule.Location = new System.Drawing.Point(110, 58);
            this.luCalcRule.Name = "luCalcRule";
            this.luCalcRule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luCalcRule.Properties.NullText = "";
            this.luCalcRule.Size = new System.Drawing.Size(320, 20);
            this.luCalcRule.TabIndex = 5;
            // 
            // lblCondition
            // 
            this.lblCondition.AutoSize = true;
            this.lblCondition.Location = new System.Drawing.Point(6, 87);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(66, 13);
            this.lblCondition.TabIndex = 6;
            this.lblCondition.Text = "Condition:";
            // 
            // luCondition
            // 
            this.luCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luCondition.Location = new System.Drawing.Point(110, 84);
            this.luCondition.Name = "luCondition";
            this.luCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luCondition.Properties.NullText = "";
            this.luCondition.Size = new System.Drawing.Size(320, 20);
            this.luCondition.TabIndex = 7;
            // 
            // lblBOMUse
            // 
            this.lblBOMUse.AutoSize = true;
            this.lblBOMUse.Location = new System.Drawing.Point(6, 113);
            this.lblBOMUse.Name = "lblBOMUse";
            this.lblBOMUse.Size = new System.Drawing.Size(53, 13);
            this.lblBOMUse.TabIndex = 8;
            this.lblBOMUse.Text = "BOM use:";
            // 
            // luBOMUse
            // 
            this.luBOMUse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luBOMUse.Location = new System.Drawing.Point(110, 110);
            this.luBOMUse.Name = "luBOMUse";
            this.luBOMUse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luBOMUse.Properties.NullText = "";
            this.luBOMUse.Size = new System.Drawing.Size(320, 20);
            this.luBOMUse.TabIndex = 9;
            // 
            // lblLineNumber
            // 
            this.lblLineNumber.AutoSize = true;
            this.lblLineNumber.Location = new System.Drawing.Point(6, 139);
            this.lblLineNumber.Name = "lblLineNumber";
            this.lblLineNumber.Size = new System.Drawing.Size(78, 13);
            this.lblLineNumber.TabIndex = 10;
            this.lblLineNumber.Text = "Line number:";
            // 
            // tbxLineNumber
            // 
            this.tbxLineNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxLineNumber.Location = new System.Drawing.Point(110, 136);
            this.tbxLineNumber.Name = "tbxLineNumber";
            this.tbxLineNumber.Size = new System.Drawing.Size(320, 20);
            this.tbxLineNumber.TabIndex = 11;
            // 
            // lblDrawingID
            // 
            this.lblDrawingID.AutoSize = true;
            this.lblDrawingID.Location = new System.Drawing.Point(6, 165);
            this.lblDrawingID.Name = "lblDrawingID";
            this.lblDrawingID.Size = new System.Drawing.Size(72, 13);
            this.lblDrawingID.TabIndex = 12;
            this.lblDrawingID.Text = "Drawing ID:";
            // 
            // tbxDrawingID
            // 
            this.tbxDrawingID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxDrawingID.Location = new System.Drawing.Point(110, 162);
            this.tbxDrawingID.Name = "tbxDrawingID";
            this.tbxDrawingID.Size = new System.Drawing.Size(320, 20);
            this.tbxDrawingID.TabIndex = 13;
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(6, 191);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(78, 13);
            this.lblInstruction.TabIndex = 14;
            this.lblInstruction.Text = "Instruction:";
            // 
            // tbxInstruction
            // 
            this.tbxInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxInstruction.Location = new System.Drawing.Point(110, 188);
            this.tbxInstruction.Name = "tbxInstruction";
            this.tbxInstruction.Size = new System.Drawing.Size(320, 20);
            this.tbxInstruction.TabIndex = 15;
            // 
            // cbxIsStockLength
            // 
            this.cbxIsStockLength.AutoSize = true;
            this.cbxIsStockLength.Location = new System.Drawing.Point(110, 216);
            this.cbxIsStockLength.Name = "cbxIsStockLength";
            this.cbxIsStockLength.Size = new System.Drawing.Size(98, 17);
            this.cbxIsStockLength.TabIndex = 16;
            this.cbxIsStockLength.Text = "Stock length";
            this.cbxIsStockLength.UseVisualStyleBackColor = true;
            // 
            // lblBusinessUnits
            // 
            this.lblBusinessUnits.AutoSize = true;
            this.lblBusinessUnits.Location = new System.Drawing.Point(6, 243);
            this.lblBusinessUnits.Name = "lblBusinessUnits";
            this.lblBusinessUnits.Size = new System.Drawing.Size(97, 13);
            this.lblBusinessUnits.TabIndex = 17;
            this.lblBusinessUnits.Text = "Business units:";
            // 
            // pnlBusinessUnits
            // 
            this.pnlBusinessUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBusinessUnits.Location = new System.Drawing.Point(110, 240);
            this.pnlBusinessUnits.Name = "pnlBusinessUnits";
            this.pnlBusinessUnits.Size = new System.Drawing.Size(320, 159);
            this.pnlBusinessUnits.TabIndex = 18;
            // 
            // tabComponent
            // 
            this.tabComponent.Controls.Add(this.lblComponent);
            this.tabComponent.Controls.Add(this.luComponent);
            this.tabComponent.Controls.Add(this.lblUPMCode);
            this.tabComponent.Controls.Add(this.tbxUPMCode);
            this.tabComponent.Controls.Add(this.lblComponentDescription);
            this.tabComponent.Controls.Add(this.tbxComponentDescription);
            this.tabComponent.Controls.Add(this.lblUnit);
            this.tabComponent.Controls.Add(this.luUnit);
            this.tabComponent.Controls.Add(this.lblCategory);
            this.tabComponent.Controls.Add(this.luCategory);
            this.tabComponent.Controls.Add(this.lblPackaging);
            this.tabComponent.Controls.Add(this.tbxPackaging);
            this.tabComponent.Controls.Add(this.lblWasteFactor);
            this.tabComponent.Controls.Add(this.tbxWasteFactor);
            this.tabComponent.Controls.Add(this.lblUnitCost);
            this.tabComponent.Controls.Add(this.tbxUnitCost);
            this.tabComponent.Controls.Add(this.lblStockLength);
            this.tabComponent.Controls.Add(this.tbxStockLength);
            this.tabComponent.Controls.Add(this.lblComponentNotes);
            this.tabComponent.Controls.Add(this.tbxComponentNotes);
            this.tabComponent.Controls.Add(this.cbxPrecut);
            this.tabComponent.Controls.Add(this.cbxRolloutLocation);
            this.tabComponent.Controls.Add(this.cbxRolloutUse);
            this.tabComponent.Location = new System.Drawing.Point(4, 22);
            this.tabComponent.Name = "tabComponent";
            this.tabComponent.Padding = new System.Windows.Forms.Padding(3);
            this.tabComponent.Size = new System.Drawing.Size(436, 405);
            this.tabComponent.TabIndex = 1;
            this.tabComponent.Text = "Component";
            this.tabComponent.UseVisualStyleBackColor = true;
            // 
            // lblComponent
            // 
            this.lblComponent.AutoSize = true;
            this.lblComponent.Location = new System.Drawing.Point(6, 9);
            this.lblComponent.Name = "lblComponent";
            this.lblComponent.Size = new System.Drawing.Size(66, 13);
            this.lblComponent.TabIndex = 0;
            this.lblComponent.Text = "Component:";
            // 
            // luComponent
            // 
            this.luComponent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luComponent.Location = new System.Drawing.Point(110, 6);
            this.luComponent.Name = "luComponent";
            this.luComponent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luComponent.Properties.NullText = "";
            this.luComponent.Size = new System.Drawing.Size(254, 20);
            this.luComponent.TabIndex = 1;
            this.luComponent.EditValueChanged += new System.EventHandler(this.luComponent_EditValueChanged);
            // 
            // lblUPMCode
            // 
            this.lblUPMCode.AutoSize = true;
            this.lblUPMCode.Location = new System.Drawing.Point(6, 41);
            this.lblUPMCode.Name = "lblUPMCode";
            this.lblUPMCode.Size = new System.Drawing.Size(35, 13);
            this.lblUPMCode.TabIndex = 3;
            this.lblUPMCode.Text = "Code:";
            // 
            // tbxUPMCode
            // 
            this.tbxUPMCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxUPMCode.Location = new System.Drawing.Point(110, 38);
            this.tbxUPMCode.Name = "tbxUPMCode";
            this.tbxUPMCode.Size = new System.Drawing.Size(320, 20);
            this.tbxUPMCode.TabIndex = 4;
            // 
            // lblComponentDescription
            // 
            this.lblComponentDescription.AutoSize = true;
            this.lblComponentDescription.Location = new System.Drawing.Point(6, 67);
            this.lblComponentDescription.Name = "lblComponentDescription";
            this.lblComponentDescription.Size = new System.Drawing.Size(78, 13);
            this.lblComponentDescription.TabIndex = 5;
            this.lblComponentDescription.Text = "Description:";
            // 
            // tbxComponentDescription
            // 
            this.tbxComponentDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxComponentDescription.Location = new System.Drawing.Point(110, 64);
            this.tbxComponentDescription.Name = "tbxComponentDescription";
            this.tbxComponentDescription.Size = new System.Drawing.Size(320, 20);
            this.tbxComponentDescription.TabIndex = 6;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(6, 93);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(35, 13);
            this.lblUnit.TabIndex = 7;
            this.lblUnit.Text = "Unit:";
            // 
            // luUnit
            // 
            this.luUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luUnit.Location = new System.Drawing.Point(110, 90);
            this.luUnit.Name = "luUnit";
            this.luUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luUnit.Properties.NullText = "";
            this.luUnit.Size = new System.Drawing.Size(320, 20);
            this.luUnit.TabIndex = 8;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(6, 119);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(59, 13);
            this.lblCategory.TabIndex = 9;
            this.lblCategory.Text = "Category:";
            // 
            // luCategory
            // 
            this.luCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luCategory.Location = new System.Drawing.Point(110, 116);
            this.luCategory.Name = "luCategory";
            this.luCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luCategory.Properties.NullText = "";
            this.luCategory.Size = new System.Drawing.Size(320, 20);
            this.luCategory.TabIndex = 10;
            // 
            // lblPackaging
            // 
            this.lblPackaging.AutoSize = true;
            this.lblPackaging.Location = new System.Drawing.Point(6, 145);
            this.lblPackaging.Name = "lblPackaging";
            this.lblPackaging.Size = new System.Drawing.Size(66, 13);
            this.lblPackaging.TabIndex = 11;
            this.lblPackaging.Text = "Packaging:";
            // 
            // tbxPackaging
            // 
            this.tbxPackaging.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPackaging.Location = new System.Drawing.Point(110, 142);
            this.tbxPackaging.Name = "tbxPackaging";
            this.tbxPackaging.Size = new System.Drawing.Size(320, 20);
            this.tbxPackaging.TabIndex = 12;
            // 
            // lblWasteFactor
            // 
            this.lblWasteFactor.AutoSize = true;
            this.lblWasteFactor.Location = new System.Drawing.Point(6, 171);
            this.lblWasteFactor.Name = "lblWasteFactor";
            this.lblWasteFactor.Size = new System.Drawing.Size(84, 13);
            this.lblWasteFactor.TabIndex = 13;
            this.lblWasteFactor.Text = "Waste factor:";
            // 
            // tbxWasteFactor
            // 
            this.tbxWasteFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxWasteFactor.Location = new System.Drawing.Point(110, 168);
            this.tbxWasteFactor.Name = "tbxWasteFactor";
            this.tbxWasteFactor.Size = new System.Drawing.Size(100, 20);
            this.tbxWasteFactor.TabIndex = 14;
            // 
            // lblUnitCost
            // 
            this.lblUnitCost.AutoSize = true;
            this.lblUnitCost.Location = new System.Drawing.Point(6, 197);
            this.lblUnitCost.Name = "lblUnitCost";
            this.lblUnitCost.Size = new System.Drawing.Size(66, 13);
            this.lblUnitCost.TabIndex = 15;
            this.lblUnitCost.Text = "Unit cost:";
            // 
            // tbxUnitCost
            // 
            this.tbxUnitCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxUnitCost.Location = new System.Drawing.Point(110, 194);
            this.tbxUnitCost.Name = "tbxUnitCost";
            this.tbxUnitCost.Size = new System.Drawing.Size(100, 20);
            this.tbxUnitCost.TabIndex = 16;
            // 
            // lblStockLength
            // 
            this.lblStockLength.AutoSize = true;
            this.lblStockLength.Location = new System.Drawing.Point(6, 223);
            this.lblStockLength.Name = "lblStockLength";
            this.lblStockLength.Size = new System.Drawing.Size(84, 13);
            this.lblStockLength.TabIndex = 17;
            this.lblStockLength.Text = "Stock length:";
            // 
            // tbxStockLength
            // 
            this.tbxStockLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxStockLength.Location = new System.Drawing.Point(110, 220);
            this.tbxStockLength.Name = "tbxStockLength";
            this.tbxStockLength.Size = new System.Drawing.Size(100, 20);
            this.tbxStockLength.TabIndex = 18;
            // 
            // lblComponentNotes
            // 
            this.lblComponentNotes.AutoSize = true;
            this.lblComponentNotes.Location = new System.Drawing.Point(6, 249);
            this.lblComponentNotes.Name = "lblComponentNotes";
            this.lblComponentNotes.Size = new System.Drawing.Size(41, 13);
            this.lblComponentNotes.TabIndex = 19;
            this.lblComponentNotes.Text = "Notes:";
            // 
            // tbxComponentNotes
            // 
            this.tbxComponentNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxComponentNotes.Location = new System.Drawing.Point(110, 246);
            this.tbxComponentNotes.Multiline = true;
            this.tbxComponentNotes.Name = "tbxComponentNotes";
            this.tbxComponentNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxComponentNotes.Size = new System.Drawing.Size(320, 60);
            this.tbxComponentNotes.TabIndex = 20;
            // 
            // cbxPrecut
            // 
            this.cbxPrecut.AutoSize = true;
            this.cbxPrecut.Location = new System.Drawing.Point(110, 314);
            this.cbxPrecut.Name = "cbxPrecut";
            this.cbxPrecut.Size = new System.Drawing.Size(61, 17);
            this.cbxPrecut.TabIndex = 21;
            this.cbxPrecut.Text = "Precut";
            this.cbxPrecut.UseVisualStyleBackColor = true;
            // 
            // cbxRolloutLocation
            // 
            this.cbxRolloutLocation.AutoSize = true;
            this.cbxRolloutLocation.Location = new System.Drawing.Point(190, 314);
            this.cbxRolloutLocation.Name = "cbxRolloutLocation";
            this.cbxRolloutLocation.Size = new System.Drawing.Size(123, 17);
            this.cbxRolloutLocation.TabIndex = 22;
            this.cbxRolloutLocation.Text = "Rollout location";
            this.cbxRolloutLocation.UseVisualStyleBackColor = true;
            // 
            // cbxRolloutUse
            // 
            this.cbxRolloutUse.AutoSize = true;
            this.cbxRolloutUse.Location = new System.Drawing.Point(310, 314);
            this.cbxRolloutUse.Name = "cbxRolloutUse";
            this.cbxRolloutUse.Size = new System.Drawing.Size(92, 17);
            this.cbxRolloutUse.TabIndex = 23;
            this.cbxRolloutUse.Text = "Rollout use";
            this.cbxRolloutUse.UseVisualStyleBackColor = true;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 431);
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
            // frmComponentData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 470);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "frmComponentData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Component";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmComponentData_FormClosed);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luComponent)).EndInit();
            this.tabComponent.ResumeLayout(false);
            this.tabComponent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luBOMUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCalcRule)).EndInit();
            this.tabInstance.ResumeLayout(false);
            this.tabInstance.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabInstance;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.TextBox tbxQuantity;
        private System.Windows.Forms.Label lblSubCompDescription;
        private System.Windows.Forms.TextBox tbxSubCompDescription;
        private System.Windows.Forms.Label lblCalcRule;
        private DevExpress.XtraEditors.LookUpEdit luCalcRule;
        private System.Windows.Forms.Label lblCondition;
        private DevExpress.XtraEditors.LookUpEdit luCondition;
        private System.Windows.Forms.Label lblBOMUse;
        private DevExpress.XtraEditors.LookUpEdit luBOMUse;
        private System.Windows.Forms.Label lblLineNumber;
        private System.Windows.Forms.TextBox tbxLineNumber;
        private System.Windows.Forms.Label lblDrawingID;
        private System.Windows.Forms.TextBox tbxDrawingID;
        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.TextBox tbxInstruction;
        private System.Windows.Forms.CheckBox cbxIsStockLength;
        private System.Windows.Forms.Label lblBusinessUnits;
        private System.Windows.Forms.Panel pnlBusinessUnits;
        public System.Windows.Forms.TabPage tabComponent;
        private System.Windows.Forms.Label lblComponent;
        private DevExpress.XtraEditors.LookUpEdit luComponent;
        private System.Windows.Forms.Label lblUPMCode;
        private System.Windows.Forms.TextBox tbxUPMCode;
        private System.Windows.Forms.Label lblComponentDescription;
        private System.Windows.Forms.TextBox tbxComponentDescription;
        private System.Windows.Forms.Label lblUnit;
        private DevExpress.XtraEditors.LookUpEdit luUnit;
        private System.Windows.Forms.Label lblCategory;
        private DevExpress.XtraEditors.LookUpEdit luCategory;
        private System.Windows.Forms.Label lblPackaging;
        private System.Windows.Forms.TextBox tbxPackaging;
        private System.Windows.Forms.Label lblWasteFactor;
        private System.Windows.Forms.TextBox tbxWasteFactor;
        private System.Windows.Forms.Label lblUnitCost;
        private System.Windows.Forms.TextBox tbxUnitCost;
        private System.Windows.Forms.Label lblStockLength;
        private System.Windows.Forms.TextBox tbxStockLength;
        private System.Windows.Forms.Label lblComponentNotes;
        private System.Windows.Forms.TextBox tbxComponentNotes;
        private System.Windows.Forms.CheckBox cbxPrecut;
        private System.Windows.Forms.CheckBox cbxRolloutLocation;
        private System.Windows.Forms.CheckBox cbxRolloutUse;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
