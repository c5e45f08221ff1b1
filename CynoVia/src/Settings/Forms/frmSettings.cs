/*
 * Builds the settings dialog from user controls and a save callback handed in by the caller. The
 * constructor checks the service database first; on failure it shows a message, clears the open
 * flag and disposes the form before any control exists, so callers must read DoesFormOpen before
 * showing it. Otherwise InitializeComponent receives the injected controls, and for any license
 * other than Mx-only the constructor runs SetForm and fills the active business unit label. On
 * Load the form selects the requested tab, removes pages by license and by host program, and for
 * non-Mx licenses fills the mirror-code lookup and the ops-cluster list before locking controls by
 * permission. SelectedTabIndex therefore has to be set after construction and before the form is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using LANROTROBlackpointGeneral;
using static LANROTROBlackpointGeneral.Definitions;
using VelnoVex;
using VelnoVex.BOM;
using VelnoVex.ErrorControls;
using VelnoVex.Settings;
using VelnoVex.Tools;

using LANROTROBlackpointGeneral.ErrorControls;
using CynoVia.Tools;
using CynoVia.ErrorControls;
using System.Net;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SyneTo.Tools;

namespace CynoVia.Settings.Forms
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Permission flag passed to the constructor and stored exactly as given.
        /// </summary>
        private bool _hasPermission;
        /// <summary>
        /// Starts as an empty unit and is replaced in the constructor only for non-Mx licenses;
        /// BuildActiveBusinessUnitLabel treats an ID of 0 as no unit set.
        /// </summary>
        private VelnoVex.BOM.BusinessUnit _activeBusinessUnit = new VelnoVex.BOM.BusinessUnit();
        /// <summary>
        /// Initialised to an empty list, so code reading it before it is filled sees no items
        /// rather than null.
        /// </summary>
        List<VelnoVex.Melvofen.MelvofenObjects.Model> _melvofenModelList = new List<VelnoVex.Melvofen.MelvofenObjects.Model>();
        /// <summary>
        /// Maps each stored collect-option key to the text shown for it; the two pairs are fixed
        /// when the form is created.
        /// </summary>
        Dictionary<string, string> collectOptions = new Dictionary<string, string> { { "SAPPHIRE_BUILD_STANDARD_FORMAT", "Sapphire Build Standard Format" },
                                                                                     { "SLASH_AND_BREAK_OR", "AND(/) - Break OR" } };
        /// <summary>
        /// Save callback supplied by the caller; the meaning of its bool argument and result is
        /// defined by whoever passes it in.
        /// </summary>
        Func<bool, bool> SaveProjectSettingsToFile;

        /// <summary>
        /// Set true at the start of the constructor and false only when the service database check
        /// fails; read through DoesFormOpen.
        /// </summary>
        private bool _openForm;
        /// <summary>
        /// Applied to tabctrlSettings in frmSettings_Load, so a value set after the form has loaded
        /// has no effect.
        /// </summary>
        private int _selectedTabIndex;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TabPage tabPageBOM;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxOverrideBlockField;
        private System.Windows.Forms.CheckBox cbxEnableBlockOverride;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbxMainReportFormat;
        private System.Windows.Forms.Button btnMainFile;
        private System.Windows.Forms.Button btnPlusMinusReportFormat;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabDims;
        private System.Windows.Forms.Label lblDimensionLayer;
        private System.Windows.Forms.TextBox tbxAutoDimLayer;
        private System.Windows.Forms.Label lblDimensionStyle;
        private System.Windows.Forms.TextBox tbxAutoDimStyle;
        private System.Windows.Forms.Label lblWallStringOverallDimString;
        private System.Windows.Forms.TextBox tbxAutoDimOverallOffset;
        private System.Windows.Forms.Label lblOpeningStringWallDimString;
        private System.Windows.Forms.TextBox tbxAutoDimWallOffset;
        private System.Windows.Forms.Label lblBaseOpeningDimString;
        private System.Windows.Forms.TextBox tbxAutoDimBaseOffset;
        private System.Windows.Forms.TabPage tabLicense;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblLicenseMachine;
        private System.Windows.Forms.TextBox tbxLicenseInfo;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbxOptionInfoLayer;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbxOptionInfoStyle;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbxOptionLayer;
        private System.Windows.Forms.GroupBox gbInteriorAutoDims;
        private System.Windows.Forms.GroupBox gbFoundationDiags;
        private System.Windows.Forms.Label lblDimensionsBlockLayer;
        private System.Windows.Forms.TextBox tbxAutoDimBlockLayer;
        private System.Windows.Forms.Label lblDimensionWallBlockName;
        private System.Windows.Forms.TextBox tbxAutoDimBlockName;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbxBasePointBlockName;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbxOptionPointBlockName;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbxOptionInfoTextStyle;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbxOptionInfoTextSize;
        private System.Windows.Forms.CheckBox cbxSkipDuplicateDim;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox tbxGhostOptionLayer;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox cbxIgnoreZ;
        private System.Windows.Forms.Label lblDimensionBlockName;
        private System.Windows.Forms.TextBox tbxAutoDimOpeningBlockName;
        private System.Windows.Forms.Label lblDimensionInteriorBlockName;
        private System.Windows.Forms.TextBox tbxAutoDimInteriorBlockName;
        private System.Windows.Forms.Label lblFoundationDiagonalBlockName;
        private System.Windows.Forms.TextBox tbxFoundationDiagonalBlockName;
        private System.Windows.Forms.GroupBox gbExteriorAutoDims;
        private System.Windows.Forms.Label lblIgnoreDims;
        private System.Windows.Forms.TextBox tbxAutoDimInteriorIgnoreLimit;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageBox;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.TabPage tabPageGhost;
        private System.Windows.Forms.TabPage tabPageExternal;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TabPage tabOPS;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach the settings tab
        /// control directly.
        /// </summary>
        public System.Windows.Forms.TabControl tabctrlSettings;
        private System.Windows.Forms.TabPage tabTools;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox tbxJoinWallsBlock;
        private System.Windows.Forms.TextBox tbxJoinWallsTol;
        private System.Windows.Forms.GroupBox gbxJoinWalls;
        private System.Windows.Forms.TabPage tabCompany;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button btnBlockFile;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox tbxMissingBlockFile;
        private System.Windows.Forms.Button btnMissingBlockDwg;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnWebLicense;
        private System.Windows.Forms.TabPage tabPageMirror;
        private System.Windows.Forms.Button btnMirrorBlocks;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.CheckBox cbxOPSWriteZipFiles;
        private System.Windows.Forms.Button btnBusinessUnit;
        private System.Windows.Forms.TabPage tabSolve;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.ComboBox cbxMasterSetTaskList;
        private System.Windows.Forms.ComboBox cbxModelTaskList;
        private System.Windows.Forms.ComboBox cbxConstructTaskList;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox tbxFramingBlockFile;
        private System.Windows.Forms.Button btnFramingBlockFile;
        private System.Windows.Forms.TabPage tabSolveProcess;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TextBox tbxCloneRoofStyleFormat;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.CheckBox cbxCloneRoofStyles;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.CheckBox cbxMastersetUpdateSheetTime;
        private System.Windows.Forms.GroupBox plusminusGroupBox;
        private System.Windows.Forms.CheckBox cbxBreakOutOptionCodes;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox cbCollectOptions;
        private System.Windows.Forms.TextBox tbxPlusMinusReportFormat;
        private System.Windows.Forms.Label lblActiveBusinessUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabctrlBOM;
        private System.Windows.Forms.TabPage tpMaterials;
        private System.Windows.Forms.TabPage tpCollect;
        private System.Windows.Forms.TabPage tpConstructList;
        private System.Windows.Forms.Button btnApply;
        private CynoVia.BOM.Forms.ucAutoDeskCodeModifications ucAutoDeskCodeModifications1;
        private System.Windows.Forms.Label lblADACodeModifications;
        private System.Windows.Forms.TabPage tabMasterSets;
        private System.Windows.Forms.GroupBox gbAutoLabelSettings;
        private System.Windows.Forms.Label lblMaxSize;
        private System.Windows.Forms.Label lblMinSize;
        private System.Windows.Forms.Label lblMaxBoxOptionTextSize;
        private System.Windows.Forms.Label lblMinBoxOptionTextSize;
        private System.Windows.Forms.Label lblMaxBoxOptionTextSizeInches;
        private System.Windows.Forms.Label lblMinBoxOptionTextSizeInches;
        private System.Windows.Forms.TextBox tbxMaxBoxOptionTextSize;
        private System.Windows.Forms.TextBox tbxMinBoxOptionTextSize;
        private System.Windows.Forms.CheckBox cbxAutoLabelDefault;
        private System.Windows.Forms.TextBox tbxBoxOptionLayer;
        private System.Windows.Forms.Label lblBoxOptionLabelLayer;
        private System.Windows.Forms.ComboBox cbxBoxOptionAutoLabelDescription;
        private System.Windows.Forms.Label lblBoxOptionLabelText;
        private System.Windows.Forms.GroupBox gbMirrorOptionCodes;
        private System.Windows.Forms.CheckBox cbxCollectDirectFromDB;
        private System.Windows.Forms.GroupBox gbDefaultOrderCluster;
        private System.Windows.Forms.ComboBox cbxDefaultOrderCluster;
        private System.Windows.Forms.GroupBox gbOpsClusters;
        private System.Windows.Forms.CheckBox cbxAutoLabelDelta;
        private System.Windows.Forms.TextBox tbxWebTrafficCopServiceInterval;
        private System.Windows.Forms.Label lblOpscheck;
        private System.Windows.Forms.GroupBox gbxRounding;
        private System.Windows.Forms.Label lblDecimalPlaces;
        private System.Windows.Forms.ComboBox cbxDecimalPlaces;
        private System.Windows.Forms.TabPage tpProjectSettings;
        private System.Windows.Forms.TabPage tpConfigImages;
        private DevExpress.XtraEditors.LookUpEdit luActiveModelId;
        private System.Windows.Forms.CheckBox cbxUseWebPortal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbxMessagging;
        private System.Windows.Forms.Label lblMessagging;
        private DevExpress.XtraEditors.LookUpEdit luMessaging;
        private System.Windows.Forms.TabPage tabExternalOptions;
        private System.Windows.Forms.GroupBox grpExtOptAuto;
        private System.Windows.Forms.GroupBox grpExtOptAutoLocation;
        private System.Windows.Forms.TextBox txtExtOptAutoFolder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grptxtExtOptAutoBlocks;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtExtOptAutoBasePoint;
        private System.Windows.Forms.TextBox txtExtOptAutoOptionPoint;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox cbxAutoLabelHandle;
        private System.Windows.Forms.Panel pnlMirrorConstructList;
        private System.Windows.Forms.Panel pnlConstructList;
        private DevExpress.XtraEditors.LookUpEdit luMirrorCode;
        private System.Windows.Forms.GroupBox grpDeepBindSheets;
        private System.Windows.Forms.Label lblLayers;
        private System.Windows.Forms.GroupBox grpConfigImages;
        private System.Windows.Forms.TextBox tbxConfigImages;
        private System.Windows.Forms.GroupBox gbxCollectExcelFile;
        private System.Windows.Forms.TextBox tbxCollectExcelFileName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox cbxCollectExcelWithModel;
        private System.Windows.Forms.Label lblEnableTooltips;
        private System.Windows.Forms.CheckBox cbxEnableTooltips;
        /// <summary>
        /// The injected user controls are typed dynamic, so member calls on them are bound at run
        /// time and a missing member raises RuntimeBinderException there instead of failing the
        /// build. The constructor's parameters share these names and are passed straight to
        /// InitializeComponent; the constructor itself does not assign these fields.
        /// </summary>
        private dynamic ucDeepBindSheetSettings1;
        private dynamic ucOptionSetSources1;
        private dynamic ucConstructList;
        private dynamic ucConstructMirrorList;
        private dynamic ucOpsClusters1;

        /// <summary>
        /// Takes the permission flag, the five user controls to embed and the save callback, then
        /// decides whether the form can be used at all.
        /// </summary>
        public frmSettings(bool hasPermission, dynamic ucDeepBindSheetSettings1, dynamic ucOptionSetSources1, dynamic ucConstructList, dynamic ucConstructMirrorList, dynamic ucOpsClusters1, Func<bool,bool> SaveProjectSettingsToFile)
        {
            this.SaveProjectSettingsToFile = SaveProjectSettingsToFile;
            this._hasPermission = hasPermission;

            // Set before the check so that every path that gets past the service database test
            // reports the form as open.
            _openForm = true;

            //MODULE:  CHECKING SERVICE -- NEED TO PREVENT TO LOAD UNLESS SERVICE DATABASE IS PROPERLY LOADED
            if (GeneralSettings.IsUsingWebServices && !DatabaseTools.IsValidServiceDatabase())
            {
                // With web services on and no valid service database the constructor stops here.
                // Dispose runs before InitializeComponent, so no controls exist, and calling Show
                // on the disposed form would throw ObjectDisposedException; the false flag is how
                // callers learn this.
                MessageBox.Show("Please establish connection before accessing settings.", "Cannot load Settings");
                _openForm = false;
                this.Dispose();
                return;
            }

            // Must come before SetForm and BuildActiveBusinessUnitLabel, since both of those steps
            // read or write controls that are only created here.
            InitializeComponent(ucDeepBindSheetSettings1, ucOptionSetSources1, ucConstructList, ucConstructMirrorList, ucOpsClusters1);

            // An Mx-only license skips SetForm and the business unit lookup, so the label keeps
            // whatever text the designer gave it.
            if (!GeneralSettings.IsMxOnlyLicense)
            {
                SetForm();
                // Wraps the value returned by GetActiveBusinessUnit in a new BusinessUnit,
                // replacing the empty unit the field started with.
                _activeBusinessUnit = new BusinessUnit(BusinessUnitTools.GetActiveBusinessUnit());
                BuildActiveBusinessUnitLabel();
            }
        }




        /// <summary>
        /// Runs the steps in a fixed order. The selected index is applied first, so it refers to
        /// the full designer tab order before any pages are removed below.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            tabctrlSettings.SelectedIndex = SelectedTabIndex;
            // Shows the local machine's DNS host name on the license tab.
            lblLicenseMachine.Text = Dns.GetHostName();

            // Both hide methods can remove the same page, for example tabOptions or tabDims; a
            // second Remove of a page that is no longer in the collection does nothing.
            HideTabsBasedOnLicense();
            HideTabsBasedOnProgram();

            if (!GeneralSettings.IsMxOnlyLicense)
            {
                // Redraws the tab strip after the removals; Mx-only licenses skip this step and
                // all the data loading that follows.
                tabctrlSettings.Refresh();
                InitializeMirrorOptions();
                InitializeOpsClusters();

                // Lockdown Permissions section
                LockDownControlsBasedOnPermission();
            }

        }

        /// <summary>
        /// Binds the mirror-code lookup to a copy of the ModelOptions table with an empty option
        /// added as the first row.
        /// </summary>
        private void InitializeMirrorOptions()
        {
            // Without a valid service database the lookup gets no data source and no display-text
            // handler.
            if (!DatabaseTools.IsValidServiceDatabase())
            {
                return;
            }
            // Works on a copy so that the blank row inserted below never reaches the shared
            // MasterOptionsDataSet.
            DataTable dt = MasterData.MasterOptionsDataSet.Tables["ModelOptions"].Copy();

            // The empty OptionName row at index 0 lets the user choose no mirror code, and
            // AcceptChanges leaves the copied table with no rows pending as added.
            DataRow ndr = dt.NewRow();
            ndr["OptionName"] = "";
            dt.Rows.InsertAt(ndr, 0);
            dt.AcceptChanges();

            DataView dv = new DataView(dt);
            luMirrorCode.Properties.DataSource = dv;
            // Display and value are both OptionName, so the value stored for a choice is the
            // option name itself; the popup is sized to fit 10 rows.
            luMirrorCode.Properties.DisplayMember = "OptionName";
            luMirrorCode.Properties.ValueMember = "OptionName";
            luMirrorCode.Properties.BestFitRowCount = 10;
            luMirrorCode.Properties.BestFitMode = BestFitMode.BestFitResizePopup;
            luMirrorCode.Properties.BestFit();

            // Attached once per call; Load calls this method only once, so the handler is added a
            // single time.
            luMirrorCode.CustomDisplayText += LuMirrorCode_CustomDisplayText;
            
        }

        /// <summary>
        /// When the edit value matches no row, the lookup shows empty text; this falls back to the
        /// raw value. For example, a stored value "X1" missing from ModelOptions still shows "X1",
        /// while the blank row's empty value leaves the text empty.
        /// </summary>
        private void LuMirrorCode_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (String.IsNullOrEmpty(e.DisplayText) && e.Value != null && !String.IsNullOrEmpty(e.Value.ToString()))
            {
                e.DisplayText = e.Value.ToString();
            }
        }

        #region Tabs

        /// <summary>
        /// tabSolve is removed for every license; an Mx-only license also loses nine other pages,
        /// leaving only the pages not listed here.
        /// </summary>
        private void HideTabsBasedOnLicense()
        {
            tabctrlSettings.TabPages.Remove(tabSolve);
          
            if (GeneralSettings.IsMxOnlyLicense)
            {
                tabctrlSettings.TabPages.Remove(tabOptions);
                tabctrlSettings.TabPages.Remove(tabDims);
                tabctrlSettings.TabPages.Remove(tabPageBOM);
                tabctrlSettings.TabPages.Remove(tabOPS);
                tabctrlSettings.TabPages.Remove(tabTools);
                tabctrlSettings.TabPages.Remove(tabCompany);
                tabctrlSettings.TabPages.Remove(tabMasterSets);
                tabctrlSettings.TabPages.Remove(tpProjectSettings);
                tabctrlSettings.TabPages.Remove(tpConfigImages);
            }





        }

        private void HideTabsBasedOnProgram()
        {
            // Any program other than the ACA host loses the ACA-only pages and groups,
            // including some that are nested inside tpMaterials and tabTools.
            if (MasterData.RootProgram != MasterData.RootProgramType.ACA)
            {
                tabctrlSettings.TabPages.Remove(tpConfigImages);
                tabctrlSettings.TabPages.Remove(tabOptions);
                tabctrlSettings.TabPages.Remove(tabDims);
                tabctrlBOM.TabPages.Remove(tpConstructList);
                tpMaterials.Controls.Remove(plusminusGroupBox);
                tabctrlSettings.TabPages.Remove(tabOPS);
                tabTools.Controls.Remove(grpDeepBindSheets);

                tabTools.Controls.Remove(gbxJoinWalls);
                tabctrlSettings.TabPages.Remove(tabCompany);
                tabctrlSettings.TabPages.Remove(tabMasterSets);

                // Outside the ACA host, the project settings page stays only when the company's
                // selected portal is exactly "Sapphire Build".
                if (GeneralSettings.GetCompanySettingValue(
                    CompanySettingsKey.SelectedPortal) != "Sapphire Build")
                {
                    tabctrlSettings.TabPages.Remove(tpProjectSettings);
                }

                // The code-modification control and its label are hidden, not removed, so they
                // remain in the control tree.
                ucAutoDeskCodeModifications1.Visible = false;
                lblADACodeModifications.Visible = false;
            }
        }

        /// <summary>
        /// Fills the default order cluster list from the Key column of the OpsClusters table.
        /// </summary>
        private void InitializeOpsClusters()
        {
            DataTable dt = MasterData.OpsClustersDataSet.Tables["OpsClusters"];
            // The table indexer returns null when no table with that name exists in the dataset,
            // and in that case the list stays empty and its text is not set.
            if (dt == null) return;
            foreach (DataRow row in dt.Rows)
            {
                // Items.Add appends to whatever is already present, so calling this method a
                // second time would list each key twice.
                cbxDefaultOrderCluster.Items.Add(row["Key"]);
            }

            // Shows the saved master set order cluster, whether or not it matches one of the keys
            // just added.
            cbxDefaultOrderCluster.Text = GeneralSettings.MasterSetOrderCluster;

        }

        #endregion Tabs

        /// <summary>
        /// False after a failed service database check in the constructor; callers can also set it
        /// themselves.
        /// </summary>
        public bool DoesFormOpen
        {
            get { return _openForm; }
            set { _openForm = value; }
        }

        /// <summary>
        /// Read only in frmSettings_Load, where it picks the initial tab.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { _selectedTabIndex = value; }
        }

        /// <summary>
        /// Writes the active business unit to its label as the ID in brackets, two spaces, then the
        /// name.
        /// </summary>
        private void BuildActiveBusinessUnitLabel()
        {
            // An ID of 0 counts as no unit selected and shows " Not Set" with a leading space.
            if (_activeBusinessUnit.BusinessUnitID == 0)
            {
                lblActiveBusinessUnit.Text = " Not Set";
                return;
            }
            // For example, ID 12 with the name "North" gives "(12)  North".
            lblActiveBusinessUnit.Text = string.Format("({0})  {1}", _activeBusinessUnit.BusinessUnitID.ToString(), 
                _activeBusinessUnit.Name);
        }

        /// <summary>
        /// Puts the result of the base license check into the license text box.
        /// </summary>
        private void CheckLicense()
        {
            // Stays empty when the check passes, so a successful check clears any earlier message
            // in the box.
            string message = "";
            try
            {
                LicenseTool.CheckValidBaseLicense();
            }
            catch (Exception baseEx)
            {
                message = "Problem with License.  Contact System Administrator. for more information see the active project's Error Log.";
                // The full exception text goes to the error log while the user sees only the fixed
                // message.
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "License", "frmSettings", "Checking License", baseEx.ToString());

            }
            tbxLicenseInfo.Text = message;

        }

    }
}
