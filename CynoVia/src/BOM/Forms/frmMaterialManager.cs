/*
 * Hosts the material-editing user controls in DevExpress dock panels that the user opens and
 * closes from a main menu bar. These controls are the material tree, the Collected, Rollout and
 * Validation views, and the system-data grids. On load, ReLoadData makes sure the global master
 * BOM data is present, then LoadAllPanes builds every control and, if a saved dock layout exists,
 * restores it and reattaches each control to its panel by name. Panels without a saved layout are
 * created on demand by ShowHidePanel. Every control gets this form as its observer and calls
 * RelayEvent to steer the tree, the link grids and the Validation view. On closing, each grid
 * saves its layout; after close the dock and tree layouts are written to the user's app-data
 * folder and the controls are disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.Utils;
using VelnoVex;
using SyneTo.BOM;
using System.Diagnostics;
using LANROTROBlackpointGeneral;
using CynoVia.Settings.Forms;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// Implements IMaterialManagerObserver; each child control receives this instance in its
    /// constructor and reports back through RelayEvent.
    /// </summary>
    public class frmMaterialManager : Form, CynoVia.BOM.IMaterialManagerObserver
    {
        private bool IsPreBuildTree;
        public bool IsFromStandAlone;

        /// <summary>
        /// Every control field below is null until LoadAllPanes creates it. They stay null when
        /// ReLoadData finds no valid data, which is why the closing handlers test each one before
        /// use.
        /// </summary>
        private ucComponentGrid _componentsGrid;
        private ucPackageGrid _packagesGrid;
        /// <summary>
        /// Public so other code can reach the tree control; RelayEvent drives its treeList1 for
        /// refresh, expand and filter requests.
        /// </summary>
        public ucDevTree MasterDevTreeUserControl;
        public ucCollected CollectedGridModule;
        private ucRollout _rolloutGrid;
        private ucValidate _validate;
        private ucCategoryGrid _categoriesGrid;
        private ucActivityGrid _activitiesGrid;
        private ucBomUseGrid _bomUseGrid;
        private ucBomPhaseGrid _bomPhaseGrid;
        private ucCalcRulesGrid _calcRulesGrid;
        private ucLocationGrid _locationGrid;
        private ucOptionRulesGrid _optionRulesGrid;
        private ucActivityUseGrid _activityUseGrid;
        private ucSubPackageGrid _subPackageGrid;
        private ucSubComponentGrid _subComponentGrid;
        private ucUnits _unitsGrid;
        /// <summary>
        /// Set in ReLoadData to materialmanagersettings.xml in the user app-data folder.
        /// LoadAllPanes restores the dock layout from it, FormClosed writes it, and the panel-reset
        /// command deletes it.
        /// </summary>
        private string _materialManagerSettingsFile;

        /// <summary>
        /// These strings serve as DockPanel.Name, as keys into dockManager.Panels and as switch
        /// labels in ActivePanelChanged and AssociatePanelToUserControl. A panel is matched only
        /// when its Name equals one of them exactly. Option Rules is the one panel whose displayed
        /// caption differs from its name.
        /// </summary>
        private const string ValidatePanelPanelName = "Validate";
        private const string MasterTreePanelName = "MasterTree";
        private const string ComponentsPanelName = "Components";
        private const string PackagesPanelName = "Packages";
        private const string CollectedPanelName = "Collected";
        private const string RolloutPanelName = "Rollout";
        private const string CategoriesPanelName = "Categories";
        private const string ActivitiesPanelName = "Activities";
        private const string ActivityUsePanelName = "Activity Uses";
        private const string CalcRulesPanelName = "Calc Rules";
        private const string BomUsePanelName = "BOM Uses";
        private const string BomPhasePanelName = "BOM Phases";
        private const string LocationPanelName = "Locations";
        private const string OptionRulesPanelName = "Option Rules";
        private const string ObjectDefaultsPanelName = "Object Defaults";
        private const string SubPackagesPanelName = "Package Links";
        private const string SubComponentsPanelName = "Component Links";
        private const string UnitsPanelName = "Units";

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarButtonItem btnValidate;
        private DevExpress.XtraBars.BarButtonItem btnMasterTree;
        private DevExpress.XtraBars.BarButtonItem btnComponents;
        private DevExpress.XtraBars.BarButtonItem btnPackages;
        private DevExpress.XtraBars.BarButtonItem btnCollected;
        private DevExpress.XtraBars.BarButtonItem btnRollOut;
        private DevExpress.XtraBars.BarButtonItem btnCategories;
        private DevExpress.XtraBars.BarButtonItem btnActivities;
        private DevExpress.XtraBars.BarButtonItem btnActivityUse;
        private DevExpress.XtraBars.BarButtonItem btnObjectDefaults;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.BarButtonItem btnAbout;
        private DevExpress.XtraBars.BarButtonItem btnConnection;
        /// <summary>
        /// Designer-made tabbed container docked at the top and auto-hidden. LoadAllPanes skips any
        /// restored panel whose name contains panelContainer, so no user control is attached to a
        /// container.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel panelContainer;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private DevExpress.Data.RealTimeSource realTimeSource1;
        private DevExpress.XtraBars.BarButtonItem btnSubPackages;
        private DevExpress.XtraBars.BarButtonItem btnSubComponents;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem btnUnits;
        private DevExpress.XtraBars.BarButtonItem btnBOMUse;
        private DevExpress.XtraBars.BarButtonItem btnBOMPhase;
        private DevExpress.XtraBars.BarButtonItem btnCalcRules;
        private DevExpress.XtraBars.BarButtonItem btnLocation;
        private DevExpress.XtraBars.BarButtonItem btnOptionRules;
        private DevExpress.XtraBars.BarButtonItem btnErrorLog;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem btnConnect;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarStaticItem lblActiveJob;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraBars.BarButtonItem btnSettings;

        /// <summary>
        /// Raised through ShowOnSourceDrawingEvent, with this form as the sender.
        /// </summary>
        public event EventHandler<ShowOnSourceDrawingArguments> ShowOnSourceDrawingHandler;
        /// <summary>
        /// Observer entry point for the child controls. It dispatches on e.Command and, for some
        /// commands, on the sender's type. The branches are tested in order, so a
        /// MaterialTreeExpand from ucCollected never reaches the ucValidate branch. A null e only
        /// sets and then resets the wait cursor. The optional row is used only by
        /// RefreshMaterialTree; cellNameChanged is not read here.
        /// </summary>
        public void RelayEvent(object sender, ObserverEventArgs e, DataRow row = null, string cellNameChanged = null)
        {
            Cursor = Cursors.WaitCursor;
            if (e != null)
            {
                // Uses only the first primary-key column of the changed row's table. A null row,
                // or a table without a primary key, leaves the tree untouched.
                if (e.Command == RelayEventType.RefreshMaterialTree)
                {
                    string primaryKeyName = null;
                    string PrimaryKeyValue = null;
                    if (row != null)
                    {
                        if (row.Table.PrimaryKey.Length > 0)
                        {
                            primaryKeyName = row.Table.PrimaryKey[0].ColumnName;
                            PrimaryKeyValue = row[primaryKeyName].ToString();
                            // The tree is searched under CalcRuleID whenever the key column is
                            // named RuleId. For example, a rule row with RuleId 12 refreshes the
                            // tree nodes whose CalcRuleID is "12".
                            if (primaryKeyName == "RuleId") primaryKeyName = "CalcRuleID";
                            if (primaryKeyName != null && PrimaryKeyValue != null)
                                MasterDevTreeUserControl.treeList1.RefreshVisualNodes(primaryKeyName, PrimaryKeyValue);
                        }
                    }
                }
                else if (sender is ucCollected && e.Command == RelayEventType.MaterialTreeExpand)
                {
                    // Only the first selected Collected row is used, and an empty selection does
                    // nothing. Its Code is the package expanded. The definition name comes from
                    // the grid's selection object type, mapped through ItemDefinitionsBC.
                    List<System.Data.DataRow> selRow = CollectedGridModule.GetSelectedDataRows();
                    if (selRow.Count >= 1)
                    {
                        string code = selRow[0]["Code"].ToString();
                        string materialtype = RollBOM.CollectedObjects.ItemDefinitionsBC.GetDefinitionNameFromMappedName(selRow[0].Table.TableName);
                        // ShowHidePanel toggles visibility, so it is called only when the tree
                        // panel is missing or auto-hidden. Calling it unconditionally would hide a
                        // tree that is already showing.
                        if (dockManager.Panels[MasterTreePanelName] == null || dockManager.Panels[MasterTreePanelName].Visibility == DockVisibility.AutoHide)
                        {
                            ShowHidePanel(MasterTreePanelName);
                        }
                        // When ExpandPackage returns false, RelayEvent calls itself with
                        // MissingExpand. The same Collected selection is then handed to the
                        // Validation panel instead of the tree.
                        if (MasterDevTreeUserControl.treeList1.ExpandPackage(code, RollBOM.CollectedObjects.ItemDefinitionsBC.GetDefinitionNameFromMappedName(CollectedGridModule.GetSelectionObjectType())) == false)
                        {
                            RelayEvent(sender, new ObserverEventArgs(RelayEventType.MissingExpand));
                        }
                    }
                }
                else if (sender is ucSubPackageGrid && e.Command == RelayEventType.ApplyFilterByID)
                {
                    // Before filtering, the user is asked whether to expand a tree that has never
                    // been fully expanded; choosing No applies the filter to the tree as it is.
                    // Once the tree has been fully expanded, ExpandAllNodes runs again without
                    // asking.
                    if (MasterDevTreeUserControl.treeList1.HasBeenFullyExpanded == false)
                    {
                        if (MessageBox.Show("Expand Material Tree before applying filter?\nThis may take a minute or two.", "Apply Filter to Material Tree", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            MasterDevTreeUserControl.treeList1.ExpandAllNodes();
                        }
                    }
                    else
                    {
                        MasterDevTreeUserControl.treeList1.ExpandAllNodes();
                    }

                    List<System.Data.DataRow> selRow = _subPackageGrid.GetSelectedDataRows();
                    if (selRow.Count >= 1)
                    {
                        // Builds a filter-criteria string from the first selected link row. For
                        // example, SubPackageID 42 gives the filter SubPackageID = '42'. With no
                        // selection, ActiveFilterString is left unchanged.
                        MasterDevTreeUserControl.treeList1.ActiveFilterString = string.Format("SubPackageID = '{0}'", selRow[0]["SubPackageID"]);
                    }
                }
                else if (sender is ucSubComponentGrid && e.Command == RelayEventType.ApplyFilterByID)
                {
                    // Same flow as the Package Links branch, keyed on SubComponentID from the
                    // Component Links grid.
                    if (MasterDevTreeUserControl.treeList1.HasBeenFullyExpanded == false)
                    {
                        if (MessageBox.Show("Expand Material Tree before applying filter?\nThis may take a minute or two.", "Apply Filter to Material Tree", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            MasterDevTreeUserControl.treeList1.ExpandAllNodes();
                        }
                    }
                    else
                    {
                        MasterDevTreeUserControl.treeList1.ExpandAllNodes();
                    }
                    List<System.Data.DataRow> selRow = _subComponentGrid.GetSelectedDataRows();
                    if (selRow.Count >= 1)
                    {
                        MasterDevTreeUserControl.treeList1.ActiveFilterString = string.Format("SubComponentID = '{0}'", selRow[0]["SubComponentID"]);
                    }
                }
                else if (e.Command == RelayEventType.MissingExpand)
                {
                    // Reads the Collected grid selection whatever the sender is. It passes the
                    // row's Code and its physical table name, not the mapped definition name, to
                    // ucValidate.ExpandMissing.
                    List<System.Data.DataRow> selRow = CollectedGridModule.GetSelectedDataRows();
                    if (selRow.Count >= 1)
                    {
                        string code = selRow[0]["Code"].ToString();
                        string tablename = selRow[0].Table.TableName;
                        // The same visibility guard as for the tree: ShowHidePanel toggles, so it
                        // runs only when the Validation panel is missing or auto-hidden.
                        if (dockManager.Panels[ValidatePanelPanelName] == null || dockManager.Panels[ValidatePanelPanelName].Visibility == DockVisibility.AutoHide)
                        {
                            ShowHidePanel(ValidatePanelPanelName);
                        }
                        _validate.ExpandMissing(code, tablename);
                    }
                }
                else if (sender is ucValidate && e.Command == RelayEventType.MaterialTreeExpand)
                {
                    // For each entry in ucValidate.newlyCreatedPackages, the tree node found by
                    // the entry's key loses its children. It is then rebuilt through
                    // ExpandRootPackage from the entry's value and key, so these packages are
                    // redrawn without reloading the whole tree.
                    foreach (var ele in _validate.newlyCreatedPackages)
                    {
                        MasterDevTreeUserControl.treeList1.FindNodeByKeyID(ele.Key).Nodes.Clear();
                        MasterDevTreeUserControl.treeList1.ExpandRootPackage(ele.Value, ele.Key);
                    }
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Does nothing when no handler is attached. It is virtual, so a subclass can change how
        /// the event is raised.
        /// </summary>
        public virtual void ShowOnSourceDrawingEvent(ShowOnSourceDrawingArguments e)
        {
            if (ShowOnSourceDrawingHandler != null)
            {
                ShowOnSourceDrawingHandler(this, e);
            }
        }

        /// <summary>
        /// The initializer's RolloutBOM(false) is replaced by the constructor's rollout argument.
        /// The field is passed by ref to ucValidate, ucCollected and ucRollout, so those
        /// constructors are able to reassign it.
        /// </summary>
        public RolloutBOM RollBOM = new RolloutBOM(false);

        /// <summary>
        /// Switches the global RootProgram to STANDALONE when the entry assembly's path,
        /// upper-cased, contains MATERIALMANAGER. A null entry assembly gives an empty string and
        /// leaves the mode unchanged. This happens before InitializeComponent; the Load handler and
        /// InitalizeForStandalone read the mode later.
        /// </summary>
        public frmMaterialManager(RolloutBOM rollout, bool PreBuildTree)
        {
            if ((System.Reflection.Assembly.GetEntryAssembly()?.Location ?? "").ToUpper().Contains("MATERIALMANAGER"))
            {
                VelnoVex.MasterData.RootProgram = VelnoVex.MasterData.RootProgramType.STANDALONE;
            }
            InitializeComponent();
            IsPreBuildTree = PreBuildTree;
            RollBOM = rollout;
        }

        /// <summary>
        /// Builds data and panes first. Outside standalone mode it then hides the Refresh Data
        /// button, leaving the designer's visible state only for standalone runs.
        /// </summary>
        private void frmtestMaterialManager_Load(object sender, EventArgs e)
        {
            ReLoadData();
            if (VelnoVex.MasterData.RootProgram != MasterData.RootProgramType.STANDALONE)
            {
                this.btnRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }
        /// <summary>
        /// Loads master data only when the dataset is missing or has no Components table, so data a
        /// host has already loaded is reused. The progress window has a Maximum of 5 and advances
        /// three steps here. Standalone startup runs before the settings path is built and before
        /// any pane exists.
        /// </summary>
        public void ReLoadData()
        {
            Cursor = Cursors.WaitCursor;
            if (VelnoVex.MasterData.MasterBOMDataSet == null || VelnoVex.MasterData.MasterBOMDataSet.Tables["Components"] == null)
            {
                VelnoVex.MasterData.Load(true, false);
            }
            InitalizeForStandalone();
            // Must be set before LoadAllPanes checks for the file and before FormClosed writes it.
            _materialManagerSettingsFile = Path.Combine(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "materialmanagersettings.xml");

            CynoVia.Toolbox.Forms.frmProgress fprog = new CynoVia.Toolbox.Forms.frmProgress();
            fprog.Show();
            fprog.progressBar1.Minimum = 0;
            fprog.progressBar1.Step = 1;
            fprog.progressBar1.Maximum = 5;
            fprog.lblProgressText.Text = "starting...";
            fprog.Refresh();

            SuspendLayout();
            fprog.lblProgressText.Text = "loading defaults...";
            fprog.progressBar1.PerformStep();
            fprog.Refresh();
            // When no valid data was loaded the form closes before any pane is built, so every
            // grid field stays null.
            if (VelnoVex.MasterData.IsValidDataLoaded == false)
            {
                fprog.Dispose();
                this.Close();
            }
            else
            {
                VelnoVex.Settings.GeneralSettings.ResetSettings();
                fprog.lblProgressText.Text = "building modules...";
                fprog.progressBar1.PerformStep();
                fprog.Refresh();
                LoadAllPanes();
                fprog.lblProgressText.Text = "finished.";
                fprog.progressBar1.PerformStep();
                fprog.Refresh();
                fprog.Dispose();
                ResumeLayout();
            }
            // Index 1 of the main menu's links is btnConnect in the designer's link order.
            // BeginGroup draws a group separator before it. This runs on both branches, including
            // after Close on invalid data.
            this.bar.ItemLinks[1].BeginGroup = true;
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Only in standalone mode: makes visible the Settings button that InitializeComponent sets
        /// to Never, then runs Startup.StartupStuff.
        /// </summary>
        private void InitalizeForStandalone()
        {
            if (VelnoVex.MasterData.RootProgram == MasterData.RootProgramType.STANDALONE)
            {
                this.btnSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.btnSettings.Refresh();
                Startup.StartupStuff();
            }
        }
        /// <summary>
        /// Constructs all seventeen user controls, each given this form as observer, inside
        /// BeginUpdate/EndUpdate. Only when the saved dock layout exists does it restore the layout
        /// and reattach controls; without it no panel is created, and panels appear only as menu
        /// buttons call ShowHidePanel. The panel-reset command calls it again after
        /// dockManager.Clear, so every call creates fresh control instances.
        /// </summary>
        private void LoadAllPanes()
        {
            //IMPRECTIVE!! order of module creation below is important so panels don't mix up which usercontrol is assigned to them
            dockManager.BeginUpdate();

            MasterDevTreeUserControl = new ucDevTree(RollBOM.CollectedObjects, this);
            _componentsGrid = new ucComponentGrid(this);
            _packagesGrid = new ucPackageGrid(this);
            _categoriesGrid = new ucCategoryGrid(this);
            _activitiesGrid = new ucActivityGrid(this);
            _bomUseGrid = new ucBomUseGrid(this);
            _bomPhaseGrid = new ucBomPhaseGrid(this);
            _calcRulesGrid = new ucCalcRulesGrid(this);
            _locationGrid = new ucLocationGrid(this);
            _optionRulesGrid = new ucOptionRulesGrid(this);
            _subPackageGrid = new ucSubPackageGrid(this);
            _subComponentGrid = new ucSubComponentGrid(this);
            _unitsGrid = new ucUnits(this);
            _activityUseGrid = new ucActivityUseGrid(this);
            _validate = new ucValidate(ref RollBOM, this);
            CollectedGridModule = new ucCollected(ref RollBOM, this);
            _rolloutGrid = new ucRollout(ref RollBOM, this);

            // RestoreLayoutFromXml rebuilds the saved panels with their captions but without any
            // user control inside them.
            if (File.Exists(_materialManagerSettingsFile))
            {
                dockManager.RestoreLayoutFromXml(_materialManagerSettingsFile);
                //after the call to restore all panels are lost, we need to loop through all panels and create them, assigning them to the user control that we create
                //explicityly by their name assignment in the "set" dialog in the designer

                List<string> sButtonText = new List<string>();
                // Captions are copied into a list first because AssociatePanelToUserControl
                // rewrites Text and Name while the panels are being matched. Name takes the
                // caption, with the Option Rules caption mapped back to its panel name, so it
                // equals the panel-name constants that ActivePanelChanged and the later lookups
                // compare against.
                foreach (DockPanel dockpan in dockManager.Panels)
                {
                    string restoredName = dockpan.Text == "Option Conditions" ? OptionRulesPanelName : dockpan.Text;
                    sButtonText.Add(restoredName);
                    dockpan.Name = restoredName;
                }
                // Each panel is looked up by the name assigned in the previous loop. Names
                // containing panelContainer belong to container panels and are skipped.
                foreach (string panelName in sButtonText)
                {
                    if (panelName.Contains("panelContainer") == false) AssociatePanelToUserControl(dockManager.Panels[panelName], panelName);
                }
            }
            dockManager.EndUpdate();
            //event subscription should be done after panels created and associated to tell us the active panel
            this.dockManager.ActivePanelChanged -= new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager_ActivePanelChanged);
            this.dockManager.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager_ActivePanelChanged);
        }

        /// <summary>
        /// Refreshes the control of the newly active panel by matching e.Panel.Name against the
        /// name constants, passing true each time. The Validation, Material Tree and Collected
        /// panels, and any unmatched name such as Object Defaults, are left as they are. A null
        /// panel is ignored.
        /// </summary>
        private void dockManager_ActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
        {
            if (e.Panel != null)
            {
                string paneltext = e.Panel.Name;
                switch (paneltext)
                {
                    case ValidatePanelPanelName:
                        break;
                    case MasterTreePanelName:
                        break;
                    case ComponentsPanelName:
                        _componentsGrid.RefreshDataView(true);
                        break;
                    case PackagesPanelName:
                        _packagesGrid.RefreshDataView(true);
                        break;
                    case CollectedPanelName:
                        break;
                    case RolloutPanelName:
                        _rolloutGrid.RefreshDataView(true);
                        break;
                    case CategoriesPanelName:
                        _categoriesGrid.RefreshDataView(true);
                        break;
                    case ActivitiesPanelName:
                        _activitiesGrid.RefreshDataView(true);
                        break;
                    case ActivityUsePanelName:
                        _activityUseGrid.RefreshDataView(true);
                        break;
                    case SubPackagesPanelName:
                        _subPackageGrid.RefreshDataView(true);
                        break;
                    case SubComponentsPanelName:
                        _subComponentGrid.RefreshDataView(true);
                        break;
                    case UnitsPanelName:
                        _unitsGrid.RefreshDataView(true);
                        break;
                    case BomUsePanelName:
                        _bomUseGrid.RefreshDataView(true);
                        break;
                    case BomPhasePanelName:
                        _bomPhaseGrid.RefreshDataView(true);
                        break;
                    case CalcRulesPanelName:
                        _calcRulesGrid.RefreshDataView(true);
                        break;
                    case LocationPanelName:
                        _locationGrid.RefreshDataView(true);
                        break;
                    case OptionRulesPanelName:
                        _optionRulesGrid.RefreshDataView(true);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Toggles or creates the named dock panel. An existing panel whose parent control's Text
        /// is the form caption flips between AutoHide and Visible. Any other existing panel is made
        /// Visible if auto-hidden; otherwise it is added back to the dock manager, docked left for
        /// the material tree and at the top for the rest. A missing panel is created on the same
        /// side and filled by AssociatePanelToUserControl.
        /// </summary>
        private void ShowHidePanel(string panelName)
        {
            Cursor = Cursors.WaitCursor;
            DockPanel touse = dockManager.Panels[panelName];
            if (touse != null)
            {
                // "Material Manager" is the form's Text set in InitializeComponent, so this branch
                // covers panels whose direct parent is the form.
                if (touse.Parent != null && touse.Parent.Text == "Material Manager")
                {
                    if (touse.Visibility == DockVisibility.AutoHide) touse.Visibility = DockVisibility.Visible;
                    else touse.Visibility = DockVisibility.AutoHide;
                }
                else
                {
                    if (dockManager.Panels[panelName].Visibility == DockVisibility.AutoHide)
                        dockManager.Panels[panelName].Visibility = DockVisibility.Visible;
                    else
                    {
                        touse.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                        if (panelName == MasterTreePanelName)
                        {
                            dockManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Left,touse);
                            touse.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
                        }
                        else
                        {
                            dockManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Top, touse);
                            touse.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
                        }
                    } 
                }
            }
            else//creating the new panel when it doesn't exist!
            {
                if (panelName == MasterTreePanelName)
                {
                    touse = dockManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Left);
                }
                else
                {
                    touse = dockManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Top);
                }
                // AssociatePanelToUserControl runs between the two visibility changes, so the
                // panel is first shown with its name, caption and control already set.
                touse.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
                AssociatePanelToUserControl(touse, panelName);
                touse.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;

            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets Name and Text to panelName, then adds the matching control. That Name is what
        /// ActivePanelChanged and later dockManager.Panels lookups match against. Only the
        /// Validation and tree controls are set to fill their panel here. A name with no case keeps
        /// the name and caption but gets no control.
        /// </summary>
        private void AssociatePanelToUserControl(DevExpress.XtraBars.Docking.DockPanel panel,string panelName)
        {
            panel.Text = panelName;
            panel.Name = panelName;
            switch (panelName)
            {
                case ValidatePanelPanelName:
                    panel.Controls.Add(_validate);
                    _validate.Dock = DockStyle.Fill;
                    break;
                case MasterTreePanelName:
                    // Tree column layout is restored when the tree is attached to a panel, not
                    // when the control is constructed.
                    LoadTreeSettings();
                    panel.Controls.Add(MasterDevTreeUserControl);
                    MasterDevTreeUserControl.Dock = DockStyle.Fill;
                    break;
                case ComponentsPanelName:
                    panel.Text = ComponentsPanelName;
                    // TabText is set along with Text so the caption also shows when the panel is a
                    // tab inside a container.
                    panel.TabText = ComponentsPanelName;
                    panel.Controls.Add(_componentsGrid);
                    break;
                case PackagesPanelName:
                    panel.Text = PackagesPanelName;
                    panel.TabText = PackagesPanelName;
                    panel.Controls.Add(_packagesGrid);
                    break;
                case CollectedPanelName:
                    panel.Controls.Add(CollectedGridModule);
                    break;
                case RolloutPanelName:
                    panel.Controls.Add(_rolloutGrid);
                    break;
                case CategoriesPanelName:
                    panel.Controls.Add(_categoriesGrid);
                    break;
                case ActivitiesPanelName:
                    panel.Controls.Add(_activitiesGrid);
                    break;
                case ActivityUsePanelName:
                    panel.Text = ActivityUsePanelName;
                    panel.TabText = ActivityUsePanelName;
                    panel.Controls.Add(_activityUseGrid);
                    break;
                case SubPackagesPanelName:
                    panel.Text = SubPackagesPanelName;
                    panel.TabText = SubPackagesPanelName;
                    panel.Controls.Add(_subPackageGrid);
                    break;
                case SubComponentsPanelName:
                    panel.Text = SubComponentsPanelName;
                    panel.TabText = SubComponentsPanelName;
                    panel.Controls.Add(_subComponentGrid);
                    break;
                case UnitsPanelName:
                    panel.Controls.Add(_unitsGrid);
                    break;
                case BomUsePanelName:
                    panel.Text = BomUsePanelName;
                    panel.TabText = BomUsePanelName;
                    panel.Controls.Add(_bomUseGrid);
                    break;
                case BomPhasePanelName:
                    panel.Text = BomPhasePanelName;
                    panel.TabText = BomPhasePanelName;
                    panel.Controls.Add(_bomPhaseGrid);
                    break;
                case CalcRulesPanelName:
                    panel.Text = CalcRulesPanelName;
                    panel.TabText = CalcRulesPanelName;
                    panel.Controls.Add(_calcRulesGrid);
                    break;
                case LocationPanelName:
                    panel.Controls.Add(_locationGrid);
                    break;
                case OptionRulesPanelName:
                    // The only panel whose caption differs from its Name. LoadAllPanes relies on
                    // this exact caption to map a restored panel back to OptionRulesPanelName.
                    panel.Text = "Option Conditions";
                    panel.TabText = "Option Conditions";
                    panel.Controls.Add(_optionRulesGrid);
                    break;
            }
        }

        /// <summary>
        /// Runs after FormClosing has saved each grid's layout. It writes the dock layout, then the
        /// tree layout, and only then disposes controls, because SaveTreeSettings reads
        /// MasterDevTreeUserControl.
        /// </summary>
        private void frmtestMaterialManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!File.Exists(_materialManagerSettingsFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_materialManagerSettingsFile));
                // File.Create returns an open stream; closing it releases the file so
                // SaveLayoutToXml can write to it.
                File.Create(_materialManagerSettingsFile).Close();
            }
            dockManager.SaveLayoutToXml(_materialManagerSettingsFile);
            SaveTreeSettings();

            if (_activitiesGrid != null) _activitiesGrid.Dispose();
            if (_categoriesGrid != null) _categoriesGrid.Dispose();
            if (CollectedGridModule != null) CollectedGridModule.Dispose();
            if (_rolloutGrid != null) _rolloutGrid.Dispose();
            if (_componentsGrid != null) _componentsGrid.Dispose();
            if (MasterDevTreeUserControl != null) MasterDevTreeUserControl.Dispose();
            if (_packagesGrid != null) _packagesGrid.Dispose();
            if (_activityUseGrid != null) _activityUseGrid.Dispose();
            if (_unitsGrid != null) _unitsGrid.Dispose();
            if (_bomUseGrid != null) _bomUseGrid.Dispose();
            if (_bomPhaseGrid != null) _bomPhaseGrid.Dispose();
            if (_calcRulesGrid != null) _calcRulesGrid.Dispose();
            if (_locationGrid != null) _locationGrid.Dispose();
            if (_optionRulesGrid != null) _optionRulesGrid.Dispose();

            GC.Collect();
        }

        public void MasterTreeActivateNode(string ParentNodeKey, string ChildNodeKey)
        {
        }

        /// <summary>
        /// Each menu handler of this kind toggles its panel through ShowHidePanel with the matching
        /// name constant.
        /// </summary>
        private void btnValidate_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(ValidatePanelPanelName);
        }

        private void btnMasterTree_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(MasterTreePanelName);
        }

        private void btnComponents_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(ComponentsPanelName);
        }

        private void btnPackages_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(PackagesPanelName);
        }

        private void btnCollected_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(CollectedPanelName);
        }

        private void btnRollOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(RolloutPanelName);
        }

        private void btnCategories_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(CategoriesPanelName);
        }

        private void btnActivities_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(ActivitiesPanelName);
        }

        /// <summary>
        /// Wired to the Activity Uses button (btnActivityUse) in InitializeComponent.
        /// </summary>
        private void btnMore_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(ActivityUsePanelName);
        }

        private void btnObjectDefaults_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(ObjectDefaultsPanelName);
        }
   
        private void btnHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            MessageBox.Show("Material Manager Interface");
        }

        private void btnAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            CynoVia.Forms.frmAbout about = new CynoVia.Forms.frmAbout();
            about.ShowDialog();
        }

        /// <summary>
        /// Linked from the Help menu. It opens the same connection dialog as btnConnect, modally
        /// and without the FormClosed subscription.
        /// </summary>
        private void btnConnection_ItemClick(object sender, ItemClickEventArgs e)
        {
            CynoVia.Forms.frmSettingDatabaseConnection connection = new CynoVia.Forms.frmSettingDatabaseConnection();
            connection.ShowDialog();
        }

        private void btnUnits_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(UnitsPanelName);
        }

        /// <summary>
        /// Restores the tree's full layout from MasterMaterialTreeLayout.xml, the file
        /// SaveTreeSettings writes, then clears column filters so a saved filter is not reapplied
        /// at startup. A missing file keeps the default layout. Errors are logged and notified
        /// through SBErrorLog instead of being thrown.
        /// </summary>
        private void LoadTreeSettings()
        {
            if (MasterDevTreeUserControl != null)
            {
                string loadfilepath = Path.Combine(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "MasterMaterialTreeLayout.xml");
                if (File.Exists(loadfilepath))
                {
                    try
                    {
                        MasterDevTreeUserControl.treeList1.RestoreLayoutFromXml(loadfilepath, OptionsLayoutBase.FullLayout);
                        MasterDevTreeUserControl.treeList1.ClearColumnsFilter();
                    }
                    catch (Exception exc)
                    {
                        VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.unhandledException, "MATERIALMANAGER", "TREE",
                            "problem with loading tree layout from:" + loadfilepath, exc.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Creates the app-data directory if needed before saving. Failures are logged through
        /// SBErrorLog instead of propagating, so FormClosed still goes on to dispose the controls.
        /// </summary>
        private void SaveTreeSettings()
        {
            if (MasterDevTreeUserControl != null)
            {
                string layoutpath = Path.Combine(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "MasterMaterialTreeLayout.xml");
                try
                {
                    string root = System.IO.Path.GetDirectoryName(layoutpath);
                    if (!Directory.Exists(root))
                    {
                        System.IO.Directory.CreateDirectory(root);
                    }
                    MasterDevTreeUserControl.treeList1.SaveLayoutToXml(layoutpath, OptionsLayoutBase.FullLayout);
                }
                catch (Exception exc)
                {
                    VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.unhandledException, "MATERIALMANAGER", "TREE", "problem with saving tree layout to:" + layoutpath, exc.ToString());
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then performs the full reload with master data, the same path F5
        /// takes.
        /// </summary>
        private void btnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show("Refresh Material Manager?", "Refresh", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                RefreshDataView(true);
            }
        }

        /// <summary>
        /// When reloadAllMaterialTables is true, it shows the progress window, reloads the global
        /// master data and rebuilds the tree with RefreshData. When false, the window is never
        /// shown and the tree only repaints through Control.Refresh. Ten controls are refreshed
        /// with the flag. The BOM use, BOM phase, calc rule, location and option rule grids are not
        /// among them; they refresh when their panel becomes active.
        /// </summary>
        private void RefreshDataView(bool reloadAllMaterialTables = true)
        {
            CynoVia.Toolbox.Forms.frmProgress fprog = new CynoVia.Toolbox.Forms.frmProgress();
            fprog.progressBar1.Minimum = 0;
            fprog.progressBar1.Step = 1;
            fprog.progressBar1.Maximum = 10;
            bool reload = reloadAllMaterialTables;
            if (reloadAllMaterialTables)
            {
                fprog.Show();
                UpdateProgress(fprog, "Loading Materials");
                VelnoVex.MasterData.Load(true, false);
            }
            UpdateProgress(fprog, "Refreshing Components");
            _componentsGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Packages");
            _packagesGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Package Links");
            _subPackageGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Component Links");
            _subComponentGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Collected");
            CollectedGridModule.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Rollout");
            _rolloutGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Categories");
            _categoriesGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Activities");
            _activitiesGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Rules and Conditions");
            _activityUseGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing Units");
            _unitsGrid.RefreshDataView(reload);
            UpdateProgress(fprog, "Refreshing MasterTree");
            if (reloadAllMaterialTables)
            {
                MasterDevTreeUserControl.RefreshData();
            }
            else
            {
                MasterDevTreeUserControl.Refresh();
            }
            fprog.Dispose();
        }
        /// <summary>
        /// Sets the caption, advances one Step and forces an immediate repaint, since loading runs
        /// on the UI thread and the window would not otherwise paint in between.
        /// </summary>
        private void UpdateProgress(CynoVia.Toolbox.Forms.frmProgress frmProgress, string updateText)
        {
            frmProgress.lblProgressText.Text = updateText;
            frmProgress.progressBar1.PerformStep();
            frmProgress.Refresh();
        }

        /// <summary>
        /// F5 asks the same confirmation as the Refresh Data button. e.Handled is set only when the
        /// user confirms; every other key passes through.
        /// </summary>
        private void frmtestMaterialManager_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    if (MessageBox.Show("Refresh Material Manager?", "Refresh", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        RefreshDataView(true);
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Each control saves its own grid layout before the form closes. The null-conditional
        /// calls cover controls never built when ReLoadData closed the form early.
        /// </summary>
        private void frmtestMaterialManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            _activitiesGrid?.SaveLayout();
            _categoriesGrid?.SaveLayout();
            CollectedGridModule?.SaveLayout();
            _componentsGrid?.SaveLayout();
            _packagesGrid?.SaveLayout();
            _rolloutGrid?.SaveLayout();
            _activityUseGrid?.SaveLayout();
            _validate?.SaveLayout();

            _subPackageGrid?.SaveLayout();
            _subComponentGrid?.SaveLayout();
            _unitsGrid?.SaveLayout();
            _bomUseGrid?.SaveLayout();
            _bomPhaseGrid?.SaveLayout();
            _calcRulesGrid?.SaveLayout();
            _locationGrid?.SaveLayout();
            _optionRulesGrid?.SaveLayout();
        }

        private void btnSubPackages_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(SubPackagesPanelName);
        }

        private void btnSubComponents_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(SubComponentsPanelName);
        }

        /// <summary>
        /// Reset Panel Arrangement: after confirmation it clears all dock panels, deletes the saved
        /// layout and calls LoadAllPanes. With no file present, that builds new controls but no
        /// panels, so every panel stays hidden until reopened from the menu.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show("This command will reset the panel arrangement in Material Manager back to the default condition (turns off visibility of all panels).  There is no undo.  Are you sure you want to reset the Layouts?", "Material Manager Panel Reset", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                dockManager.Clear();
                if (File.Exists(_materialManagerSettingsFile))
                {
                    File.Delete(_materialManagerSettingsFile);
                }
                LoadAllPanes();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reset All Grid Layouts: GridTools resets the stored layouts first.
        /// RefreshDataView(false) then reloads the views without reloading master data and without
        /// showing the progress window.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show("This action will reset grid layouts for all Material Manager tables to the default state.  There is no undo.  Are you sure you want to reset the Layouts?", "Material Manager Grid Layout Reset", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                CynoVia.Tools.GridTools.ResetAllMaterialLayouts();
                Cursor = Cursors.WaitCursor;
                RefreshDataView(false);
                Cursor = Cursors.Default;
            }
        }

        private void btnBOMUse_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(BomUsePanelName);
        }

        private void btnBOMPhase_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(BomPhasePanelName);
        }

        private void btnCalcRules_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(CalcRulesPanelName);
        }

        private void btnLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(LocationPanelName);
        }

        private void btnOptionRules_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowHidePanel(OptionRulesPanelName);
        }

        /// <summary>
        /// Wired to the Error Log button (btnErrorLog), not to barButtonItem3. It opens the error
        /// log without blocking the form.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            CynoVia.ErrorControls.Forms.frmErrorLog form = new CynoVia.ErrorControls.Forms.frmErrorLog();
                form.Show();
        }

        /// <summary>
        /// Opens the connection dialog modally and subscribes ConnectionForm_FormClosed to its
        /// FormClosed event.
        /// </summary>
        private void btnConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            CynoVia.Forms.frmSettingDatabaseConnection connection = new CynoVia.Forms.frmSettingDatabaseConnection();
            connection.FormClosed += ConnectionForm_FormClosed;
            connection.ShowDialog();
        }

        void ConnectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Reachable only in standalone mode, where InitalizeForStandalone makes the Settings
        /// button visible.
        /// </summary>
        private void btnSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmSettings settingsform = new frmSettings(true, null, null, null, null, null, null);
            settingsform.ShowDialog();
        }

        /// <summary>
        /// Disposing the components container also disposes dockManager and barManager, since both
        /// were constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of the bar manager, main menu, dock manager and form events. The main
        /// menu's link order fixes the ItemLinks indices used in ReLoadData. The System Data
        /// submenu holds the grid buttons, and Help holds the reset and connection commands. The
        /// Load, KeyDown, FormClosing and FormClosed handlers of this form are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.btnSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnConnect = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.btnMasterTree = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollected = new DevExpress.XtraBars.BarButtonItem();
            this.btnRollOut = new DevExpress.XtraBars.BarButtonItem();
            this.btnValidate = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.btnActivities = new DevExpress.XtraBars.BarButtonItem();
            this.btnActivityUse = new DevExpress.XtraBars.BarButtonItem();
            this.btnBOMUse = new DevExpress.XtraBars.BarButtonItem();
            this.btnBOMPhase = new DevExpress.XtraBars.BarButtonItem();
            this.btnCategories = new DevExpress.XtraBars.BarButtonItem();
            this.btnCalcRules = new DevExpress.XtraBars.BarButtonItem();
            this.btnComponents = new DevExpress.XtraBars.BarButtonItem();
            this.btnSubComponents = new DevExpress.XtraBars.BarButtonItem();
            this.btnLocation = new DevExpress.XtraBars.BarButtonItem();
            this.btnPackages = new DevExpress.XtraBars.BarButtonItem();
            this.btnSubPackages = new DevExpress.XtraBars.BarButtonItem();
            this.btnOptionRules = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnits = new DevExpress.XtraBars.BarButtonItem();
            this.btnErrorLog = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnAbout = new DevExpress.XtraBars.BarButtonItem();
            this.btnConnection = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnObjectDefaults = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.lblActiveJob = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelContainer = new DevExpress.XtraBars.Docking.DockPanel();
            this.realTimeSource1 = new DevExpress.Data.RealTimeSource();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.MenuManager = this.barManager;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnValidate,
            this.btnMasterTree,
            this.btnComponents,
            this.btnPackages,
            this.btnCollected,
            this.btnRollOut,
            this.btnCategories,
            this.btnActivities,
            this.btnActivityUse,
            this.btnObjectDefaults,
            this.btnHelp,
            this.btnAbout,
            this.btnConnection,
            this.btnRefresh,
            this.btnSubPackages,
            this.btnSubComponents,
            this.barSubItem1,
            this.barSubItem2,
            this.barButtonItem1,
            this.barSubItem3,
            this.barSubItem4,
            this.barButtonItem2,
            this.btnUnits,
            this.btnBOMUse,
            this.btnBOMPhase,
            this.btnCalcRules,
            this.btnLocation,
            this.btnOptionRules,
            this.btnErrorLog,
            this.barEditItem1,
            this.barButtonItem3,
            this.btnConnect,
            this.lblActiveJob,
            this.barEditItem2,
            this.barEditItem3,
            this.btnSettings});
            this.barManager.MainMenu = this.bar;
            this.barManager.MaxItemId = 41;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemHyperLinkEdit1,
            this.repositoryItemHyperLinkEdit2});
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.FloatLocation = new System.Drawing.Point(2021, 145);
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnConnect),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMasterTree, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCollected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRollOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnValidate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnErrorLog, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true)});
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.Text = "Main menu";
            // 
            // btnSettings
            // 
            this.btnSettings.Caption = "Settings";
            this.btnSettings.Id = 40;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSettings_ItemClick);
            // 
            // btnConnect
            // 
            this.btnConnect.Caption = "Connection";
            this.btnConnect.Id = 33;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnConnect_ItemClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.ActAsDropDown = true;
            this.btnRefresh.Caption = "Refresh Data";
            this.btnRefresh.Id = 11;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefresh_ItemClick);
            // 
            // btnMasterTree
            // 
            this.btnMasterTree.Caption = "Material Tree";
            this.btnMasterTree.Id = 1;
            this.btnMasterTree.Name = "btnMasterTree";
            this.btnMasterTree.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMasterTree_ItemClick);
            // 
            // btnCollected
            // 
            this.btnCollected.Caption = "Collected";
            this.btnCollected.Id = 4;
            this.btnCollected.Name = "btnCollected";
            this.btnCollected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollected_ItemClick);
            // 
            // btnRollOut
            // 
            this.btnRollOut.Caption = "RollOut";
            this.btnRollOut.Id = 5;
            this.btnRollOut.Name = "btnRollOut";
            this.btnRollOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRollOut_ItemClick);
            // 
            // btnValidate
            // 
            this.btnValidate.Caption = "Validation";
            this.btnValidate.Id = 0;
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnValidate_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "System Data";
            this.barSubItem3.Id = 18;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnActivities),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnActivityUse),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBOMUse),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBOMPhase),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCategories),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCalcRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnComponents),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSubComponents),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLocation),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPackages),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSubPackages),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOptionRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUnits)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // btnActivities
            // 
            this.btnActivities.Caption = "Activities";
            this.btnActivities.Id = 7;
            this.btnActivities.Name = "btnActivities";
            this.btnActivities.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnActivities_ItemClick);
            // 
            // btnActivityUse
            // 
            this.btnActivityUse.Caption = "Activity Uses";
            this.btnActivityUse.Id = 8;
            this.btnActivityUse.Name = "btnActivityUse";
            this.btnActivityUse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMore_ItemClick);
            // 
            // btnBOMUse
            // 
            this.btnBOMUse.Caption = "BOM Uses";
            this.btnBOMUse.Id = 24;
            this.btnBOMUse.Name = "btnBOMUse";
            this.btnBOMUse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBOMUse_ItemClick);
            // 
            // btnBOMPhase
            // 
            this.btnBOMPhase.Caption = "BOM Phases";
            this.btnBOMPhase.Id = 25;
            this.btnBOMPhase.Name = "btnBOMPhase";
            this.btnBOMPhase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBOMPhase_ItemClick);
            // 
            // btnCategories
            // 
            this.btnCategories.Caption = "Categories";
            this.btnCategories.Id = 6;
            this.btnCategories.Name = "btnCategories";
            this.btnCategories.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCategories_ItemClick);
            // 
            // btnCalcRules
            // 
            this.btnCalcRules.Caption = "Calc Rules";
            this.btnCalcRules.Id = 26;
            this.btnCalcRules.Name = "btnCalcRules";
            this.btnCalcRules.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCalcRules_ItemClick);
            // 
            // btnComponents
            // 
            this.btnComponents.Caption = "Components";
            this.btnComponents.Id = 2;
            this.btnComponents.Name = "btnComponents";
            this.btnComponents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnComponents_ItemClick);
            // 
            // btnSubComponents
            // 
            this.btnSubComponents.Caption = "Component Links";
            this.btnSubComponents.Id = 13;
            this.btnSubComponents.Name = "btnSubComponents";
            this.btnSubComponents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSubComponents_ItemClick);
            // 
            // btnLocation
            // 
            this.btnLocation.Caption = "Locations";
            this.btnLocation.Id = 27;
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLocation_ItemClick);
            // 
            // btnPackages
            // 
            this.btnPackages.Caption = "Packages";
            this.btnPackages.Id = 3;
            this.btnPackages.Name = "btnPackages";
            this.btnPackages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPackages_ItemClick);
            // 
            // btnSubPackages
            // 
            this.btnSubPackages.Caption = "Package Links";
            this.btnSubPackages.Id = 12;
            this.btnSubPackages.Name = "btnSubPackages";
            this.btnSubPackages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSubPackages_ItemClick);
            // 
            // btnOptionRules
            // 
            this.btnOptionRules.Caption = "Option Conditions";
            this.btnOptionRules.Id = 28;
            this.btnOptionRules.Name = "btnOptionRules";
            this.btnOptionRules.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOptionRules_ItemClick);
            // 
            // btnUnits
            // 
            this.btnUnits.Caption = "Units";
            this.btnUnits.Id = 22;
            this.btnUnits.Name = "btnUnits";
            this.btnUnits.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnits_ItemClick);
            // 
            // btnErrorLog
            // 
            this.btnErrorLog.Caption = "Error Log";
            this.btnErrorLog.Id = 30;
            this.btnErrorLog.Name = "btnErrorLog";
            this.btnErrorLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Help";
            this.barSubItem4.Id = 19;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAbout),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnConnection)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // btnHelp
            // 
            this.btnHelp.Caption = "Help";
            this.btnHelp.Id = 10;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Reset Panel Arrangement";
            this.barButtonItem1.Id = 17;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Reset All Grid Layouts";
            this.barButtonItem2.Id = 21;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // btnAbout
            // 
            this.btnAbout.Caption = "About";
            this.btnAbout.Id = 33;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAbout_ItemClick);
            // 
            // btnConnection
            // 
            this.btnConnection.Caption = "Connection";
            this.btnConnection.Id = 34;
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnConnection_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(1415, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 669);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(1415, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 647);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1415, 22);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 647);
            // 
            // btnObjectDefaults
            // 
            this.btnObjectDefaults.Caption = "Object Defaults";
            this.btnObjectDefaults.Id = 9;
            this.btnObjectDefaults.Name = "btnObjectDefaults";
            this.btnObjectDefaults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnObjectDefaults_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Components";
            this.barSubItem1.Id = 14;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Packages";
            this.barSubItem2.Id = 15;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 31;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "barButtonItem3";
            this.barButtonItem3.Id = 32;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // lblActiveJob
            // 
            this.lblActiveJob.Caption = "Active Job:";
            this.lblActiveJob.Id = 36;
            this.lblActiveJob.Name = "lblActiveJob";
            // 
            // barEditItem2
            // 
            this.barEditItem2.Caption = "Set Active Job:";
            this.barEditItem2.Edit = this.repositoryItemHyperLinkEdit1;
            this.barEditItem2.Id = 37;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // barEditItem3
            // 
            this.barEditItem3.Caption = "barEditItem3";
            this.barEditItem3.Edit = this.repositoryItemHyperLinkEdit2;
            this.barEditItem3.Id = 38;
            this.barEditItem3.Name = "barEditItem3";
            // 
            // repositoryItemHyperLinkEdit2
            // 
            this.repositoryItemHyperLinkEdit2.AutoHeight = false;
            this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // panelContainer
            // 
            this.panelContainer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
            this.panelContainer.FloatVertical = true;
            this.panelContainer.ID = new System.Guid("effd1bde-8688-4631-aaf3-25c443faeb2a");
            this.panelContainer.Location = new System.Drawing.Point(0, 22);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.OriginalSize = new System.Drawing.Size(920, 221);
            this.panelContainer.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Top;
            this.panelContainer.SavedIndex = 0;
            this.panelContainer.Size = new System.Drawing.Size(920, 221);
            this.panelContainer.Tabbed = true;
            this.panelContainer.Text = "panelContainer";
            this.panelContainer.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // realTimeSource1
            // 
            this.realTimeSource1.DisplayableProperties = null;
            this.realTimeSource1.UseWeakEventHandler = true;
            // 
            // frmMaterialManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1415, 669);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmMaterialManager";
            this.Text = "Material Manager";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmtestMaterialManager_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmtestMaterialManager_FormClosed);
            this.Load += new System.EventHandler(this.frmtestMaterialManager_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmtestMaterialManager_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
