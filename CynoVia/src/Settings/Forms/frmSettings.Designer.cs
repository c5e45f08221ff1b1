namespace CynoVia.Settings.Forms
{
    partial class frmSettings
    {
        #region Windows Form Designer generated code

        private void InitializeComponent(dynamic ucDeepBindSheetSettings1, dynamic ucOptionSetSources1, dynamic ucConstructList, dynamic ucConstructMirrorList, dynamic ucOpsClusters1)
        {
            this.components = new System.ComponentModel.Container();
            this.ucDeepBindSheetSettings1 = ucDeepBindSheetSettings1;
            this.ucOptionSetSources1 = ucOptionSetSources1;
            this.ucConstructList = ucConstructList;
            this.ucConstructMirrorList = ucConstructMirrorList;
            this.ucOpsClusters1 = ucOpsClusters1;
            this.tabctrlSettings = new System.Windows.Forms.TabControl();
            this.tpProjectSettings = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.luActiveModelId = new DevExpress.XtraEditors.LookUpEdit();
            this.cbxUseWebPortal = new System.Windows.Forms.CheckBox();
            this.gbxCollectExcelFile = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbxCollectExcelFileName = new System.Windows.Forms.TextBox();
            this.cbxCollectExcelWithModel = new System.Windows.Forms.CheckBox();
            this.tabLicense = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.tbxLicenseInfo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.lblLicenseMachine = new System.Windows.Forms.Label();
            this.btnValidate = new System.Windows.Forms.Button();
            this.btnWebLicense = new System.Windows.Forms.Button();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbxOptionLayer = new System.Windows.Forms.TextBox();
            this.cbxEnableBlockOverride = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxOverrideBlockField = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBox = new System.Windows.Forms.TabPage();
            this.gbAutoLabelSettings = new System.Windows.Forms.GroupBox();
            this.lblBoxOptionLabelText = new System.Windows.Forms.Label();
            this.cbxBoxOptionAutoLabelDescription = new System.Windows.Forms.ComboBox();
            this.lblBoxOptionLabelLayer = new System.Windows.Forms.Label();
            this.tbxBoxOptionLayer = new System.Windows.Forms.TextBox();
            this.lblMinBoxOptionTextSize = new System.Windows.Forms.Label();
            this.tbxMinBoxOptionTextSize = new System.Windows.Forms.TextBox();
            this.lblMinBoxOptionTextSizeInches = new System.Windows.Forms.Label();
            this.lblMinSize = new System.Windows.Forms.Label();
            this.lblMaxBoxOptionTextSize = new System.Windows.Forms.Label();
            this.tbxMaxBoxOptionTextSize = new System.Windows.Forms.TextBox();
            this.lblMaxBoxOptionTextSizeInches = new System.Windows.Forms.Label();
            this.lblMaxSize = new System.Windows.Forms.Label();
            this.cbxAutoLabelDefault = new System.Windows.Forms.CheckBox();
            this.cbxAutoLabelDelta = new System.Windows.Forms.CheckBox();
            this.cbxAutoLabelHandle = new System.Windows.Forms.CheckBox();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbxOptionInfoLayer = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbxOptionInfoStyle = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbxOptionInfoTextStyle = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tbxOptionInfoTextSize = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tabPageGhost = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tbxGhostOptionLayer = new System.Windows.Forms.TextBox();
            this.cbxIgnoreZ = new System.Windows.Forms.CheckBox();
            this.tabPageExternal = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbxBasePointBlockName = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbxOptionPointBlockName = new System.Windows.Forms.TextBox();
            this.tabPageMirror = new System.Windows.Forms.TabPage();
            this.gbMirrorOptionCodes = new System.Windows.Forms.GroupBox();
            this.luMirrorCode = new DevExpress.XtraEditors.LookUpEdit();
            this.btnMirrorBlocks = new System.Windows.Forms.Button();
            this.tabDims = new System.Windows.Forms.TabPage();
            this.gbExteriorAutoDims = new System.Windows.Forms.GroupBox();
            this.lblDimensionLayer = new System.Windows.Forms.Label();
            this.tbxAutoDimLayer = new System.Windows.Forms.TextBox();
            this.lblDimensionStyle = new System.Windows.Forms.Label();
            this.tbxAutoDimStyle = new System.Windows.Forms.TextBox();
            this.lblWallStringOverallDimString = new System.Windows.Forms.Label();
            this.tbxAutoDimOverallOffset = new System.Windows.Forms.TextBox();
            this.lblOpeningStringWallDimString = new System.Windows.Forms.Label();
            this.tbxAutoDimWallOffset = new System.Windows.Forms.TextBox();
            this.lblBaseOpeningDimString = new System.Windows.Forms.Label();
            this.tbxAutoDimBaseOffset = new System.Windows.Forms.TextBox();
            this.lblDimensionsBlockLayer = new System.Windows.Forms.Label();
            this.tbxAutoDimBlockLayer = new System.Windows.Forms.TextBox();
            this.lblDimensionWallBlockName = new System.Windows.Forms.Label();
            this.tbxAutoDimBlockName = new System.Windows.Forms.TextBox();
            this.lblDimensionBlockName = new System.Windows.Forms.Label();
            this.tbxAutoDimOpeningBlockName = new System.Windows.Forms.TextBox();
            this.cbxSkipDuplicateDim = new System.Windows.Forms.CheckBox();
            this.gbInteriorAutoDims = new System.Windows.Forms.GroupBox();
            this.lblDimensionInteriorBlockName = new System.Windows.Forms.Label();
            this.tbxAutoDimInteriorBlockName = new System.Windows.Forms.TextBox();
            this.lblIgnoreDims = new System.Windows.Forms.Label();
            this.tbxAutoDimInteriorIgnoreLimit = new System.Windows.Forms.TextBox();
            this.gbFoundationDiags = new System.Windows.Forms.GroupBox();
            this.lblFoundationDiagonalBlockName = new System.Windows.Forms.Label();
            this.tbxFoundationDiagonalBlockName = new System.Windows.Forms.TextBox();
            this.tabPageBOM = new System.Windows.Forms.TabPage();
            this.tabctrlBOM = new System.Windows.Forms.TabControl();
            this.tpMaterials = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.lblActiveBusinessUnit = new System.Windows.Forms.Label();
            this.btnBusinessUnit = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tbxMainReportFormat = new System.Windows.Forms.TextBox();
            this.btnMainFile = new System.Windows.Forms.Button();
            this.plusminusGroupBox = new System.Windows.Forms.GroupBox();
            this.label47 = new System.Windows.Forms.Label();
            this.tbxPlusMinusReportFormat = new System.Windows.Forms.TextBox();
            this.btnPlusMinusReportFormat = new System.Windows.Forms.Button();
            this.cbxBreakOutOptionCodes = new System.Windows.Forms.CheckBox();
            this.gbxRounding = new System.Windows.Forms.GroupBox();
            this.lblDecimalPlaces = new System.Windows.Forms.Label();
            this.cbxDecimalPlaces = new System.Windows.Forms.ComboBox();
            this.tpCollect = new System.Windows.Forms.TabPage();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.cbCollectOptions = new System.Windows.Forms.ComboBox();
            this.cbxCollectDirectFromDB = new System.Windows.Forms.CheckBox();
            this.lblADACodeModifications = new System.Windows.Forms.Label();
            this.ucAutoDeskCodeModifications1 = new CynoVia.BOM.Forms.ucAutoDeskCodeModifications();
            this.tpConstructList = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlConstructList = new System.Windows.Forms.Panel();
            this.pnlMirrorConstructList = new System.Windows.Forms.Panel();
            this.tabOPS = new System.Windows.Forms.TabPage();
            this.gbOpsClusters = new System.Windows.Forms.GroupBox();
            this.gbDefaultOrderCluster = new System.Windows.Forms.GroupBox();
            this.cbxDefaultOrderCluster = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOpscheck = new System.Windows.Forms.Label();
            this.tbxWebTrafficCopServiceInterval = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.cbxOPSWriteZipFiles = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.tabTools = new System.Windows.Forms.TabPage();
            this.gbxJoinWalls = new System.Windows.Forms.GroupBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tbxJoinWallsBlock = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tbxJoinWallsTol = new System.Windows.Forms.TextBox();
            this.grpDeepBindSheets = new System.Windows.Forms.GroupBox();
            this.lblLayers = new System.Windows.Forms.Label();
            this.gbxMessagging = new System.Windows.Forms.GroupBox();
            this.lblMessagging = new System.Windows.Forms.Label();
            this.luMessaging = new DevExpress.XtraEditors.LookUpEdit();
            this.lblEnableTooltips = new System.Windows.Forms.Label();
            this.cbxEnableTooltips = new System.Windows.Forms.CheckBox();
            this.tabCompany = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label42 = new System.Windows.Forms.Label();
            this.tbxMissingBlockFile = new System.Windows.Forms.TextBox();
            this.btnMissingBlockDwg = new System.Windows.Forms.Button();
            this.btnBlockFile = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tbxFramingBlockFile = new System.Windows.Forms.TextBox();
            this.btnFramingBlockFile = new System.Windows.Forms.Button();
            this.tabMasterSets = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.cbxMastersetUpdateSheetTime = new System.Windows.Forms.CheckBox();
            this.tabSolve = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cbxMasterSetTaskList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxModelTaskList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxConstructTaskList = new System.Windows.Forms.ComboBox();
            this.tabSolveProcess = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.cbxCloneRoofStyles = new System.Windows.Forms.CheckBox();
            this.label43 = new System.Windows.Forms.Label();
            this.tbxCloneRoofStyleFormat = new System.Windows.Forms.TextBox();
            this.tpConfigImages = new System.Windows.Forms.TabPage();
            this.grpConfigImages = new System.Windows.Forms.GroupBox();
            this.tbxConfigImages = new System.Windows.Forms.TextBox();
            this.tabExternalOptions = new System.Windows.Forms.TabPage();
            this.grpExtOptAuto = new System.Windows.Forms.GroupBox();
            this.grpExtOptAutoLocation = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtExtOptAutoFolder = new System.Windows.Forms.TextBox();
            this.grptxtExtOptAutoBlocks = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtExtOptAutoBasePoint = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtExtOptAutoOptionPoint = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabctrlSettings.SuspendLayout();
            this.tpProjectSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luActiveModelId)).BeginInit();
            this.gbxCollectExcelFile.SuspendLayout();
            this.tabLicense.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageBox.SuspendLayout();
            this.gbAutoLabelSettings.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPageGhost.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPageExternal.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPageMirror.SuspendLayout();
            this.gbMirrorOptionCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luMirrorCode)).BeginInit();
            this.tabDims.SuspendLayout();
            this.gbExteriorAutoDims.SuspendLayout();
            this.gbInteriorAutoDims.SuspendLayout();
            this.gbFoundationDiags.SuspendLayout();
            this.tabPageBOM.SuspendLayout();
            this.tabctrlBOM.SuspendLayout();
            this.tpMaterials.SuspendLayout();
            this.plusminusGroupBox.SuspendLayout();
            this.gbxRounding.SuspendLayout();
            this.tpCollect.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.tpConstructList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlConstructList.SuspendLayout();
            this.pnlMirrorConstructList.SuspendLayout();
            this.tabOPS.SuspendLayout();
            this.gbOpsClusters.SuspendLayout();
            this.gbDefaultOrderCluster.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabTools.SuspendLayout();
            this.gbxJoinWalls.SuspendLayout();
            this.grpDeepBindSheets.SuspendLayout();
            this.gbxMessagging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luMessaging)).BeginInit();
            this.tabCompany.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tabMasterSets.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.tabSolve.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tabSolveProcess.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tpConfigImages.SuspendLayout();
            this.grpConfigImages.SuspendLayout();
            this.tabExternalOptions.SuspendLayout();
            this.grpExtOptAuto.SuspendLayout();
            this.grpExtOptAutoLocation.SuspendLayout();
            this.grptxtExtOptAutoBlocks.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabctrlSettings
            // 
            this.tabctrlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabctrlSettings.Controls.Add(this.tpProjectSettings);
            this.tabctrlSettings.Controls.Add(this.tabLicense);
            this.tabctrlSettings.Controls.Add(this.tabOptions);
            this.tabctrlSettings.Controls.Add(this.tabDims);
            this.tabctrlSettings.Controls.Add(this.tabPageBOM);
            this.tabctrlSettings.Controls.Add(this.tabOPS);
            this.tabctrlSettings.Controls.Add(this.tabTools);
            this.tabctrlSettings.Controls.Add(this.tabCompany);
            this.tabctrlSettings.Controls.Add(this.tabMasterSets);
            this.tabctrlSettings.Controls.Add(this.tabSolve);
            this.tabctrlSettings.Controls.Add(this.tabSolveProcess);
            this.tabctrlSettings.Controls.Add(this.tpConfigImages);
            this.tabctrlSettings.Controls.Add(this.tabExternalOptions);
            this.tabctrlSettings.Location = new System.Drawing.Point(12, 12);
            this.tabctrlSettings.Name = "tabctrlSettings";
            this.tabctrlSettings.SelectedIndex = 0;
            this.tabctrlSettings.Size = new System.Drawing.Size(600, 468);
            this.tabctrlSettings.TabIndex = 0;
            // 
            // tpProjectSettings
            // 
            this.tpProjectSettings.Controls.Add(this.label5);
            this.tpProjectSettings.Controls.Add(this.luActiveModelId);
            this.tpProjectSettings.Controls.Add(this.cbxUseWebPortal);
            this.tpProjectSettings.Controls.Add(this.gbxCollectExcelFile);
            this.tpProjectSettings.Location = new System.Drawing.Point(4, 22);
            this.tpProjectSettings.Name = "tpProjectSettings";
            this.tpProjectSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpProjectSettings.Size = new System.Drawing.Size(592, 442);
            this.tpProjectSettings.TabIndex = 0;
            this.tpProjectSettings.Text = "Project";
            this.tpProjectSettings.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Active model ID:";
            // 
            // luActiveModelId
            // 
            this.luActiveModelId.Location = new System.Drawing.Point(171, 6);
            this.luActiveModelId.Name = "luActiveModelId";
            this.luActiveModelId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luActiveModelId.Properties.NullText = "";
            this.luActiveModelId.Size = new System.Drawing.Size(200, 20);
            this.luActiveModelId.TabIndex = 1;
            this.luActiveModelId.EditValueChanged += new System.EventHandler(this.luActiveModelId_EditValueChanged);
            this.luActiveModelId.Enter += new System.EventHandler(this.luActiveModelId_Enter);
            this.luActiveModelId.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.luActiveModelId_ButtonPressed);
            // 
            // cbxUseWebPortal
            // 
            this.cbxUseWebPortal.AutoSize = true;
            this.cbxUseWebPortal.Location = new System.Drawing.Point(6, 34);
            this.cbxUseWebPortal.Name = "cbxUseWebPortal";
            this.cbxUseWebPortal.Size = new System.Drawing.Size(110, 17);
            this.cbxUseWebPortal.TabIndex = 2;
            this.cbxUseWebPortal.Text = "Use web portal";
            this.cbxUseWebPortal.UseVisualStyleBackColor = true;
            // 
            // gbxCollectExcelFile
            // 
            this.gbxCollectExcelFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxCollectExcelFile.Controls.Add(this.label10);
            this.gbxCollectExcelFile.Controls.Add(this.tbxCollectExcelFileName);
            this.gbxCollectExcelFile.Controls.Add(this.cbxCollectExcelWithModel);
            this.gbxCollectExcelFile.Location = new System.Drawing.Point(6, 58);
            this.gbxCollectExcelFile.Name = "gbxCollectExcelFile";
            this.gbxCollectExcelFile.Size = new System.Drawing.Size(580, 77);
            this.gbxCollectExcelFile.TabIndex = 3;
            this.gbxCollectExcelFile.TabStop = false;
            this.gbxCollectExcelFile.Text = "Collect Excel file";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(66, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "File name:";
            // 
            // tbxCollectExcelFileName
            // 
            this.tbxCollectExcelFileName.Location = new System.Drawing.Point(171, 19);
            this.tbxCollectExcelFileName.Name = "tbxCollectExcelFileName";
            this.tbxCollectExcelFileName.Size = new System.Drawing.Size(300, 20);
            this.tbxCollectExcelFileName.TabIndex = 1;
            // 
            // cbxCollectExcelWithModel
            // 
            this.cbxCollectExcelWithModel.AutoSize = true;
            this.cbxCollectExcelWithModel.Location = new System.Drawing.Point(6, 47);
            this.cbxCollectExcelWithModel.Name = "cbxCollectExcelWithModel";
            this.cbxCollectExcelWithModel.Size = new System.Drawing.Size(253, 17);
            this.cbxCollectExcelWithModel.TabIndex = 2;
            this.cbxCollectExcelWithModel.Text = "Collect the Excel file with the model";
            this.cbxCollectExcelWithModel.UseVisualStyleBackColor = true;
            // 
            // tabLicense
            // 
            this.tabLicense.Controls.Add(this.label13);
            this.tabLicense.Controls.Add(this.tbxLicenseInfo);
            this.tabLicense.Controls.Add(this.label14);
            this.tabLicense.Controls.Add(this.lblLicenseMachine);
            this.tabLicense.Controls.Add(this.btnValidate);
            this.tabLicense.Controls.Add(this.btnWebLicense);
            this.tabLicense.Location = new System.Drawing.Point(4, 22);
            this.tabLicense.Name = "tabLicense";
            this.tabLicense.Padding = new System.Windows.Forms.Padding(3);
            this.tabLicense.Size = new System.Drawing.Size(592, 442);
            this.tabLicense.TabIndex = 1;
            this.tabLicense.Text = "License";
            this.tabLicense.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(128, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "License information:";
            // 
            // tbxLicenseInfo
            // 
            this.tbxLicenseInfo.Location = new System.Drawing.Point(6, 32);
            this.tbxLicenseInfo.Multiline = true;
            this.tbxLicenseInfo.Name = "tbxLicenseInfo";
            this.tbxLicenseInfo.ReadOnly = true;
            this.tbxLicenseInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxLicenseInfo.Size = new System.Drawing.Size(560, 120);
            this.tbxLicenseInfo.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 161);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(84, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Machine name:";
            // 
            // lblLicenseMachine
            // 
            this.lblLicenseMachine.AutoSize = true;
            this.lblLicenseMachine.Location = new System.Drawing.Point(171, 161);
            this.lblLicenseMachine.Name = "lblLicenseMachine";
            this.lblLicenseMachine.Size = new System.Drawing.Size(6, 13);
            this.lblLicenseMachine.TabIndex = 3;
            this.lblLicenseMachine.Text = "";
            // 
            // btnValidate
            // 
            this.btnValidate.Location = new System.Drawing.Point(6, 183);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(75, 23);
            this.btnValidate.TabIndex = 4;
            this.btnValidate.Text = "Validate";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // btnWebLicense
            // 
            this.btnWebLicense.Location = new System.Drawing.Point(87, 183);
            this.btnWebLicense.Name = "btnWebLicense";
            this.btnWebLicense.Size = new System.Drawing.Size(75, 23);
            this.btnWebLicense.TabIndex = 5;
            this.btnWebLicense.Text = "License...";
            this.btnWebLicense.UseVisualStyleBackColor = true;
            this.btnWebLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.groupBox2);
            this.tabOptions.Controls.Add(this.tabControl1);
            this.tabOptions.Location = new System.Drawing.Point(4, 22);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabOptions.Size = new System.Drawing.Size(592, 442);
            this.tabOptions.TabIndex = 2;
            this.tabOptions.Text = "Options";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.tbxOptionLayer);
            this.groupBox2.Controls.Add(this.cbxEnableBlockOverride);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbxOverrideBlockField);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(580, 103);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Option blocks";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(84, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Option layer:";
            // 
            // tbxOptionLayer
            // 
            this.tbxOptionLayer.Location = new System.Drawing.Point(171, 19);
            this.tbxOptionLayer.Name = "tbxOptionLayer";
            this.tbxOptionLayer.Size = new System.Drawing.Size(250, 20);
            this.tbxOptionLayer.TabIndex = 1;
            // 
            // cbxEnableBlockOverride
            // 
            this.cbxEnableBlockOverride.AutoSize = true;
            this.cbxEnableBlockOverride.Location = new System.Drawing.Point(6, 47);
            this.cbxEnableBlockOverride.Name = "cbxEnableBlockOverride";
            this.cbxEnableBlockOverride.Size = new System.Drawing.Size(197, 17);
            this.cbxEnableBlockOverride.TabIndex = 2;
            this.cbxEnableBlockOverride.Text = "Enable option block override";
            this.cbxEnableBlockOverride.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(134, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Override block field:";
            // 
            // tbxOverrideBlockField
            // 
            this.tbxOverrideBlockField.Location = new System.Drawing.Point(171, 71);
            this.tbxOverrideBlockField.Name = "tbxOverrideBlockField";
            this.tbxOverrideBlockField.Size = new System.Drawing.Size(250, 20);
            this.tbxOverrideBlockField.TabIndex = 4;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageBox);
            this.tabControl1.Controls.Add(this.tabPageInfo);
            this.tabControl1.Controls.Add(this.tabPageGhost);
            this.tabControl1.Controls.Add(this.tabPageExternal);
            this.tabControl1.Controls.Add(this.tabPageMirror);
            this.tabControl1.Location = new System.Drawing.Point(6, 115);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(580, 300);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageBox
            // 
            this.tabPageBox.Controls.Add(this.gbAutoLabelSettings);
            this.tabPageBox.Location = new System.Drawing.Point(4, 22);
            this.tabPageBox.Name = "tabPageBox";
            this.tabPageBox.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBox.Size = new System.Drawing.Size(572, 274);
            this.tabPageBox.TabIndex = 0;
            this.tabPageBox.Text = "Box Options";
            this.tabPageBox.UseVisualStyleBackColor = true;
            // 
            // gbAutoLabelSettings
            // 
            this.gbAutoLabelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAutoLabelSettings.Controls.Add(this.lblBoxOptionLabelText);
            this.gbAutoLabelSettings.Controls.Add(this.cbxBoxOptionAutoLabelDescription);
            this.gbAutoLabelSettings.Controls.Add(this.lblBoxOptionLabelLayer);
            this.gbAutoLabelSettings.Controls.Add(this.tbxBoxOptionLayer);
            this.gbAutoLabelSettings.Controls.Add(this.lblMinBoxOptionTextSize);
            this.gbAutoLabelSettings.Controls.Add(this.tbxMinBoxOptionTextSize);
            this.gbAutoLabelSettings.Controls.Add(this.lblMinBoxOptionTextSizeInches);
            this.gbAutoLabelSettings.Controls.Add(this.lblMinSize);
            this.gbAutoLabelSettings.Controls.Add(this.lblMaxBoxOptionTextSize);
            this.gbAutoLabelSettings.Controls.Add(this.tbxMaxBoxOptionTextSize);
            this.gbAutoLabelSettings.Controls.Add(this.lblMaxBoxOptionTextSizeInches);
            this.gbAutoLabelSettings.Controls.Add(this.lblMaxSize);
            this.gbAutoLabelSettings.Controls.Add(this.cbxAutoLabelDefault);
            this.gbAutoLabelSettings.Controls.Add(this.cbxAutoLabelDelta);
            this.gbAutoLabelSettings.Controls.Add(this.cbxAutoLabelHandle);
            this.gbAutoLabelSettings.Location = new System.Drawing.Point(6, 6);
            this.gbAutoLabelSettings.Name = "gbAutoLabelSettings";
            this.gbAutoLabelSettings.Size = new System.Drawing.Size(560, 207);
            this.gbAutoLabelSettings.TabIndex = 0;
            this.gbAutoLabelSettings.TabStop = false;
            this.gbAutoLabelSettings.Text = "Auto label";
            // 
            // lblBoxOptionLabelText
            // 
            this.lblBoxOptionLabelText.AutoSize = true;
            this.lblBoxOptionLabelText.Location = new System.Drawing.Point(6, 22);
            this.lblBoxOptionLabelText.Name = "lblBoxOptionLabelText";
            this.lblBoxOptionLabelText.Size = new System.Drawing.Size(72, 13);
            this.lblBoxOptionLabelText.TabIndex = 0;
            this.lblBoxOptionLabelText.Text = "Label text:";
            // 
            // cbxBoxOptionAutoLabelDescription
            // 
            this.cbxBoxOptionAutoLabelDescription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBoxOptionAutoLabelDescription.FormattingEnabled = true;
            this.cbxBoxOptionAutoLabelDescription.Items.AddRange(new object[] {
            "Code",
            "Description",
            "Code above Description",
            "Description above Code"});
            this.cbxBoxOptionAutoLabelDescription.Location = new System.Drawing.Point(171, 19);
            this.cbxBoxOptionAutoLabelDescription.Name = "cbxBoxOptionAutoLabelDescription";
            this.cbxBoxOptionAutoLabelDescription.Size = new System.Drawing.Size(200, 21);
            this.cbxBoxOptionAutoLabelDescription.TabIndex = 1;
            // 
            // lblBoxOptionLabelLayer
            // 
            this.lblBoxOptionLabelLayer.AutoSize = true;
            this.lblBoxOptionLabelLayer.Location = new System.Drawing.Point(6, 48);
            this.lblBoxOptionLabelLayer.Name = "lblBoxOptionLabelLayer";
            this.lblBoxOptionLabelLayer.Size = new System.Drawing.Size(78, 13);
            this.lblBoxOptionLabelLayer.TabIndex = 2;
            this.lblBoxOptionLabelLayer.Text = "Label layer:";
            // 
            // tbxBoxOptionLayer
            // 
            this.tbxBoxOptionLayer.Location = new System.Drawing.Point(171, 45);
            this.tbxBoxOptionLayer.Name = "tbxBoxOptionLayer";
            this.tbxBoxOptionLayer.Size = new System.Drawing.Size(250, 20);
            this.tbxBoxOptionLayer.TabIndex = 3;
            // 
            // lblMinBoxOptionTextSize
            // 
            this.lblMinBoxOptionTextSize.AutoSize = true;
            this.lblMinBoxOptionTextSize.Location = new System.Drawing.Point(6, 74);
            this.lblMinBoxOptionTextSize.Name = "lblMinBoxOptionTextSize";
            this.lblMinBoxOptionTextSize.Size = new System.Drawing.Size(115, 13);
            this.lblMinBoxOptionTextSize.TabIndex = 4;
            this.lblMinBoxOptionTextSize.Text = "Minimum text size:";
            // 
            // tbxMinBoxOptionTextSize
            // 
            this.tbxMinBoxOptionTextSize.Location = new System.Drawing.Point(171, 71);
            this.tbxMinBoxOptionTextSize.Name = "tbxMinBoxOptionTextSize";
            this.tbxMinBoxOptionTextSize.Size = new System.Drawing.Size(60, 20);
            this.tbxMinBoxOptionTextSize.TabIndex = 5;
            // 
            // lblMinBoxOptionTextSizeInches
            // 
            this.lblMinBoxOptionTextSizeInches.AutoSize = true;
            this.lblMinBoxOptionTextSizeInches.Location = new System.Drawing.Point(237, 74);
            this.lblMinBoxOptionTextSizeInches.Name = "lblMinBoxOptionTextSizeInches";
            this.lblMinBoxOptionTextSizeInches.Size = new System.Drawing.Size(22, 13);
            this.lblMinBoxOptionTextSizeInches.TabIndex = 6;
            this.lblMinBoxOptionTextSizeInches.Text = "in.";
            // 
            // lblMinSize
            // 
            this.lblMinSize.AutoSize = true;
            this.lblMinSize.Location = new System.Drawing.Point(265, 74);
            this.lblMinSize.Name = "lblMinSize";
            this.lblMinSize.Size = new System.Drawing.Size(134, 13);
            this.lblMinSize.TabIndex = 7;
            this.lblMinSize.Text = "(smallest label text)";
            // 
            // lblMaxBoxOptionTextSize
            // 
            this.lblMaxBoxOptionTextSize.AutoSize = true;
            this.lblMaxBoxOptionTextSize.Location = new System.Drawing.Point(6, 100);
            this.lblMaxBoxOptionTextSize.Name = "lblMaxBoxOptionTextSize";
            this.lblMaxBoxOptionTextSize.Size = new System.Drawing.Size(115, 13);
            this.lblMaxBoxOptionTextSize.TabIndex = 8;
            this.lblMaxBoxOptionTextSize.Text = "Maximum text size:";
            // 
            // tbxMaxBoxOptionTextSize
            // 
            this.tbxMaxBoxOptionTextSize.Location = new System.Drawing.Point(171, 97);
            this.tbxMaxBoxOptionTextSize.Name = "tbxMaxBoxOptionTextSize";
            this.tbxMaxBoxOptionTextSize.Size = new System.Drawing.Size(60, 20);
            this.tbxMaxBoxOptionTextSize.TabIndex = 9;
            // 
            // lblMaxBoxOptionTextSizeInches
            // 
            this.lblMaxBoxOptionTextSizeInches.AutoSize = true;
            this.lblMaxBoxOptionTextSizeInches.Location = new System.Drawing.Point(237, 100);
            this.lblMaxBoxOptionTextSizeInches.Name = "lblMaxBoxOptionTextSizeInches";
            this.lblMaxBoxOptionTextSizeInches.Size = new System.Drawing.Size(22, 13);
            this.lblMaxBoxOptionTextSizeInches.TabIndex = 10;
            this.lblMaxBoxOptionTextSizeInches.Text = "in.";
            // 
            // lblMaxSize
            // 
            this.lblMaxSize.AutoSize = true;
            this.lblMaxSize.Location = new System.Drawing.Point(265, 100);
            this.lblMaxSize.Name = "lblMaxSize";
            this.lblMaxSize.Size = new System.Drawing.Size(128, 13);
            this.lblMaxSize.TabIndex = 11;
            this.lblMaxSize.Text = "(largest label text)";
            // 
            // cbxAutoLabelDefault
            // 
            this.cbxAutoLabelDefault.AutoSize = true;
            this.cbxAutoLabelDefault.Location = new System.Drawing.Point(6, 125);
            this.cbxAutoLabelDefault.Name = "cbxAutoLabelDefault";
            this.cbxAutoLabelDefault.Size = new System.Drawing.Size(154, 17);
            this.cbxAutoLabelDefault.TabIndex = 12;
            this.cbxAutoLabelDefault.Text = "Auto label by default";
            this.cbxAutoLabelDefault.UseVisualStyleBackColor = true;
            // 
            // cbxAutoLabelDelta
            // 
            this.cbxAutoLabelDelta.AutoSize = true;
            this.cbxAutoLabelDelta.Location = new System.Drawing.Point(6, 151);
            this.cbxAutoLabelDelta.Name = "cbxAutoLabelDelta";
            this.cbxAutoLabelDelta.Size = new System.Drawing.Size(98, 17);
            this.cbxAutoLabelDelta.TabIndex = 13;
            this.cbxAutoLabelDelta.Text = "Label deltas";
            this.cbxAutoLabelDelta.UseVisualStyleBackColor = true;
            // 
            // cbxAutoLabelHandle
            // 
            this.cbxAutoLabelHandle.AutoSize = true;
            this.cbxAutoLabelHandle.Location = new System.Drawing.Point(6, 177);
            this.cbxAutoLabelHandle.Name = "cbxAutoLabelHandle";
            this.cbxAutoLabelHandle.Size = new System.Drawing.Size(104, 17);
            this.cbxAutoLabelHandle.TabIndex = 14;
            this.cbxAutoLabelHandle.Text = "Label handles";
            this.cbxAutoLabelHandle.UseVisualStyleBackColor = true;
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.groupBox8);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfo.Size = new System.Drawing.Size(572, 274);
            this.tabPageInfo.TabIndex = 1;
            this.tabPageInfo.Text = "Option Info";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.label17);
            this.groupBox8.Controls.Add(this.tbxOptionInfoLayer);
            this.groupBox8.Controls.Add(this.label15);
            this.groupBox8.Controls.Add(this.tbxOptionInfoStyle);
            this.groupBox8.Controls.Add(this.label23);
            this.groupBox8.Controls.Add(this.tbxOptionInfoTextStyle);
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Controls.Add(this.tbxOptionInfoTextSize);
            this.groupBox8.Controls.Add(this.label30);
            this.groupBox8.Controls.Add(this.label31);
            this.groupBox8.Location = new System.Drawing.Point(6, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(560, 155);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Option information";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(115, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Information layer:";
            // 
            // tbxOptionInfoLayer
            // 
            this.tbxOptionInfoLayer.Location = new System.Drawing.Point(171, 19);
            this.tbxOptionInfoLayer.Name = "tbxOptionInfoLayer";
            this.tbxOptionInfoLayer.Size = new System.Drawing.Size(250, 20);
            this.tbxOptionInfoLayer.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(115, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "Information style:";
            // 
            // tbxOptionInfoStyle
            // 
            this.tbxOptionInfoStyle.Location = new System.Drawing.Point(171, 45);
            this.tbxOptionInfoStyle.Name = "tbxOptionInfoStyle";
            this.tbxOptionInfoStyle.Size = new System.Drawing.Size(250, 20);
            this.tbxOptionInfoStyle.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 74);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(72, 13);
            this.label23.TabIndex = 4;
            this.label23.Text = "Text style:";
            // 
            // tbxOptionInfoTextStyle
            // 
            this.tbxOptionInfoTextStyle.Location = new System.Drawing.Point(171, 71);
            this.tbxOptionInfoTextStyle.Name = "tbxOptionInfoTextStyle";
            this.tbxOptionInfoTextStyle.Size = new System.Drawing.Size(250, 20);
            this.tbxOptionInfoTextStyle.TabIndex = 5;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(427, 74);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(109, 13);
            this.label29.TabIndex = 6;
            this.label29.Text = "(text style name)";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 100);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(66, 13);
            this.label22.TabIndex = 7;
            this.label22.Text = "Text size:";
            // 
            // tbxOptionInfoTextSize
            // 
            this.tbxOptionInfoTextSize.Location = new System.Drawing.Point(171, 97);
            this.tbxOptionInfoTextSize.Name = "tbxOptionInfoTextSize";
            this.tbxOptionInfoTextSize.Size = new System.Drawing.Size(60, 20);
            this.tbxOptionInfoTextSize.TabIndex = 8;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(237, 100);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(97, 13);
            this.label30.TabIndex = 9;
            this.label30.Text = "(drawing units)";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 126);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(270, 13);
            this.label31.TabIndex = 10;
            this.label31.Text = "Layers and styles are created when missing.";
            // 
            // tabPageGhost
            // 
            this.tabPageGhost.Controls.Add(this.groupBox6);
            this.tabPageGhost.Location = new System.Drawing.Point(4, 22);
            this.tabPageGhost.Name = "tabPageGhost";
            this.tabPageGhost.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGhost.Size = new System.Drawing.Size(572, 274);
            this.tabPageGhost.TabIndex = 2;
            this.tabPageGhost.Text = "Ghost Options";
            this.tabPageGhost.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.tbxGhostOptionLayer);
            this.groupBox6.Controls.Add(this.cbxIgnoreZ);
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(560, 77);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Ghost options";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 22);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(121, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Ghost option layer:";
            // 
            // tbxGhostOptionLayer
            // 
            this.tbxGhostOptionLayer.Location = new System.Drawing.Point(171, 19);
            this.tbxGhostOptionLayer.Name = "tbxGhostOptionLayer";
            this.tbxGhostOptionLayer.Size = new System.Drawing.Size(250, 20);
            this.tbxGhostOptionLayer.TabIndex = 1;
            // 
            // cbxIgnoreZ
            // 
            this.cbxIgnoreZ.AutoSize = true;
            this.cbxIgnoreZ.Location = new System.Drawing.Point(6, 47);
            this.cbxIgnoreZ.Name = "cbxIgnoreZ";
            this.cbxIgnoreZ.Size = new System.Drawing.Size(154, 17);
            this.cbxIgnoreZ.TabIndex = 2;
            this.cbxIgnoreZ.Text = "Ignore Z (2D options)";
            this.cbxIgnoreZ.UseVisualStyleBackColor = true;
            // 
            // tabPageExternal
            // 
            this.tabPageExternal.Controls.Add(this.groupBox4);
            this.tabPageExternal.Location = new System.Drawing.Point(4, 22);
            this.tabPageExternal.Name = "tabPageExternal";
            this.tabPageExternal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExternal.Size = new System.Drawing.Size(572, 274);
            this.tabPageExternal.TabIndex = 3;
            this.tabPageExternal.Text = "External Blocks";
            this.tabPageExternal.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.tbxBasePointBlockName);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.tbxOptionPointBlockName);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(560, 77);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Option point blocks";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(109, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Base point block:";
            // 
            // tbxBasePointBlockName
            // 
            this.tbxBasePointBlockName.Location = new System.Drawing.Point(171, 19);
            this.tbxBasePointBlockName.Name = "tbxBasePointBlockName";
            this.tbxBasePointBlockName.Size = new System.Drawing.Size(250, 20);
            this.tbxBasePointBlockName.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 48);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(121, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Option point block:";
            // 
            // tbxOptionPointBlockName
            // 
            this.tbxOptionPointBlockName.Location = new System.Drawing.Point(171, 45);
            this.tbxOptionPointBlockName.Name = "tbxOptionPointBlockName";
            this.tbxOptionPointBlockName.Size = new System.Drawing.Size(250, 20);
            this.tbxOptionPointBlockName.TabIndex = 3;
            // 
            // tabPageMirror
            // 
            this.tabPageMirror.Controls.Add(this.gbMirrorOptionCodes);
            this.tabPageMirror.Location = new System.Drawing.Point(4, 22);
            this.tabPageMirror.Name = "tabPageMirror";
            this.tabPageMirror.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMirror.Size = new System.Drawing.Size(572, 274);
            this.tabPageMirror.TabIndex = 4;
            this.tabPageMirror.Text = "Mirror";
            this.tabPageMirror.UseVisualStyleBackColor = true;
            // 
            // gbMirrorOptionCodes
            // 
            this.gbMirrorOptionCodes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMirrorOptionCodes.Controls.Add(this.luMirrorCode);
            this.gbMirrorOptionCodes.Controls.Add(this.btnMirrorBlocks);
            this.gbMirrorOptionCodes.Location = new System.Drawing.Point(6, 6);
            this.gbMirrorOptionCodes.Name = "gbMirrorOptionCodes";
            this.gbMirrorOptionCodes.Size = new System.Drawing.Size(560, 51);
            this.gbMirrorOptionCodes.TabIndex = 0;
            this.gbMirrorOptionCodes.TabStop = false;
            this.gbMirrorOptionCodes.Text = "Mirror option code";
            // 
            // luMirrorCode
            // 
            this.luMirrorCode.Location = new System.Drawing.Point(6, 19);
            this.luMirrorCode.Name = "luMirrorCode";
            this.luMirrorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luMirrorCode.Properties.NullText = "";
            this.luMirrorCode.Size = new System.Drawing.Size(200, 20);
            this.luMirrorCode.TabIndex = 0;
            // 
            // btnMirrorBlocks
            // 
            this.btnMirrorBlocks.Location = new System.Drawing.Point(212, 18);
            this.btnMirrorBlocks.Name = "btnMirrorBlocks";
            this.btnMirrorBlocks.Size = new System.Drawing.Size(100, 23);
            this.btnMirrorBlocks.TabIndex = 1;
            this.btnMirrorBlocks.Text = "Mirror Blocks";
            this.btnMirrorBlocks.UseVisualStyleBackColor = true;
            this.btnMirrorBlocks.Click += new System.EventHandler(this.btnMirrorBlocks_Click);
            // 
            // tabDims
            // 
            this.tabDims.Controls.Add(this.gbExteriorAutoDims);
            this.tabDims.Controls.Add(this.gbInteriorAutoDims);
            this.tabDims.Controls.Add(this.gbFoundationDiags);
            this.tabDims.Location = new System.Drawing.Point(4, 22);
            this.tabDims.Name = "tabDims";
            this.tabDims.Padding = new System.Windows.Forms.Padding(3);
            this.tabDims.Size = new System.Drawing.Size(592, 442);
            this.tabDims.TabIndex = 3;
            this.tabDims.Text = "Auto Dimensions";
            this.tabDims.UseVisualStyleBackColor = true;
            // 
            // gbExteriorAutoDims
            // 
            this.gbExteriorAutoDims.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbExteriorAutoDims.Controls.Add(this.lblDimensionLayer);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimLayer);
            this.gbExteriorAutoDims.Controls.Add(this.lblDimensionStyle);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimStyle);
            this.gbExteriorAutoDims.Controls.Add(this.lblWallStringOverallDimString);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimOverallOffset);
            this.gbExteriorAutoDims.Controls.Add(this.lblOpeningStringWallDimString);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimWallOffset);
            this.gbExteriorAutoDims.Controls.Add(this.lblBaseOpeningDimString);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimBaseOffset);
            this.gbExteriorAutoDims.Controls.Add(this.lblDimensionsBlockLayer);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimBlockLayer);
            this.gbExteriorAutoDims.Controls.Add(this.lblDimensionWallBlockName);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimBlockName);
            this.gbExteriorAutoDims.Controls.Add(this.lblDimensionBlockName);
            this.gbExteriorAutoDims.Controls.Add(this.tbxAutoDimOpeningBlockName);
            this.gbExteriorAutoDims.Controls.Add(this.cbxSkipDuplicateDim);
            this.gbExteriorAutoDims.Location = new System.Drawing.Point(6, 6);
            this.gbExteriorAutoDims.Name = "gbExteriorAutoDims";
            this.gbExteriorAutoDims.Size = new System.Drawing.Size(580, 259);
            this.gbExteriorAutoDims.TabIndex = 0;
            this.gbExteriorAutoDims.TabStop = false;
            this.gbExteriorAutoDims.Text = "Exterior dimensions";
            // 
            // lblDimensionLayer
            // 
            this.lblDimensionLayer.AutoSize = true;
            this.lblDimensionLayer.Location = new System.Drawing.Point(6, 22);
            this.lblDimensionLayer.Name = "lblDimensionLayer";
            this.lblDimensionLayer.Size = new System.Drawing.Size(103, 13);
            this.lblDimensionLayer.TabIndex = 0;
            this.lblDimensionLayer.Text = "Dimension layer:";
            // 
            // tbxAutoDimLayer
            // 
            this.tbxAutoDimLayer.Location = new System.Drawing.Point(171, 19);
            this.tbxAutoDimLayer.Name = "tbxAutoDimLayer";
            this.tbxAutoDimLayer.Size = new System.Drawing.Size(250, 20);
            this.tbxAutoDimLayer.TabIndex = 1;
            // 
            // lblDimensionStyle
            // 
            this.lblDimensionStyle.AutoSize = true;
            this.lblDimensionStyle.Location = new System.Drawing.Point(6, 48);
            this.lblDimensionStyle.Name = "lblDimensionStyle";
            this.lblDimensionStyle.Size = new System.Drawing.Size(103, 13);
            this.lblDimensionStyle.TabIndex = 2;
            this.lblDimensionStyle.Text = "Dimension style:";
            // 
            // tbxAutoDimStyle
            // 
            this.tbxAutoDimStyle.Location = new System.Drawing.Point(171, 45);
            this.tbxAutoDimStyle.Name = "tbxAutoDimStyle";
            this.tbxAutoDimStyle.Size = new System.Drawing.Size(250, 20);
            this.tbxAutoDimStyle.TabIndex = 3;
            // 
            // lblWallStringOverallDimString
            // 
            this.lblWallStringOverallDimString.AutoSize = true;
            this.lblWallStringOverallDimString.Location = new System.Drawing.Point(6, 74);
            this.lblWallStringOverallDimString.Name = "lblWallStringOverallDimString";
            this.lblWallStringOverallDimString.Size = new System.Drawing.Size(140, 13);
            this.lblWallStringOverallDimString.TabIndex = 4;
            this.lblWallStringOverallDimString.Text = "Overall string offset:";
            // 
            // tbxAutoDimOverallOffset
            // 
            this.tbxAutoDimOverallOffset.Location = new System.Drawing.Point(171, 71);
            this.tbxAutoDimOverallOffset.Name = "tbxAutoDimOverallOffset";
            this.tbxAutoDimOverallOffset.Size = new System.Drawing.Size(60, 20);
            this.tbxAutoDimOverallOffset.TabIndex = 5;
            // 
            // lblOpeningStringWallDimString
            // 
            this.lblOpeningStringWallDimString.AutoSize = true;
            this.lblOpeningStringWallDimString.Location = new System.Drawing.Point(6, 100);
            this.lblOpeningStringWallDimString.Name = "lblOpeningStringWallDimString";
            this.lblOpeningStringWallDimString.Size = new System.Drawing.Size(121, 13);
            this.lblOpeningStringWallDimString.TabIndex = 6;
            this.lblOpeningStringWallDimString.Text = "Wall string offset:";
            // 
            // tbxAutoDimWallOffset
            // 
            this.tbxAutoDimWallOffset.Location = new System.Drawing.Point(171, 97);
            this.tbxAutoDimWallOffset.Name = "tbxAutoDimWallOffset";
            this.tbxAutoDimWallOffset.Size = new System.Drawing.Size(60, 20);
            this.tbxAutoDimWallOffset.TabIndex = 7;
            // 
            // lblBaseOpeningDimString
            // 
            this.lblBaseOpeningDimString.AutoSize = true;
            this.lblBaseOpeningDimString.Location = new System.Drawing.Point(6, 126);
            this.lblBaseOpeningDimString.Name = "lblBaseOpeningDimString";
            this.lblBaseOpeningDimString.Size = new System.Drawing.Size(140, 13);
            this.lblBaseOpeningDimString.TabIndex = 8;
            this.lblBaseOpeningDimString.Text = "Opening string offset:";
            // 
            // tbxAutoDimBaseOffset
            // 
            this.tbxAutoDimBaseOffset.Location = new System.Drawing.Point(171, 123);
            this.tbxAutoDimBaseOffset.Name = "tbxAutoDimBaseOffset";
            this.tbxAutoDimBaseOffset.Size = new System.Drawing.Size(60, 20);
            this.tbxAutoDimBaseOffset.TabIndex = 9;
            // 
            // lblDimensionsBlockLayer
            // 
            this.lblDimensionsBlockLayer.AutoSize = true;
            this.lblDimensionsBlockLayer.Location = new System.Drawing.Point(6, 152);
            this.lblDimensionsBlockLayer.Name = "lblDimensionsBlockLayer";
            this.lblDimensionsBlockLayer.Size = new System.Drawing.Size(140, 13);
            this.lblDimensionsBlockLayer.TabIndex = 10;
            this.lblDimensionsBlockLayer.Text = "Dimension block layer:";
            // 
            // tbxAutoDimBlockLayer
            // 
            this.tbxAutoDimBlockLayer.Location = new System.Drawing.Point(171, 149);
            this.tbxAutoDimBlockLayer.Name = "tbxAutoDimBlockLayer";
            this.tbxAutoDimBlockLayer.Size = new System.Drawing.Size(250, 20);
            this.tbxAutoDimBlockLayer.TabIndex = 11;
            // 
            // lblDimensionWallBlockName
            // 
            this.lblDimensionWallBlockName.AutoSize = true;
            this.lblDimensionWallBlockName.Location = new System.Drawing.Point(6, 178);
            this.lblDimensionWallBlockName.Name = "lblDimensionWallBlockName";
            this.lblDimensionWallBlockName.Size = new System.Drawing.Size(103, 13);
            this.lblDimensionWallBlockName.TabIndex = 12;
            this.lblDimensionWallBlockName.Text = "Wall block name:";
            // 
            // tbxAutoDimBlockName
            // 
            this.tbxAutoDimBlockName.Location = new System.Drawing.Point(171, 175);
            this.tbxAutoDimBlockName.Name = "tbxAutoDimBlockName";
            this.tbxAutoDimBlockName.Size = new System.Drawing.Size(250, 20);
            this.tbxAutoDimBlockName.TabIndex = 13;
            // 
            // lblDimensionBlockName
            // 
            this.lblDimensionBlockName.AutoSize = true;
            this.lblDimensionBlockName.Location = new System.Drawing.Point(6, 204);
            this.lblDimensionBlockName.Name = "lblDimensionBlockName";
            this.lblDimensionBlockName.Size = new System.Drawing.Size(121, 13);
            this.lblDimensionBlockName.TabIndex = 14;
            this.lblDimensionBlockName.Text = "Opening block name:";
            // 
            // tbxAutoDimOpeningBlockName
            // 
            this.tbxAutoDimOpeningBlockName.Location = new System.Drawing.Point(171, 201);
            this.tbxAutoDimOpeningBlockName.Name = "tbxAutoDimOpeningBlockName";
            this.tbxAutoDimOpeningBlockName.Size = new System.Drawing.Size(250, 20);
            this.tbxAutoDimOpeningBlockName.TabIndex = 15;
            // 
            // cbxSkipDuplicateDim
            // 
            this.cbxSkipDuplicateDim.AutoSize = true;
            this.cbxSkipDuplicateDim.Location = new System.Drawing.Point(6, 229);
            this.cbxSkipDuplicateDim.Name = "cbxSkipDuplicateDim";
            this.cbxSkipDuplicateDim.Size = new System.Drawing.Size(179, 17);
            this.cbxSkipDuplicateDim.TabIndex = 16;
            this.cbxSkipDuplicateDim.Text = "Skip duplicate dimensions";
            this.cbxSkipDuplicateDim.UseVisualStyleBackColor = true;
            // 
            // gbInteriorAutoDims
            // 
            this.gbInteriorAutoDims.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInteriorAutoDims.Controls.Add(this.lblDimensionInteriorBlockName);
            this.gbInteriorAutoDims.Controls.Add(this.tbxAutoDimInteriorBlockName);
            this.gbInteriorAutoDims.Controls.Add(this.lblIgnoreDims);
            this.gbInteriorAutoDims.Controls.Add(this.tbxAutoDimInteriorIgnoreLimit);
            this.gbInteriorAutoDims.Location = new System.Drawing.Point(6, 271);
            this.gbInteriorAutoDims.Name = "gbInteriorAutoDims";
            this.gbInteriorAutoDims.Size = new System.Drawing.Size(580, 77);
            this.gbInteriorAutoDims.TabIndex = 1;
            this.gbInteriorAutoDims.TabStop = false;
            this.gbInteriorAutoDims.Text = "Interior dimensions";
            // 
            // lblDimensionInteriorBlockName
            // 
            this.lblDimensionInteriorBlockName.AutoSize = true;
            this.lblDimensionInteriorBlockName.Location = new System.Drawing.Point(6, 22);
            this.lblDimensionInteriorBlockName.Name = "lblDimensionInteriorBlockName";
            this.lblDimensionInteriorBlockName.Size = new System.Drawing.Size(128, 13);
            this.lblDimensionInteriorBlockName.TabIndex = 0;
            this.lblDimensionInteriorBlockName.Text = "Interior block name:";
            // 
            // tbxAutoDimInteriorBlockName
            // 
            this.tbxAutoDimInteriorBlockName.Location = new System.Drawing.Point(171, 19);
            this.tbxAutoDimInteriorBlockName.Name = "tbxAutoDimInteriorBlockName";
            this.tbxAutoDimInteriorBlockName.Size = new System.Drawing.Size(250, 20);
            this.tbxAutoDimInteriorBlockName.TabIndex = 1;
            // 
            // lblIgnoreDims
            // 
            this.lblIgnoreDims.AutoSize = true;
            this.lblIgnoreDims.Location = new System.Drawing.Point(6, 48);
            this.lblIgnoreDims.Name = "lblIgnoreDims";
            this.lblIgnoreDims.Size = new System.Drawing.Size(152, 13);
            this.lblIgnoreDims.TabIndex = 2;
            this.lblIgnoreDims.Text = "Ignore dimensions under:";
            // 
            // tbxAutoDimInteriorIgnoreLimit
            // 
            this.tbxAutoDimInteriorIgnoreLimit.Location = new System.Drawing.Point(171, 45);
            this.tbxAutoDimInteriorIgnoreLimit.Name = "tbxAutoDimInteriorIgnoreLimit";
            this.tbxAutoDimInteriorIgnoreLimit.Size = new System.Drawing.Size(60, 20);
            this.tbxAutoDimInteriorIgnoreLimit.TabIndex = 3;
            // 
            // gbFoundationDiags
            // 
            this.gbFoundationDiags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFoundationDiags.Controls.Add(this.lblFoundationDiagonalBlockName);
            this.gbFoundationDiags.Controls.Add(this.tbxFoundationDiagonalBlockName);
            this.gbFoundationDiags.Location = new System.Drawing.Point(6, 354);
            this.gbFoundationDiags.Name = "gbFoundationDiags";
            this.gbFoundationDiags.Size = new System.Drawing.Size(580, 51);
            this.gbFoundationDiags.TabIndex = 2;
            this.gbFoundationDiags.TabStop = false;
            this.gbFoundationDiags.Text = "Foundation diagonals";
            // 
            // lblFoundationDiagonalBlockName
            // 
            this.lblFoundationDiagonalBlockName.AutoSize = true;
            this.lblFoundationDiagonalBlockName.Location = new System.Drawing.Point(6, 22);
            this.lblFoundationDiagonalBlockName.Name = "lblFoundationDiagonalBlockName";
            this.lblFoundationDiagonalBlockName.Size = new System.Drawing.Size(128, 13);
            this.lblFoundationDiagonalBlockName.TabIndex = 0;
            this.lblFoundationDiagonalBlockName.Text = "Diagonal block name:";
            // 
            // tbxFoundationDiagonalBlockName
            // 
            this.tbxFoundationDiagonalBlockName.Location = new System.Drawing.Point(171, 19);
            this.tbxFoundationDiagonalBlockName.Name = "tbxFoundationDiagonalBlockName";
            this.tbxFoundationDiagonalBlockName.Size = new System.Drawing.Size(250, 20);
            this.tbxFoundationDiagonalBlockName.TabIndex = 1;
            // 
            // tabPageBOM
            // 
            this.tabPageBOM.Controls.Add(this.tabctrlBOM);
            this.tabPageBOM.Location = new System.Drawing.Point(4, 22);
            this.tabPageBOM.Name = "tabPageBOM";
            this.tabPageBOM.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBOM.Size = new System.Drawing.Size(592, 442);
            this.tabPageBOM.TabIndex = 4;
            this.tabPageBOM.Text = "BOM";
            this.tabPageBOM.UseVisualStyleBackColor = true;
            // 
            // tabctrlBOM
            // 
            this.tabctrlBOM.Controls.Add(this.tpMaterials);
            this.tabctrlBOM.Controls.Add(this.tpCollect);
            this.tabctrlBOM.Controls.Add(this.tpConstructList);
            this.tabctrlBOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabctrlBOM.Location = new System.Drawing.Point(6, 6);
            this.tabctrlBOM.Name = "tabctrlBOM";
            this.tabctrlBOM.SelectedIndex = 0;
            this.tabctrlBOM.Size = new System.Drawing.Size(580, 410);
            this.tabctrlBOM.TabIndex = 0;
            // 
            // tpMaterials
            // 
            this.tpMaterials.Controls.Add(this.label1);
            this.tpMaterials.Controls.Add(this.lblActiveBusinessUnit);
            this.tpMaterials.Controls.Add(this.btnBusinessUnit);
            this.tpMaterials.Controls.Add(this.label6);
            this.tpMaterials.Controls.Add(this.tbxMainReportFormat);
            this.tpMaterials.Controls.Add(this.btnMainFile);
            this.tpMaterials.Controls.Add(this.plusminusGroupBox);
            this.tpMaterials.Controls.Add(this.gbxRounding);
            this.tpMaterials.Location = new System.Drawing.Point(4, 22);
            this.tpMaterials.Name = "tpMaterials";
            this.tpMaterials.Padding = new System.Windows.Forms.Padding(3);
            this.tpMaterials.Size = new System.Drawing.Size(572, 384);
            this.tpMaterials.TabIndex = 0;
            this.tpMaterials.Text = "Materials";
            this.tpMaterials.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Active business unit:";
            // 
            // lblActiveBusinessUnit
            // 
            this.lblActiveBusinessUnit.AutoSize = true;
            this.lblActiveBusinessUnit.Location = new System.Drawing.Point(171, 9);
            this.lblActiveBusinessUnit.Name = "lblActiveBusinessUnit";
            this.lblActiveBusinessUnit.Size = new System.Drawing.Size(53, 13);
            this.lblActiveBusinessUnit.TabIndex = 1;
            this.lblActiveBusinessUnit.Text = " Not Set";
            // 
            // btnBusinessUnit
            // 
            this.btnBusinessUnit.Location = new System.Drawing.Point(230, 5);
            this.btnBusinessUnit.Name = "btnBusinessUnit";
            this.btnBusinessUnit.Size = new System.Drawing.Size(75, 23);
            this.btnBusinessUnit.TabIndex = 2;
            this.btnBusinessUnit.Text = "Change...";
            this.btnBusinessUnit.UseVisualStyleBackColor = true;
            this.btnBusinessUnit.Click += new System.EventHandler(this.btnBusinessUnit_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(121, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Main report format:";
            // 
            // tbxMainReportFormat
            // 
            this.tbxMainReportFormat.Location = new System.Drawing.Point(171, 32);
            this.tbxMainReportFormat.Name = "tbxMainReportFormat";
            this.tbxMainReportFormat.Size = new System.Drawing.Size(300, 20);
            this.tbxMainReportFormat.TabIndex = 4;
            // 
            // btnMainFile
            // 
            this.btnMainFile.Location = new System.Drawing.Point(477, 31);
            this.btnMainFile.Name = "btnMainFile";
            this.btnMainFile.Size = new System.Drawing.Size(30, 23);
            this.btnMainFile.TabIndex = 5;
            this.btnMainFile.Text = "...";
            this.btnMainFile.UseVisualStyleBackColor = true;
            this.btnMainFile.Click += new System.EventHandler(this.btnMainFile_Click);
            // 
            // plusminusGroupBox
            // 
            this.plusminusGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plusminusGroupBox.Controls.Add(this.label47);
            this.plusminusGroupBox.Controls.Add(this.tbxPlusMinusReportFormat);
            this.plusminusGroupBox.Controls.Add(this.btnPlusMinusReportFormat);
            this.plusminusGroupBox.Controls.Add(this.cbxBreakOutOptionCodes);
            this.plusminusGroupBox.Location = new System.Drawing.Point(6, 58);
            this.plusminusGroupBox.Name = "plusminusGroupBox";
            this.plusminusGroupBox.Size = new System.Drawing.Size(560, 77);
            this.plusminusGroupBox.TabIndex = 6;
            this.plusminusGroupBox.TabStop = false;
            this.plusminusGroupBox.Text = "Plus / minus report";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(6, 22);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(90, 13);
            this.label47.TabIndex = 0;
            this.label47.Text = "Report format:";
            // 
            // tbxPlusMinusReportFormat
            // 
            this.tbxPlusMinusReportFormat.Location = new System.Drawing.Point(171, 19);
            this.tbxPlusMinusReportFormat.Name = "tbxPlusMinusReportFormat";
            this.tbxPlusMinusReportFormat.Size = new System.Drawing.Size(300, 20);
            this.tbxPlusMinusReportFormat.TabIndex = 1;
            // 
            // btnPlusMinusReportFormat
            // 
            this.btnPlusMinusReportFormat.Location = new System.Drawing.Point(477, 18);
            this.btnPlusMinusReportFormat.Name = "btnPlusMinusReportFormat";
            this.btnPlusMinusReportFormat.Size = new System.Drawing.Size(30, 23);
            this.btnPlusMinusReportFormat.TabIndex = 2;
            this.btnPlusMinusReportFormat.Text = "...";
            this.btnPlusMinusReportFormat.UseVisualStyleBackColor = true;
            this.btnPlusMinusReportFormat.Click += new System.EventHandler(this.btnPlusMinusReportFormat_Click);
            // 
            // cbxBreakOutOptionCodes
            // 
            this.cbxBreakOutOptionCodes.AutoSize = true;
            this.cbxBreakOutOptionCodes.Location = new System.Drawing.Point(6, 47);
            this.cbxBreakOutOptionCodes.Name = "cbxBreakOutOptionCodes";
            this.cbxBreakOutOptionCodes.Size = new System.Drawing.Size(160, 17);
            this.cbxBreakOutOptionCodes.TabIndex = 3;
            this.cbxBreakOutOptionCodes.Text = "Break out option codes";
            this.cbxBreakOutOptionCodes.UseVisualStyleBackColor = true;
            // 
            // gbxRounding
            // 
            this.gbxRounding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxRounding.Controls.Add(this.lblDecimalPlaces);
            this.gbxRounding.Controls.Add(this.cbxDecimalPlaces);
            this.gbxRounding.Location = new System.Drawing.Point(6, 141);
            this.gbxRounding.Name = "gbxRounding";
            this.gbxRounding.Size = new System.Drawing.Size(560, 51);
            this.gbxRounding.TabIndex = 7;
            this.gbxRounding.TabStop = false;
            this.gbxRounding.Text = "Rounding";
            // 
            // lblDecimalPlaces
            // 
            this.lblDecimalPlaces.AutoSize = true;
            this.lblDecimalPlaces.Location = new System.Drawing.Point(6, 22);
            this.lblDecimalPlaces.Name = "lblDecimalPlaces";
            this.lblDecimalPlaces.Size = new System.Drawing.Size(97, 13);
            this.lblDecimalPlaces.TabIndex = 0;
            this.lblDecimalPlaces.Text = "Decimal places:";
            // 
            // cbxDecimalPlaces
            // 
            this.cbxDecimalPlaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDecimalPlaces.FormattingEnabled = true;
            this.cbxDecimalPlaces.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.cbxDecimalPlaces.Location = new System.Drawing.Point(171, 19);
            this.cbxDecimalPlaces.Name = "cbxDecimalPlaces";
            this.cbxDecimalPlaces.Size = new System.Drawing.Size(60, 21);
            this.cbxDecimalPlaces.TabIndex = 1;
            // 
            // tpCollect
            // 
            this.tpCollect.Controls.Add(this.groupBox16);
            this.tpCollect.Controls.Add(this.lblADACodeModifications);
            this.tpCollect.Controls.Add(this.ucAutoDeskCodeModifications1);
            this.tpCollect.Location = new System.Drawing.Point(4, 22);
            this.tpCollect.Name = "tpCollect";
            this.tpCollect.Padding = new System.Windows.Forms.Padding(3);
            this.tpCollect.Size = new System.Drawing.Size(572, 384);
            this.tpCollect.TabIndex = 1;
            this.tpCollect.Text = "Collect";
            this.tpCollect.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox16.Controls.Add(this.label46);
            this.groupBox16.Controls.Add(this.cbCollectOptions);
            this.groupBox16.Controls.Add(this.cbxCollectDirectFromDB);
            this.groupBox16.Location = new System.Drawing.Point(6, 6);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(560, 77);
            this.groupBox16.TabIndex = 0;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Collect";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(6, 22);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(103, 13);
            this.label46.TabIndex = 0;
            this.label46.Text = "Collect options:";
            // 
            // cbCollectOptions
            // 
            this.cbCollectOptions.FormattingEnabled = true;
            this.cbCollectOptions.Location = new System.Drawing.Point(171, 19);
            this.cbCollectOptions.Name = "cbCollectOptions";
            this.cbCollectOptions.Size = new System.Drawing.Size(250, 21);
            this.cbCollectOptions.TabIndex = 1;
            // 
            // cbxCollectDirectFromDB
            // 
            this.cbxCollectDirectFromDB.AutoSize = true;
            this.cbxCollectDirectFromDB.Location = new System.Drawing.Point(6, 47);
            this.cbxCollectDirectFromDB.Name = "cbxCollectDirectFromDB";
            this.cbxCollectDirectFromDB.Size = new System.Drawing.Size(234, 17);
            this.cbxCollectDirectFromDB.TabIndex = 2;
            this.cbxCollectDirectFromDB.Text = "Collect directly from the database";
            this.cbxCollectDirectFromDB.UseVisualStyleBackColor = true;
            // 
            // lblADACodeModifications
            // 
            this.lblADACodeModifications.AutoSize = true;
            this.lblADACodeModifications.Location = new System.Drawing.Point(6, 92);
            this.lblADACodeModifications.Name = "lblADACodeModifications";
            this.lblADACodeModifications.Size = new System.Drawing.Size(177, 13);
            this.lblADACodeModifications.TabIndex = 1;
            this.lblADACodeModifications.Text = "AutoDesk code modifications:";
            // 
            // ucAutoDeskCodeModifications1
            // 
            this.ucAutoDeskCodeModifications1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAutoDeskCodeModifications1.Location = new System.Drawing.Point(6, 115);
            this.ucAutoDeskCodeModifications1.Name = "ucAutoDeskCodeModifications1";
            this.ucAutoDeskCodeModifications1.Size = new System.Drawing.Size(560, 220);
            this.ucAutoDeskCodeModifications1.TabIndex = 2;
            // 
            // tpConstructList
            // 
            this.tpConstructList.Controls.Add(this.splitContainer1);
            this.tpConstructList.Location = new System.Drawing.Point(4, 22);
            this.tpConstructList.Name = "tpConstructList";
            this.tpConstructList.Padding = new System.Windows.Forms.Padding(3);
            this.tpConstructList.Size = new System.Drawing.Size(572, 384);
            this.tpConstructList.TabIndex = 2;
            this.tpConstructList.Text = "Construct Lists";
            this.tpConstructList.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlConstructList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlMirrorConstructList);
            this.splitContainer1.Size = new System.Drawing.Size(566, 378);
            this.splitContainer1.SplitterDistance = 283;
            this.splitContainer1.TabIndex = 0;
            // 
            // pnlConstructList
            // 
            this.pnlConstructList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConstructList.Location = new System.Drawing.Point(0, 0);
            this.pnlConstructList.Name = "pnlConstructList";
            this.pnlConstructList.Size = new System.Drawing.Size(283, 378);
            this.pnlConstructList.TabIndex = 0;
            if (this.ucConstructList != null)
            {
                this.ucConstructList.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlConstructList.Controls.Add(this.ucConstructList);
            }
            // 
            // pnlMirrorConstructList
            // 
            this.pnlMirrorConstructList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMirrorConstructList.Location = new System.Drawing.Point(0, 0);
            this.pnlMirrorConstructList.Name = "pnlMirrorConstructList";
            this.pnlMirrorConstructList.Size = new System.Drawing.Size(283, 378);
            this.pnlMirrorConstructList.TabIndex = 0;
            if (this.ucConstructMirrorList != null)
            {
                this.ucConstructMirrorList.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlMirrorConstructList.Controls.Add(this.ucConstructMirrorList);
            }
            // 
            // tabOPS
            // 
            this.tabOPS.Controls.Add(this.gbOpsClusters);
            this.tabOPS.Controls.Add(this.gbDefaultOrderCluster);
            this.tabOPS.Controls.Add(this.groupBox1);
            this.tabOPS.Location = new System.Drawing.Point(4, 22);
            this.tabOPS.Name = "tabOPS";
            this.tabOPS.Padding = new System.Windows.Forms.Padding(3);
            this.tabOPS.Size = new System.Drawing.Size(592, 442);
            this.tabOPS.TabIndex = 5;
            this.tabOPS.Text = "OPS";
            this.tabOPS.UseVisualStyleBackColor = true;
            // 
            // gbOpsClusters
            // 
            this.gbOpsClusters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOpsClusters.Location = new System.Drawing.Point(6, 6);
            this.gbOpsClusters.Name = "gbOpsClusters";
            this.gbOpsClusters.Size = new System.Drawing.Size(580, 150);
            this.gbOpsClusters.TabIndex = 0;
            this.gbOpsClusters.TabStop = false;
            this.gbOpsClusters.Text = "OPS clusters";
            if (this.ucOpsClusters1 != null)
            {
                this.ucOpsClusters1.Location = new System.Drawing.Point(6, 19);
                this.gbOpsClusters.Controls.Add(this.ucOpsClusters1);
            }
            // 
            // gbDefaultOrderCluster
            // 
            this.gbDefaultOrderCluster.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDefaultOrderCluster.Controls.Add(this.cbxDefaultOrderCluster);
            this.gbDefaultOrderCluster.Location = new System.Drawing.Point(6, 162);
            this.gbDefaultOrderCluster.Name = "gbDefaultOrderCluster";
            this.gbDefaultOrderCluster.Size = new System.Drawing.Size(580, 51);
            this.gbDefaultOrderCluster.TabIndex = 1;
            this.gbDefaultOrderCluster.TabStop = false;
            this.gbDefaultOrderCluster.Text = "Default order cluster";
            // 
            // cbxDefaultOrderCluster
            // 
            this.cbxDefaultOrderCluster.FormattingEnabled = true;
            this.cbxDefaultOrderCluster.Location = new System.Drawing.Point(6, 19);
            this.cbxDefaultOrderCluster.Name = "cbxDefaultOrderCluster";
            this.cbxDefaultOrderCluster.Size = new System.Drawing.Size(200, 21);
            this.cbxDefaultOrderCluster.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblOpscheck);
            this.groupBox1.Controls.Add(this.tbxWebTrafficCopServiceInterval);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.cbxOPSWriteZipFiles);
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Location = new System.Drawing.Point(6, 219);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 77);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Web traffic cop";
            // 
            // lblOpscheck
            // 
            this.lblOpscheck.AutoSize = true;
            this.lblOpscheck.Location = new System.Drawing.Point(6, 22);
            this.lblOpscheck.Name = "lblOpscheck";
            this.lblOpscheck.Size = new System.Drawing.Size(109, 13);
            this.lblOpscheck.TabIndex = 0;
            this.lblOpscheck.Text = "Service interval:";
            // 
            // tbxWebTrafficCopServiceInterval
            // 
            this.tbxWebTrafficCopServiceInterval.Location = new System.Drawing.Point(171, 19);
            this.tbxWebTrafficCopServiceInterval.Name = "tbxWebTrafficCopServiceInterval";
            this.tbxWebTrafficCopServiceInterval.Size = new System.Drawing.Size(60, 20);
            this.tbxWebTrafficCopServiceInterval.TabIndex = 1;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(237, 22);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(47, 13);
            this.label44.TabIndex = 2;
            this.label44.Text = "seconds";
            // 
            // cbxOPSWriteZipFiles
            // 
            this.cbxOPSWriteZipFiles.AutoSize = true;
            this.cbxOPSWriteZipFiles.Location = new System.Drawing.Point(6, 47);
            this.cbxOPSWriteZipFiles.Name = "cbxOPSWriteZipFiles";
            this.cbxOPSWriteZipFiles.Size = new System.Drawing.Size(117, 17);
            this.cbxOPSWriteZipFiles.TabIndex = 3;
            this.cbxOPSWriteZipFiles.Text = "Write zip files";
            this.cbxOPSWriteZipFiles.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(129, 48);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(115, 13);
            this.label45.TabIndex = 4;
            this.label45.Text = "(OPS output files)";
            // 
            // tabTools
            // 
            this.tabTools.Controls.Add(this.gbxJoinWalls);
            this.tabTools.Controls.Add(this.grpDeepBindSheets);
            this.tabTools.Controls.Add(this.gbxMessagging);
            this.tabTools.Controls.Add(this.lblEnableTooltips);
            this.tabTools.Controls.Add(this.cbxEnableTooltips);
            this.tabTools.Location = new System.Drawing.Point(4, 22);
            this.tabTools.Name = "tabTools";
            this.tabTools.Padding = new System.Windows.Forms.Padding(3);
            this.tabTools.Size = new System.Drawing.Size(592, 442);
            this.tabTools.TabIndex = 6;
            this.tabTools.Text = "Tools";
            this.tabTools.UseVisualStyleBackColor = true;
            // 
            // gbxJoinWalls
            // 
            this.gbxJoinWalls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxJoinWalls.Controls.Add(this.label38);
            this.gbxJoinWalls.Controls.Add(this.tbxJoinWallsBlock);
            this.gbxJoinWalls.Controls.Add(this.label39);
            this.gbxJoinWalls.Controls.Add(this.tbxJoinWallsTol);
            this.gbxJoinWalls.Location = new System.Drawing.Point(6, 6);
            this.gbxJoinWalls.Name = "gbxJoinWalls";
            this.gbxJoinWalls.Size = new System.Drawing.Size(580, 77);
            this.gbxJoinWalls.TabIndex = 0;
            this.gbxJoinWalls.TabStop = false;
            this.gbxJoinWalls.Text = "Join walls";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 22);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(72, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Block name:";
            // 
            // tbxJoinWallsBlock
            // 
            this.tbxJoinWallsBlock.Location = new System.Drawing.Point(171, 19);
            this.tbxJoinWallsBlock.Name = "tbxJoinWallsBlock";
            this.tbxJoinWallsBlock.Size = new System.Drawing.Size(250, 20);
            this.tbxJoinWallsBlock.TabIndex = 1;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 48);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(66, 13);
            this.label39.TabIndex = 2;
            this.label39.Text = "Tolerance:";
            // 
            // tbxJoinWallsTol
            // 
            this.tbxJoinWallsTol.Location = new System.Drawing.Point(171, 45);
            this.tbxJoinWallsTol.Name = "tbxJoinWallsTol";
            this.tbxJoinWallsTol.Size = new System.Drawing.Size(60, 20);
            this.tbxJoinWallsTol.TabIndex = 3;
            // 
            // grpDeepBindSheets
            // 
            this.grpDeepBindSheets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDeepBindSheets.Controls.Add(this.lblLayers);
            this.grpDeepBindSheets.Location = new System.Drawing.Point(6, 89);
            this.grpDeepBindSheets.Name = "grpDeepBindSheets";
            this.grpDeepBindSheets.Size = new System.Drawing.Size(580, 100);
            this.grpDeepBindSheets.TabIndex = 1;
            this.grpDeepBindSheets.TabStop = false;
            this.grpDeepBindSheets.Text = "Deep bind sheets";
            if (this.ucDeepBindSheetSettings1 != null)
            {
                this.ucDeepBindSheetSettings1.Location = new System.Drawing.Point(6, 45);
                this.grpDeepBindSheets.Controls.Add(this.ucDeepBindSheetSettings1);
            }
            // 
            // lblLayers
            // 
            this.lblLayers.AutoSize = true;
            this.lblLayers.Location = new System.Drawing.Point(6, 22);
            this.lblLayers.Name = "lblLayers";
            this.lblLayers.Size = new System.Drawing.Size(152, 13);
            this.lblLayers.TabIndex = 0;
            this.lblLayers.Text = "Default deep bind level:";
            // 
            // gbxMessagging
            // 
            this.gbxMessagging.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxMessagging.Controls.Add(this.lblMessagging);
            this.gbxMessagging.Controls.Add(this.luMessaging);
            this.gbxMessagging.Location = new System.Drawing.Point(6, 195);
            this.gbxMessagging.Name = "gbxMessagging";
            this.gbxMessagging.Size = new System.Drawing.Size(580, 51);
            this.gbxMessagging.TabIndex = 2;
            this.gbxMessagging.TabStop = false;
            this.gbxMessagging.Text = "Messaging";
            // 
            // lblMessagging
            // 
            this.lblMessagging.AutoSize = true;
            this.lblMessagging.Location = new System.Drawing.Point(6, 22);
            this.lblMessagging.Name = "lblMessagging";
            this.lblMessagging.Size = new System.Drawing.Size(90, 13);
            this.lblMessagging.TabIndex = 0;
            this.lblMessagging.Text = "Message level:";
            // 
            // luMessaging
            // 
            this.luMessaging.Location = new System.Drawing.Point(171, 19);
            this.luMessaging.Name = "luMessaging";
            this.luMessaging.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luMessaging.Properties.NullText = "";
            this.luMessaging.Size = new System.Drawing.Size(200, 20);
            this.luMessaging.TabIndex = 1;
            // 
            // lblEnableTooltips
            // 
            this.lblEnableTooltips.AutoSize = true;
            this.lblEnableTooltips.Location = new System.Drawing.Point(6, 255);
            this.lblEnableTooltips.Name = "lblEnableTooltips";
            this.lblEnableTooltips.Size = new System.Drawing.Size(66, 13);
            this.lblEnableTooltips.TabIndex = 3;
            this.lblEnableTooltips.Text = "Tool tips:";
            // 
            // cbxEnableTooltips
            // 
            this.cbxEnableTooltips.AutoSize = true;
            this.cbxEnableTooltips.Location = new System.Drawing.Point(171, 254);
            this.cbxEnableTooltips.Name = "cbxEnableTooltips";
            this.cbxEnableTooltips.Size = new System.Drawing.Size(123, 17);
            this.cbxEnableTooltips.TabIndex = 4;
            this.cbxEnableTooltips.Text = "Enable tool tips";
            this.cbxEnableTooltips.UseVisualStyleBackColor = true;
            // 
            // tabCompany
            // 
            this.tabCompany.Controls.Add(this.groupBox9);
            this.tabCompany.Controls.Add(this.groupBox11);
            this.tabCompany.Location = new System.Drawing.Point(4, 22);
            this.tabCompany.Name = "tabCompany";
            this.tabCompany.Padding = new System.Windows.Forms.Padding(3);
            this.tabCompany.Size = new System.Drawing.Size(592, 442);
            this.tabCompany.TabIndex = 7;
            this.tabCompany.Text = "Files";
            this.tabCompany.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox9.Controls.Add(this.label42);
            this.groupBox9.Controls.Add(this.tbxMissingBlockFile);
            this.groupBox9.Controls.Add(this.btnMissingBlockDwg);
            this.groupBox9.Controls.Add(this.btnBlockFile);
            this.groupBox9.Location = new System.Drawing.Point(6, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(580, 77);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Missing blocks";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(6, 22);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(121, 13);
            this.label42.TabIndex = 0;
            this.label42.Text = "Missing block file:";
            // 
            // tbxMissingBlockFile
            // 
            this.tbxMissingBlockFile.Location = new System.Drawing.Point(171, 19);
            this.tbxMissingBlockFile.Name = "tbxMissingBlockFile";
            this.tbxMissingBlockFile.Size = new System.Drawing.Size(300, 20);
            this.tbxMissingBlockFile.TabIndex = 1;
            // 
            // btnMissingBlockDwg
            // 
            this.btnMissingBlockDwg.Location = new System.Drawing.Point(477, 18);
            this.btnMissingBlockDwg.Name = "btnMissingBlockDwg";
            this.btnMissingBlockDwg.Size = new System.Drawing.Size(30, 23);
            this.btnMissingBlockDwg.TabIndex = 2;
            this.btnMissingBlockDwg.Text = "...";
            this.btnMissingBlockDwg.UseVisualStyleBackColor = true;
            this.btnMissingBlockDwg.Click += new System.EventHandler(this.btnMissingBlockDwg_Click);
            // 
            // btnBlockFile
            // 
            this.btnBlockFile.Location = new System.Drawing.Point(6, 44);
            this.btnBlockFile.Name = "btnBlockFile";
            this.btnBlockFile.Size = new System.Drawing.Size(75, 23);
            this.btnBlockFile.TabIndex = 3;
            this.btnBlockFile.Text = "Block File";
            this.btnBlockFile.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox11.Controls.Add(this.label32);
            this.groupBox11.Controls.Add(this.tbxFramingBlockFile);
            this.groupBox11.Controls.Add(this.btnFramingBlockFile);
            this.groupBox11.Location = new System.Drawing.Point(6, 89);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(580, 51);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Framing blocks";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 22);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(121, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Framing block file:";
            // 
            // tbxFramingBlockFile
            // 
            this.tbxFramingBlockFile.Location = new System.Drawing.Point(171, 19);
            this.tbxFramingBlockFile.Name = "tbxFramingBlockFile";
            this.tbxFramingBlockFile.Size = new System.Drawing.Size(300, 20);
            this.tbxFramingBlockFile.TabIndex = 1;
            // 
            // btnFramingBlockFile
            // 
            this.btnFramingBlockFile.Location = new System.Drawing.Point(477, 18);
            this.btnFramingBlockFile.Name = "btnFramingBlockFile";
            this.btnFramingBlockFile.Size = new System.Drawing.Size(30, 23);
            this.btnFramingBlockFile.TabIndex = 2;
            this.btnFramingBlockFile.Text = "...";
            this.btnFramingBlockFile.UseVisualStyleBackColor = true;
            this.btnFramingBlockFile.Click += new System.EventHandler(this.btnFramingBlockDwg_Click);
            // 
            // tabMasterSets
            // 
            this.tabMasterSets.Controls.Add(this.groupBox13);
            this.tabMasterSets.Location = new System.Drawing.Point(4, 22);
            this.tabMasterSets.Name = "tabMasterSets";
            this.tabMasterSets.Padding = new System.Windows.Forms.Padding(3);
            this.tabMasterSets.Size = new System.Drawing.Size(592, 442);
            this.tabMasterSets.TabIndex = 8;
            this.tabMasterSets.Text = "Master Sets";
            this.tabMasterSets.UseVisualStyleBackColor = true;
            if (this.ucOptionSetSources1 != null)
            {
                this.ucOptionSetSources1.Location = new System.Drawing.Point(6, 63);
                this.tabMasterSets.Controls.Add(this.ucOptionSetSources1);
            }
            // 
            // groupBox13
            // 
            this.groupBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox13.Controls.Add(this.cbxMastersetUpdateSheetTime);
            this.groupBox13.Location = new System.Drawing.Point(6, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(580, 51);
            this.groupBox13.TabIndex = 0;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Master sets";
            // 
            // cbxMastersetUpdateSheetTime
            // 
            this.cbxMastersetUpdateSheetTime.AutoSize = true;
            this.cbxMastersetUpdateSheetTime.Location = new System.Drawing.Point(6, 21);
            this.cbxMastersetUpdateSheetTime.Name = "cbxMastersetUpdateSheetTime";
            this.cbxMastersetUpdateSheetTime.Size = new System.Drawing.Size(272, 17);
            this.cbxMastersetUpdateSheetTime.TabIndex = 0;
            this.cbxMastersetUpdateSheetTime.Text = "Update the master set when a sheet opens";
            this.cbxMastersetUpdateSheetTime.UseVisualStyleBackColor = true;
            // 
            // tabSolve
            // 
            this.tabSolve.Controls.Add(this.groupBox10);
            this.tabSolve.Location = new System.Drawing.Point(4, 22);
            this.tabSolve.Name = "tabSolve";
            this.tabSolve.Padding = new System.Windows.Forms.Padding(3);
            this.tabSolve.Size = new System.Drawing.Size(592, 442);
            this.tabSolve.TabIndex = 9;
            this.tabSolve.Text = "Solve";
            this.tabSolve.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox10.Controls.Add(this.label40);
            this.groupBox10.Controls.Add(this.cbxMasterSetTaskList);
            this.groupBox10.Controls.Add(this.label3);
            this.groupBox10.Controls.Add(this.cbxModelTaskList);
            this.groupBox10.Controls.Add(this.label2);
            this.groupBox10.Controls.Add(this.cbxConstructTaskList);
            this.groupBox10.Location = new System.Drawing.Point(6, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(580, 103);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Task lists";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 22);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(134, 13);
            this.label40.TabIndex = 0;
            this.label40.Text = "Master set task list:";
            // 
            // cbxMasterSetTaskList
            // 
            this.cbxMasterSetTaskList.FormattingEnabled = true;
            this.cbxMasterSetTaskList.Location = new System.Drawing.Point(171, 19);
            this.cbxMasterSetTaskList.Name = "cbxMasterSetTaskList";
            this.cbxMasterSetTaskList.Size = new System.Drawing.Size(200, 21);
            this.cbxMasterSetTaskList.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Model task list:";
            // 
            // cbxModelTaskList
            // 
            this.cbxModelTaskList.FormattingEnabled = true;
            this.cbxModelTaskList.Location = new System.Drawing.Point(171, 45);
            this.cbxModelTaskList.Name = "cbxModelTaskList";
            this.cbxModelTaskList.Size = new System.Drawing.Size(200, 21);
            this.cbxModelTaskList.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Construct task list:";
            // 
            // cbxConstructTaskList
            // 
            this.cbxConstructTaskList.FormattingEnabled = true;
            this.cbxConstructTaskList.Location = new System.Drawing.Point(171, 71);
            this.cbxConstructTaskList.Name = "cbxConstructTaskList";
            this.cbxConstructTaskList.Size = new System.Drawing.Size(200, 21);
            this.cbxConstructTaskList.TabIndex = 5;
            // 
            // tabSolveProcess
            // 
            this.tabSolveProcess.Controls.Add(this.groupBox12);
            this.tabSolveProcess.Location = new System.Drawing.Point(4, 22);
            this.tabSolveProcess.Name = "tabSolveProcess";
            this.tabSolveProcess.Padding = new System.Windows.Forms.Padding(3);
            this.tabSolveProcess.Size = new System.Drawing.Size(592, 442);
            this.tabSolveProcess.TabIndex = 10;
            this.tabSolveProcess.Text = "Solve Process";
            this.tabSolveProcess.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox12.Controls.Add(this.cbxCloneRoofStyles);
            this.groupBox12.Controls.Add(this.label43);
            this.groupBox12.Controls.Add(this.tbxCloneRoofStyleFormat);
            this.groupBox12.Location = new System.Drawing.Point(6, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(580, 77);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Roof styles";
            // 
            // cbxCloneRoofStyles
            // 
            this.cbxCloneRoofStyles.AutoSize = true;
            this.cbxCloneRoofStyles.Location = new System.Drawing.Point(6, 21);
            this.cbxCloneRoofStyles.Name = "cbxCloneRoofStyles";
            this.cbxCloneRoofStyles.Size = new System.Drawing.Size(129, 17);
            this.cbxCloneRoofStyles.TabIndex = 0;
            this.cbxCloneRoofStyles.Text = "Clone roof styles";
            this.cbxCloneRoofStyles.UseVisualStyleBackColor = true;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 48);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(121, 13);
            this.label43.TabIndex = 1;
            this.label43.Text = "Clone style format:";
            // 
            // tbxCloneRoofStyleFormat
            // 
            this.tbxCloneRoofStyleFormat.Location = new System.Drawing.Point(171, 45);
            this.tbxCloneRoofStyleFormat.Name = "tbxCloneRoofStyleFormat";
            this.tbxCloneRoofStyleFormat.Size = new System.Drawing.Size(250, 20);
            this.tbxCloneRoofStyleFormat.TabIndex = 2;
            // 
            // tpConfigImages
            // 
            this.tpConfigImages.Controls.Add(this.grpConfigImages);
            this.tpConfigImages.Location = new System.Drawing.Point(4, 22);
            this.tpConfigImages.Name = "tpConfigImages";
            this.tpConfigImages.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfigImages.Size = new System.Drawing.Size(592, 442);
            this.tpConfigImages.TabIndex = 11;
            this.tpConfigImages.Text = "Config Images";
            this.tpConfigImages.UseVisualStyleBackColor = true;
            // 
            // grpConfigImages
            // 
            this.grpConfigImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpConfigImages.Controls.Add(this.tbxConfigImages);
            this.grpConfigImages.Location = new System.Drawing.Point(6, 6);
            this.grpConfigImages.Name = "grpConfigImages";
            this.grpConfigImages.Size = new System.Drawing.Size(580, 51);
            this.grpConfigImages.TabIndex = 0;
            this.grpConfigImages.TabStop = false;
            this.grpConfigImages.Text = "Config images folder";
            // 
            // tbxConfigImages
            // 
            this.tbxConfigImages.Location = new System.Drawing.Point(6, 19);
            this.tbxConfigImages.Name = "tbxConfigImages";
            this.tbxConfigImages.Size = new System.Drawing.Size(500, 20);
            this.tbxConfigImages.TabIndex = 0;
            // 
            // tabExternalOptions
            // 
            this.tabExternalOptions.Controls.Add(this.grpExtOptAuto);
            this.tabExternalOptions.Location = new System.Drawing.Point(4, 22);
            this.tabExternalOptions.Name = "tabExternalOptions";
            this.tabExternalOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabExternalOptions.Size = new System.Drawing.Size(592, 442);
            this.tabExternalOptions.TabIndex = 12;
            this.tabExternalOptions.Text = "External Options";
            this.tabExternalOptions.UseVisualStyleBackColor = true;
            // 
            // grpExtOptAuto
            // 
            this.grpExtOptAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpExtOptAuto.Controls.Add(this.grpExtOptAutoLocation);
            this.grpExtOptAuto.Controls.Add(this.grptxtExtOptAutoBlocks);
            this.grpExtOptAuto.Location = new System.Drawing.Point(6, 6);
            this.grpExtOptAuto.Name = "grpExtOptAuto";
            this.grpExtOptAuto.Size = new System.Drawing.Size(580, 165);
            this.grpExtOptAuto.TabIndex = 0;
            this.grpExtOptAuto.TabStop = false;
            this.grpExtOptAuto.Text = "Automatic option import";
            // 
            // grpExtOptAutoLocation
            // 
            this.grpExtOptAutoLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpExtOptAutoLocation.Controls.Add(this.label7);
            this.grpExtOptAutoLocation.Controls.Add(this.txtExtOptAutoFolder);
            this.grpExtOptAutoLocation.Location = new System.Drawing.Point(6, 19);
            this.grpExtOptAutoLocation.Name = "grpExtOptAutoLocation";
            this.grpExtOptAutoLocation.Size = new System.Drawing.Size(568, 51);
            this.grpExtOptAutoLocation.TabIndex = 0;
            this.grpExtOptAutoLocation.TabStop = false;
            this.grpExtOptAutoLocation.Text = "Location";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Save path:";
            // 
            // txtExtOptAutoFolder
            // 
            this.txtExtOptAutoFolder.Location = new System.Drawing.Point(171, 19);
            this.txtExtOptAutoFolder.Name = "txtExtOptAutoFolder";
            this.txtExtOptAutoFolder.Size = new System.Drawing.Size(300, 20);
            this.txtExtOptAutoFolder.TabIndex = 1;
            // 
            // grptxtExtOptAutoBlocks
            // 
            this.grptxtExtOptAutoBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grptxtExtOptAutoBlocks.Controls.Add(this.label8);
            this.grptxtExtOptAutoBlocks.Controls.Add(this.txtExtOptAutoBasePoint);
            this.grptxtExtOptAutoBlocks.Controls.Add(this.label9);
            this.grptxtExtOptAutoBlocks.Controls.Add(this.txtExtOptAutoOptionPoint);
            this.grptxtExtOptAutoBlocks.Location = new System.Drawing.Point(6, 76);
            this.grptxtExtOptAutoBlocks.Name = "grptxtExtOptAutoBlocks";
            this.grptxtExtOptAutoBlocks.Size = new System.Drawing.Size(568, 77);
            this.grptxtExtOptAutoBlocks.TabIndex = 1;
            this.grptxtExtOptAutoBlocks.TabStop = false;
            this.grptxtExtOptAutoBlocks.Text = "Blocks";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Base point layer:";
            // 
            // txtExtOptAutoBasePoint
            // 
            this.txtExtOptAutoBasePoint.Location = new System.Drawing.Point(171, 19);
            this.txtExtOptAutoBasePoint.Name = "txtExtOptAutoBasePoint";
            this.txtExtOptAutoBasePoint.Size = new System.Drawing.Size(250, 20);
            this.txtExtOptAutoBasePoint.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Option block:";
            // 
            // txtExtOptAutoOptionPoint
            // 
            this.txtExtOptAutoOptionPoint.Location = new System.Drawing.Point(171, 45);
            this.txtExtOptAutoOptionPoint.Name = "txtExtOptAutoOptionPoint";
            this.txtExtOptAutoOptionPoint.Size = new System.Drawing.Size(250, 20);
            this.txtExtOptAutoOptionPoint.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(294, 486);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(375, 486);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(456, 486);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Location = new System.Drawing.Point(537, 486);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(624, 521);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabctrlSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.grptxtExtOptAutoBlocks.ResumeLayout(false);
            this.grptxtExtOptAutoBlocks.PerformLayout();
            this.grpExtOptAutoLocation.ResumeLayout(false);
            this.grpExtOptAutoLocation.PerformLayout();
            this.grpExtOptAuto.ResumeLayout(false);
            this.grpExtOptAuto.PerformLayout();
            this.tabExternalOptions.ResumeLayout(false);
            this.tabExternalOptions.PerformLayout();
            this.grpConfigImages.ResumeLayout(false);
            this.grpConfigImages.PerformLayout();
            this.tpConfigImages.ResumeLayout(false);
            this.tpConfigImages.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tabSolveProcess.ResumeLayout(false);
            this.tabSolveProcess.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tabSolve.ResumeLayout(false);
            this.tabSolve.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.tabMasterSets.ResumeLayout(false);
            this.tabMasterSets.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabCompany.ResumeLayout(false);
            this.tabCompany.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luMessaging)).EndInit();
            this.gbxMessagging.ResumeLayout(false);
            this.gbxMessagging.PerformLayout();
            this.grpDeepBindSheets.ResumeLayout(false);
            this.grpDeepBindSheets.PerformLayout();
            this.gbxJoinWalls.ResumeLayout(false);
            this.gbxJoinWalls.PerformLayout();
            this.tabTools.ResumeLayout(false);
            this.tabTools.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbDefaultOrderCluster.ResumeLayout(false);
            this.gbDefaultOrderCluster.PerformLayout();
            this.gbOpsClusters.ResumeLayout(false);
            this.gbOpsClusters.PerformLayout();
            this.tabOPS.ResumeLayout(false);
            this.tabOPS.PerformLayout();
            this.pnlMirrorConstructList.ResumeLayout(false);
            this.pnlConstructList.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tpConstructList.ResumeLayout(false);
            this.tpConstructList.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tpCollect.ResumeLayout(false);
            this.tpCollect.PerformLayout();
            this.gbxRounding.ResumeLayout(false);
            this.gbxRounding.PerformLayout();
            this.plusminusGroupBox.ResumeLayout(false);
            this.plusminusGroupBox.PerformLayout();
            this.tpMaterials.ResumeLayout(false);
            this.tpMaterials.PerformLayout();
            this.tabctrlBOM.ResumeLayout(false);
            this.tabPageBOM.ResumeLayout(false);
            this.tabPageBOM.PerformLayout();
            this.gbFoundationDiags.ResumeLayout(false);
            this.gbFoundationDiags.PerformLayout();
            this.gbInteriorAutoDims.ResumeLayout(false);
            this.gbInteriorAutoDims.PerformLayout();
            this.gbExteriorAutoDims.ResumeLayout(false);
            this.gbExteriorAutoDims.PerformLayout();
            this.tabDims.ResumeLayout(false);
            this.tabDims.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luMirrorCode)).EndInit();
            this.gbMirrorOptionCodes.ResumeLayout(false);
            this.gbMirrorOptionCodes.PerformLayout();
            this.tabPageMirror.ResumeLayout(false);
            this.tabPageMirror.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPageExternal.ResumeLayout(false);
            this.tabPageExternal.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPageGhost.ResumeLayout(false);
            this.tabPageGhost.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageInfo.PerformLayout();
            this.gbAutoLabelSettings.ResumeLayout(false);
            this.gbAutoLabelSettings.PerformLayout();
            this.tabPageBox.ResumeLayout(false);
            this.tabPageBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabOptions.ResumeLayout(false);
            this.tabOptions.PerformLayout();
            this.tabLicense.ResumeLayout(false);
            this.tabLicense.PerformLayout();
            this.gbxCollectExcelFile.ResumeLayout(false);
            this.gbxCollectExcelFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luActiveModelId)).EndInit();
            this.tpProjectSettings.ResumeLayout(false);
            this.tpProjectSettings.PerformLayout();
            this.tabctrlSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
