using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CynoVia.Forms {
    public class frmSettingDatabaseConnection : System.Windows.Forms.Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.dropdownServiceAddress = new DevExpress.XtraEditors.GridLookUpEdit();
            this.btnSaveServiceAddress = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.gbPortalIntegration = new System.Windows.Forms.GroupBox();
            this.gbSapphireBuildPortal = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxPortalServiceAddress = new System.Windows.Forms.TextBox();
            this.tbxPortalToken = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSelectedPortal = new System.Windows.Forms.Label();
            this.cbSelectedPortal = new System.Windows.Forms.ComboBox();
            this.btnUpdatePortalInfo = new System.Windows.Forms.Button();
            this.lblDatabase = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dropdownServiceAddress.Properties)).BeginInit();
            this.gbPortalIntegration.SuspendLayout();
            this.gbSapphireBuildPortal.SuspendLayout();
            this.SuspendLayout();
            // 
            // dropdownServiceAddress
            // 
            this.dropdownServiceAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dropdownServiceAddress.EditValue = "";
            this.dropdownServiceAddress.Location = new System.Drawing.Point(16, 25);
            this.dropdownServiceAddress.Name = "dropdownServiceAddress";
            this.dropdownServiceAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dropdownServiceAddress.Properties.NullText = "";
            this.dropdownServiceAddress.Size = new System.Drawing.Size(579, 20);
            this.dropdownServiceAddress.TabIndex = 53;
            this.dropdownServiceAddress.EditValueChanged += new System.EventHandler(this.dropdownServiceAddress_EditValueChanged);
            this.dropdownServiceAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dropdownServiceAddress_KeyPress);
            // 
            // btnSaveServiceAddress
            // 
            this.btnSaveServiceAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveServiceAddress.Location = new System.Drawing.Point(502, 292);
            this.btnSaveServiceAddress.Name = "btnSaveServiceAddress";
            this.btnSaveServiceAddress.Size = new System.Drawing.Size(154, 23);
            this.btnSaveServiceAddress.TabIndex = 52;
            this.btnSaveServiceAddress.Text = "Save and Reload Settings";
            this.btnSaveServiceAddress.UseVisualStyleBackColor = true;
            this.btnSaveServiceAddress.Click += new System.EventHandler(this.btnSaveServiceAddress_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(12, 9);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(129, 13);
            this.label33.TabIndex = 51;
            this.label33.Text = "SAPPHIRE Build Service:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(662, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(432, 292);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(55, 23);
            this.btnApply.TabIndex = 65;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Visible = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTest.Location = new System.Drawing.Point(21, 292);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(114, 23);
            this.btnTest.TabIndex = 66;
            this.btnTest.Text = "Test Portal Settings";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // gbPortalIntegration
            // 
            this.gbPortalIntegration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPortalIntegration.Controls.Add(this.gbSapphireBuildPortal);
            this.gbPortalIntegration.Controls.Add(this.lblSelectedPortal);
            this.gbPortalIntegration.Controls.Add(this.cbSelectedPortal);
            this.gbPortalIntegration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPortalIntegration.Location = new System.Drawing.Point(15, 87);
            this.gbPortalIntegration.Name = "gbPortalIntegration";
            this.gbPortalIntegration.Size = new System.Drawing.Size(702, 199);
            this.gbPortalIntegration.TabIndex = 69;
            this.gbPortalIntegration.TabStop = false;
            this.gbPortalIntegration.Text = "Portal Integration";
            // 
            // gbSapphireBuildPortal
            // 
            this.gbSapphireBuildPortal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSapphireBuildPortal.Controls.Add(this.label1);
            this.gbSapphireBuildPortal.Controls.Add(this.tbxPortalServiceAddress);
            this.gbSapphireBuildPortal.Controls.Add(this.tbxPortalToken);
            this.gbSapphireBuildPortal.Controls.Add(this.label2);
            this.gbSapphireBuildPortal.Location = new System.Drawing.Point(6, 46);
            this.gbSapphireBuildPortal.Name = "gbSapphireBuildPortal";
            this.gbSapphireBuildPortal.Size = new System.Drawing.Size(687, 147);
            this.gbSapphireBuildPortal.TabIndex = 64;
            this.gbSapphireBuildPortal.TabStop = false;
            this.gbSapphireBuildPortal.Text = "SAPPHIRE Build Portal Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 58;
            this.label1.Text = "Service Address";
            // 
            // tbxPortalServiceAddress
            // 
            this.tbxPortalServiceAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPortalServiceAddress.Location = new System.Drawing.Point(99, 23);
            this.tbxPortalServiceAddress.Name = "tbxPortalServiceAddress";
            this.tbxPortalServiceAddress.Size = new System.Drawing.Size(579, 20);
            this.tbxPortalServiceAddress.TabIndex = 59;
            this.tbxPortalServiceAddress.Text = "http://www.example.com/CompWebConfigurator/";
            // 
            // tbxPortalToken
            // 
            this.tbxPortalToken.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPortalToken.Location = new System.Drawing.Point(99, 49);
            this.tbxPortalToken.Name = "tbxPortalToken";
            this.tbxPortalToken.Size = new System.Drawing.Size(579, 20);
            this.tbxPortalToken.TabIndex = 61;
            this.tbxPortalToken.Text = "Token";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 60;
            this.label2.Text = "Token";
            // 
            // lblSelectedPortal
            // 
            this.lblSelectedPortal.AutoSize = true;
            this.lblSelectedPortal.Location = new System.Drawing.Point(6, 22);
            this.lblSelectedPortal.Name = "lblSelectedPortal";
            this.lblSelectedPortal.Size = new System.Drawing.Size(79, 13);
            this.lblSelectedPortal.TabIndex = 72;
            this.lblSelectedPortal.Text = "Selected Portal";
            // 
            // cbSelectedPortal
            // 
            this.cbSelectedPortal.FormattingEnabled = true;
            this.cbSelectedPortal.Location = new System.Drawing.Point(91, 19);
            this.cbSelectedPortal.Name = "cbSelectedPortal";
            this.cbSelectedPortal.Size = new System.Drawing.Size(181, 21);
            this.cbSelectedPortal.TabIndex = 70;
            this.cbSelectedPortal.SelectedIndexChanged += new System.EventHandler(this.cbSelectedPortal_SelectedIndexChanged);
            // 
            // btnUpdatePortalInfo
            // 
            this.btnUpdatePortalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdatePortalInfo.Location = new System.Drawing.Point(601, 22);
            this.btnUpdatePortalInfo.Name = "btnUpdatePortalInfo";
            this.btnUpdatePortalInfo.Size = new System.Drawing.Size(116, 23);
            this.btnUpdatePortalInfo.TabIndex = 70;
            this.btnUpdatePortalInfo.Text = "Read Service Info";
            this.btnUpdatePortalInfo.UseVisualStyleBackColor = true;
            this.btnUpdatePortalInfo.Click += new System.EventHandler(this.btnUpdatePortalInfo_Click);
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatabase.Location = new System.Drawing.Point(21, 58);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(65, 13);
            this.lblDatabase.TabIndex = 71;
            this.lblDatabase.Text = "Database:";
            // 
            // frmSettingDatabaseConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 325);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.btnUpdatePortalInfo);
            this.Controls.Add(this.gbPortalIntegration);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dropdownServiceAddress);
            this.Controls.Add(this.btnSaveServiceAddress);
            this.Controls.Add(this.label33);
            this.MinimumSize = new System.Drawing.Size(425, 270);
            this.Name = "frmSettingDatabaseConnection";
            this.Text = "Connection Settings";
            this.Load += new System.EventHandler(this.frmSettingDatabaseConnection_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettingDatabaseConnection_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dropdownServiceAddress.Properties)).EndInit();
            this.gbPortalIntegration.ResumeLayout(false);
            this.gbPortalIntegration.PerformLayout();
            this.gbSapphireBuildPortal.ResumeLayout(false);
            this.gbSapphireBuildPortal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GridLookUpEdit dropdownServiceAddress;
        private System.Windows.Forms.Button btnSaveServiceAddress;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.GroupBox gbPortalIntegration;
        private System.Windows.Forms.GroupBox gbSapphireBuildPortal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxPortalServiceAddress;
        private System.Windows.Forms.TextBox tbxPortalToken;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSelectedPortal;
        private System.Windows.Forms.ComboBox cbSelectedPortal;
        private System.Windows.Forms.Button btnUpdatePortalInfo;
        private System.Windows.Forms.Label lblDatabase;

        public event System.EventHandler<CynoVia.Events.ProjectSettingsSaveEventArgs> SaveEvent;
        #region Properties
        private bool _warnAboutRefresh;
        /// <summary>
        /// Warn that a project data refresh is recommended when the form is closed without saving changes
        /// </summary>
        public bool WarnAboutDataRefresh
        {
            get { return _warnAboutRefresh; }
            set { _warnAboutRefresh = value; }
        }
        #endregion

        private VelnoVex.EntityFramework.CompanySettingsBC _companySettingsBC = new VelnoVex.EntityFramework.CompanySettingsBC();
        private bool _hasPermission;
        
        #region Constructor
        public frmSettingDatabaseConnection()
        {
            InitializeComponent();
        }
        #endregion

        #region Form Load
        private void frmSettingDatabaseConnection_Load(object sender, EventArgs e)
        {
            ReloadUI();
        }

        private void ReloadUI()
        {
            _companySettingsBC = new VelnoVex.EntityFramework.CompanySettingsBC();
            _hasPermission = Tools.PermissionTools.HasPermission(Tools.PermissionTools.PermissonKeys.SecurityKey.ADMIN);
            UpdateVisibilityBaseOnPermission(_hasPermission);
            LoadSelectedPortal();
            LoadWebServiceControl();
            LoadSBPortalSettings();
        }

        private void UpdateVisibilityBaseOnPermission(bool hasPermission)
        {
            btnTest.Visible = hasPermission;
            gbPortalIntegration.Visible = hasPermission;
        }

        private void LoadSelectedPortal()
        {
            cbSelectedPortal.DataSource = LANROTROBlackpointGeneral.Definitions.PORTAL_TYPES;
            cbSelectedPortal.DropDownStyle = ComboBoxStyle.DropDownList;
            string selectedPortal =  _companySettingsBC.ReadSettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.SelectedPortal);
            if (LANROTROBlackpointGeneral.Definitions.PORTAL_TYPES.Contains(selectedPortal))
            {
                cbSelectedPortal.SelectedItem = selectedPortal;
            }
            else
            {
                cbSelectedPortal.SelectedItem = "None";
            }
        }

        #endregion

        #region Form Closing
        private void frmSettingDatabaseConnection_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_warnAboutRefresh && !_saveWasSuccessful)
            {
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Warning, "Settings DatabaseConnection", "Save Canceled", "MANUAL DATA REFRESH RECOMMENDED.\nData Refresh has not occurred.");
            }
        }
        #endregion

        #region Dropdown methods
        private void dropdownServiceAddress_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            (dropdownServiceAddress.Properties.DataSource as List<string>).Remove(e.DisplayValue.ToString());
            (dropdownServiceAddress.Properties.DataSource as List<string>).Insert(0, e.DisplayValue.ToString());
            e.Handled = true;
        }
        private void RaiseSaveEvent(string p)
        {
            EventHandler<CynoVia.Events.ProjectSettingsSaveEventArgs> backgroundDataRefresh = SaveEvent;
            if (backgroundDataRefresh != null)
            {
                backgroundDataRefresh(null, new CynoVia.Events.ProjectSettingsSaveEventArgs(p));
            }
        }
        #endregion

        #region Save and Apply Functions
        private bool Save()
        {
            _saveWasSuccessful = SaveServiceSettings() && SavePortalSettings();
            if (_saveWasSuccessful)
            {
                RaiseSaveEvent(dropdownServiceAddress.Text);
            }

            return _saveWasSuccessful;
        }

        private bool SaveServiceSettings()
        {
            bool saveSuccessful = true;
            string originalWebServiceAddress = LANROTRODatabaseWrapper.Settings.WebServiceAddress;
            string desiredWebServiceAddress = dropdownServiceAddress.Text;
            try
            {
                LANROTRODatabaseWrapper.Settings.WebServiceAddress = desiredWebServiceAddress;
                LANROTRODatabaseWrapper.DatabaseServiceWrapper.SetWebServiceServer(desiredWebServiceAddress);
                VelnoVex.Tools.VersionTools.CheckVersionMatch(true);

                if (!VelnoVex.MasterData.HasBeenInitialized) { VelnoVex.MasterData.InitializeDataSet(); }

                VelnoVex.Settings.GeneralSettings.SaveWebServiceAddressToAppData();

                VelnoVex.Settings.GeneralSettings.ResetSettings();

                if (VelnoVex.MasterData.IsBackgroundDataLoaded)
                {
                    VelnoVex.Settings.GeneralSettings.NeedToRefreshDataFromServiceChange = true;
                }

                //update combobox with correct new value
                dropdownServiceAddress.EditValue = LANROTRODatabaseWrapper.Settings.WebServiceAddress;

                //Save Address History
                AddAddressHistory();
            }
            catch (Exception)
            {
                LANROTRODatabaseWrapper.Settings.WebServiceAddress = originalWebServiceAddress;
                LANROTRODatabaseWrapper.DatabaseServiceWrapper.SetWebServiceServer(originalWebServiceAddress);
                saveSuccessful = false;
            }
            return saveSuccessful;
        }

        /// <summary>
        /// Save settings values for Portal Connection
        /// Must be last portion of save
        /// </summary>
        /// <returns></returns>
        private bool SavePortalSettings()
        {
            bool isSuccessful = true;
            
            try
            {
                string token = tbxPortalToken.Text;
                string selectedPortal = cbSelectedPortal.SelectedItem.ToString();
                string portalAddress = LANROTROBlackpointGeneral.Tools.WebTools.RebuildPortalUri(tbxPortalServiceAddress.Text);
                VelnoVex.Settings.GeneralSettings.UpdateCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.SelectedPortal, selectedPortal, false);
                VelnoVex.Settings.GeneralSettings.UpdateCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.WebPortalUrl, portalAddress, false);
                VelnoVex.Settings.GeneralSettings.UpdateUserSettingValue(LANROTROBlackpointGeneral.Definitions.UserSettingsKey.AWPAuthToken, token , false);
                VelnoVex.Settings.GeneralSettings.SaveSettingChanges();
            }
            catch (Exception)
            {
                isSuccessful = false;
            }

            return isSuccessful;
        }

        private void AddAddressHistory()
        {
            (dropdownServiceAddress.Properties.DataSource as List<string>).Remove(dropdownServiceAddress.Text);
            if (dropdownServiceAddress.Text != String.Empty)
            {
                (dropdownServiceAddress.Properties.DataSource as List<string>).Insert(0, dropdownServiceAddress.Text);
            }
            SaveHostServiceAddressHistory();
        }

        #endregion

        #region Web Service Controls
        public void LoadWebServiceControl()
        {
            if (dropdownServiceAddress.Properties.DataSource == null)
            {
                dropdownServiceAddress.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                dropdownServiceAddress.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(dropdownServiceAddress_ProcessNewValue);
                List<string> hostServices = new List<string>();
                dropdownServiceAddress.Properties.DataSource = hostServices;
                dropdownServiceAddress.Properties.NullText = String.Empty;
                if (System.IO.File.Exists(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_HOST_SERVICE_HISTORY))
                {
                    System.Xml.Linq.XDocument document = System.Xml.Linq.XDocument.Load(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_HOST_SERVICE_HISTORY);
                    var serverlist = document.Descendants("HostServiceAddresses").Descendants();

                    foreach (System.Xml.Linq.XElement host in serverlist)
                    {
                        hostServices.Add(host.FirstAttribute.Value);
                    }
                }

                if (!hostServices.Contains(LANROTRODatabaseWrapper.Settings.WebServiceAddress))
                {
                    if (!String.IsNullOrEmpty(LANROTRODatabaseWrapper.Settings.WebServiceAddress))
                    {
                        hostServices.Insert(0, LANROTRODatabaseWrapper.Settings.WebServiceAddress);
                    }
                    SaveHostServiceAddressHistory();
                }
                if (hostServices.Count > 10)
                {
                    hostServices = hostServices.GetRange(0, 9);
                }

                dropdownServiceAddress.EditValue = LANROTRODatabaseWrapper.Settings.WebServiceAddress;
                (dropdownServiceAddress.Properties as DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit).View.OptionsView.ShowColumnHeaders = false;
                dropdownServiceAddress.Properties.PopupFormMinSize = new Size(dropdownServiceAddress.Width, 100);

                ShowDatabaseInformation();

                gbPortalIntegration.Enabled = true;
                btnSaveServiceAddress.Enabled = true;
                btnTest.Enabled = true;
            }
        }

        private void SaveHostServiceAddressHistory()
        {
            try
            {
                if (!System.IO.Directory.Exists(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER))
                {
                    System.IO.Directory.CreateDirectory(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER);
                }
            }
            catch (Exception ex)
            {
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Settings", "SaveHostServiceAddressHistory", String.Format("Error creating {0}\n{1}", LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, ex.Message));
            }

            System.Xml.Linq.XElement hostServiceAddresses = new System.Xml.Linq.XElement("HostServiceAddresses", (dropdownServiceAddress.Properties.DataSource as List<string>).Select(i => new System.Xml.Linq.XElement("Host", new System.Xml.Linq.XAttribute("Address", i))));
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Xml.Linq.XElement));
            System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.Combine(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "HostServiceAddressHistory.xml"));
            try
            {
                serializer.Serialize(file, hostServiceAddresses);
            }
            catch (Exception ex)
            {
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Settings", "Save Settings - Host Services XML", ex.Message);
            }
            file.Close();
        }
        #endregion

        #region Portal Methods
        
        private void LoadSBPortalSettings()
        {
            tbxPortalServiceAddress.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.WebPortalUrl);
            tbxPortalToken.Text = VelnoVex.Settings.GeneralSettings.GetUserSettingValue(LANROTROBlackpointGeneral.Definitions.UserSettingsKey.AWPAuthToken);
        }

        private void ShowDatabaseInformation()
        {
            string serverName = "";
            string databaseName = "";
            string key = "";
            LANROTRODatabaseWrapper.DatabaseServiceWrapper.ServiceDatabaseInfo(dropdownServiceAddress.Text, ref serverName, ref databaseName, ref key);

            if (String.IsNullOrEmpty(databaseName))
            {
                lblDatabase.Text = String.Format("Database Server: {0},  ", "not found");
            }
            else
            {
                lblDatabase.Text = String.Format("Database Server: {0},      Name:  {1}", serverName, databaseName);
            }
        }
        /// <summary>
        /// Read Portal Service settings
        /// </summary>
        private void UpdatePortalInformation()
        {
            string serviceAddress = dropdownServiceAddress.Text;
            if (ValidateServiceAddressOnly())
            {

                ShowDatabaseInformation();
                bool hostHasUsers = false;
                _hasPermission = true;
                if (LANROTRODatabaseWrapper.DatabaseServiceWrapper.GetCompanySetting(serviceAddress, LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.CompanyHasUsers.ToString()).Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    hostHasUsers = true;
                }

                if (hostHasUsers && !String.IsNullOrEmpty(serviceAddress))
                {
                    string originalWebServiceAddress = LANROTRODatabaseWrapper.Settings.WebServiceAddress;
                    LANROTRODatabaseWrapper.Settings.WebServiceAddress = serviceAddress;
                    LANROTRODatabaseWrapper.DatabaseServiceWrapper.SetWebServiceServer(serviceAddress);
                    _hasPermission = Tools.PermissionTools.HasUserPermission(Tools.PermissionTools.PermissonKeys.SecurityKey.ADMIN);
                    LANROTRODatabaseWrapper.Settings.WebServiceAddress = originalWebServiceAddress;
                    LANROTRODatabaseWrapper.DatabaseServiceWrapper.ResetWebServiceServer();
                }

                UpdateVisibilityBaseOnPermission(_hasPermission);
                string selectedPortal = LANROTRODatabaseWrapper.DatabaseServiceWrapper.GetCompanySetting(serviceAddress, LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.SelectedPortal.ToString());
                if (LANROTROBlackpointGeneral.Definitions.PORTAL_TYPES.Contains(selectedPortal))
                {
                    cbSelectedPortal.SelectedItem = selectedPortal;
                }
                else
                {
                    cbSelectedPortal.SelectedItem = "None";
                }

                tbxPortalServiceAddress.Text = LANROTRODatabaseWrapper.DatabaseServiceWrapper.GetCompanySetting(serviceAddress, LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.WebPortalUrl.ToString());
                tbxPortalToken.Text = LANROTRODatabaseWrapper.DatabaseServiceWrapper.GetUserSetting(serviceAddress, LANROTROBlackpointGeneral.Definitions.UserSettingsKey.AWPAuthToken.ToString());
                gbPortalIntegration.Enabled = true;
                btnSaveServiceAddress.Enabled = true;
                btnTest.Enabled = true;
            }
        }

        private string _hostServicesVersion;
        private string _portalApiVersion;
        private bool _saveWasSuccessful = false;
        
        /// <summary>
        /// Perform several local functions to test the values of this page
        /// 1. Verify valid coordinator address
        /// 2. Verify Portal Service Address
        /// 3. Verify Token
        /// </summary>
        /// <returns></returns>
        private async Task<bool> SettingsValid()
        {
            _portalApiVersion = string.Empty;

            bool isValid = ValidateServiceAddressOnly();
            if (!isValid) { return isValid; }

            // Check Selected Portal
            if (cbSelectedPortal.SelectedItem.ToString() == "Sapphire Build")
            {
                //Portal Address is empty
                if (String.IsNullOrWhiteSpace(tbxPortalServiceAddress.Text))
                {
                    isValid = false;
                    MessageBox.Show("SAPPHIRE Build Web Portal Address is empty.");
                    return isValid;
                }

                // 2. Remote Validation - Verify Portal Service Address
                isValid = ValidPortalAddress();
                if (!isValid) { return isValid; }

                // 3. Check the Api Version
                var response = VelnoVex.Melvofen.MelvofenAPI.GetApiVersion(LANROTROBlackpointGeneral.Tools.WebTools.RebuildPortalUri(tbxPortalServiceAddress.Text), tbxPortalToken.Text);
                _portalApiVersion = response.Data;
                if (response.Success) 
                {
                    if (String.IsNullOrWhiteSpace(tbxPortalToken.Text))
                    {
                        isValid = false;
                        MessageBox.Show("SAPPHIRE Build Web Portal Address TOKEN is empty.");

                        return isValid;
                    }
                    // 4. Remote Validation - Verify Token
                    isValid = ValidPortalToken();
                }
                else
                {
                    String exceptionMessage = response.Message;

                    if (_portalApiVersion == "Successful")
                    {
                        _portalApiVersion = "3";
                        exceptionMessage = "Portal API is version 3.  Required API version is 4.1.: " + exceptionMessage;
                    }
                    MessageBox.Show(String.Format("Unable to connect to SAPPHIRE Build Web Portal: {0}\n{1}", tbxPortalServiceAddress.Text, exceptionMessage));
                    return false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Validates just the URL
        /// </summary>
        /// <returns></returns>
        private bool ValidateServiceAddressOnly()
        {
            _portalApiVersion = string.Empty;
            dropdownServiceAddress.Text = dropdownServiceAddress.Text.Trim();

            //Validate Service
            bool validService;
            string validDatabaseAccess;
            LANROTRODatabaseWrapper.DatabaseServiceWrapper.ValidateServiceConnection(dropdownServiceAddress.Text, out validService, out validDatabaseAccess, out _hostServicesVersion);

            bool isValid = validService && validDatabaseAccess == "GOOD";
            if (!isValid) { RaiseServiceValidationError(validService, validDatabaseAccess); }
            return isValid;
        }

        private void RaiseServiceValidationError(bool validService, string validDatabaseAccess)
        {
            string errorMsg = string.Empty;
            if (validService)
            {
                if (validDatabaseAccess.Contains("Login failed for user"))
                {
                    errorMsg = String.Format("Unable to read from database.  Login failed.");
                }
                else
                {
                    errorMsg = String.Format("Unable to read Database");
                }
            }
            else
            {
                errorMsg = String.Format("Unable to connect to Service Address: {0}", dropdownServiceAddress.Text);
            }

            if (!String.IsNullOrWhiteSpace(errorMsg))
            {
                MessageBox.Show(errorMsg);
            
            }
        }
        /// <summary>
        /// Confirms we can talk to the portal with the following information
        /// 1. Service Address
        /// 2. Token.
        /// </summary>
        /// <returns></returns>
        private bool ValidPortalAddress()
        {
            LANROTROBlackpointGeneral.Result<bool> response = VelnoVex.Melvofen.MelvofenAPI.TestConnection(LANROTROBlackpointGeneral.Tools.WebTools.RebuildPortalUri(tbxPortalServiceAddress.Text), tbxPortalToken.Text);
            if (!response.Success)
            {
                if (response.Message.Contains("token")) { MessageBox.Show(String.Format("problem with token: {0}", response.Message)); }
                else { MessageBox.Show(String.Format("Invalid portal address: {0}", response.Message)); }
            }
            return response.Data;
        }

        private bool ValidPortalToken()
        {
            LANROTROBlackpointGeneral.Result<bool> response = VelnoVex.Melvofen.MelvofenAPI.TestToken(LANROTROBlackpointGeneral.Tools.WebTools.RebuildPortalUri(tbxPortalServiceAddress.Text), tbxPortalToken.Text);
            if (!response.Success)
            {
                MessageBox.Show(String.Format("Invalid portal token: {0}", response.Message));
            }
            return response.Data;
        }

        #endregion

        #region UI Buttons
        private async void btnTest_Click(object sender, EventArgs e)
        {
            foreach (Control control in Controls) { control.Enabled = false; } Cursor = Cursors.WaitCursor;
            bool settingsValid = true;
            try { settingsValid = await SettingsValid(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error"); settingsValid = false; }
            finally { Cursor = Cursors.Arrow; foreach (Control control in Controls) { control.Enabled = true; } }

            bool isOnline = false;
            if (tbxPortalToken.Text != String.Empty)
            {
                VelnoVex.Melvofen.OData OData = new VelnoVex.Melvofen.OData(tbxPortalServiceAddress.Text, tbxPortalToken.Text);
                isOnline = OData.IsValid;
            }

            if (settingsValid) { MessageBox.Show(String.Format("Test was successful.\nService Version: {0}\nPortal API Version: {1}\nOData {2}", _hostServicesVersion, _portalApiVersion, isOnline ? "Online" : "Offline")); }
        }

        private async void btnApply_Click(object sender, EventArgs e)
        {
            foreach (Control control in Controls) { control.Enabled = false; } Cursor = Cursors.WaitCursor;
            bool settingsValid = true;
            try { settingsValid = await ApplySettings(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error"); settingsValid = false; }
            finally { Cursor = Cursors.Arrow; foreach (Control control in Controls) { control.Enabled = true; } }

            if (settingsValid)
            {
                MessageBox.Show(String.Format("Successfully saved connection settings.\nService Version: {0}\nPortal API Version: {1}", _hostServicesVersion, _portalApiVersion));
                ReloadUI();
            }
        }
        
        private async void btnSaveServiceAddress_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            bool settingsValid = true;
            try { settingsValid = await ApplySettings(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error"); settingsValid = false; }
            finally { Cursor = Cursors.Arrow; }
            if (settingsValid) { Close(); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        private async Task<bool> ApplySettings()
        {
            bool success = false;

            if (await SettingsValid()) { success = Save(); }

            return success;
        }

        #region Company Settings UI
        private void dropdownServiceAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            gbPortalIntegration.Enabled = false;
            btnSaveServiceAddress.Enabled = false;
            btnTest.Enabled = false;
        }

        private void dropdownServiceAddress_EditValueChanged(object sender, EventArgs e)
        {
            gbPortalIntegration.Enabled = false;
            btnSaveServiceAddress.Enabled = false;
            btnTest.Enabled = false;
        }
        private void cbSelectedPortal_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbSelectedPortal.SelectedItem.ToString())
            {
                case "None":
                    gbSapphireBuildPortal.Visible = false;
                    break;

                case "Sapphire Build":
                    gbSapphireBuildPortal.Visible = true;
                    gbSapphireBuildPortal.BringToFront();
                    break;
                default: 
                    break;
            }

        }
        private void btnUpdatePortalInfo_Click(object sender, EventArgs e)
        {
            LANROTROBlackpointGeneral.Tools.GeneralFormTools.SetWaitCursor();
            UpdatePortalInformation();
            LANROTROBlackpointGeneral.Tools.GeneralFormTools.ResetCursor();
        }        
        #endregion

    }
}
