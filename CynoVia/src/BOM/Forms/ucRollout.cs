using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.ErrorControls;
using SyneTo.BOM;
using SyneTo.Tools;
using LANROTROBlackpointGeneral.Tools;
using CynoVia.BOM.Forms;
using CynoVia.Melvofen;
using CynoVia.Melvofen.Utilities;
using CynoVia.Options.Forms;
using CynoVia.Toolbox.Forms;
using CynoVia.Tools;
using VelnoVex;
using VelnoVex.BOM;
using VelnoVex.ErrorControls;
using VelnoVex.Melvofen;
using VelnoVex.Melvofen.MelvofenObjects;
using VelnoVex.Settings;
using VelnoVex.Tools;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using CynoVia.Tools.UIExtensions;
using BusinessUnit = VelnoVex.BOM.BusinessUnit;


namespace CynoVia.BOM.Forms
{
    public class ucRollout : BaseMaterialGrid
    {
        private BusinessUnit _activeBusinessUnit = new BusinessUnit();
        private BusinessUnit _priorBusinessUnit = new BusinessUnit();
        public RolloutBOM RollBOM;
        private List<VelnoVex.Melvofen.MelvofenObjects.BusinessUnit> _melvofenBusinessUnits;

        private const string _STR_REPORT_VIEWER = "Report Viewer";
        private const string _STR_REPORT_EDITOR = "Report Editor";
        private const string _STR_EXPORT_COMPARE = "Export for Comparison";
        private const string _STR_SELECT_REPORT_FORMAT = "Select Report Format";
        private const string _STR_MATERIAL_CALC_REPORT = "Material Calc. Report";
        private const string _STR_DIRECT = "Export to XML - Direct";
        private const string _STR_EXPORT_EXPANDED = "Export to XML - Expanded";
        private const string _STR_DATA_EXCEL_FILES = "Generate SAPPHIRE Build Data Excel Files";
        private const string _STR_EXPORT_WEB_PORTAL = "Export to Web Portal";
        private const string _STR_EXPORT_REPORT_DATA = "Export Sample Report Data";

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gcRollout;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRollout;
        private ucSelectBU ucSelectBU1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarButtonItem btnSelectOptions;
        private DevExpress.XtraBars.BarButtonItem btnRollOut;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem btnSetOptions;
        private DevExpress.XtraBars.BarButtonItem btnActiveBusinessUnit;
        private DevExpress.XtraBars.BarListItem btnReports;
        private DevExpress.XtraBars.BarListItem btnExports;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer;
        private System.Windows.Forms.Panel pnlBusinessUnit;
        private System.Windows.Forms.Button btnCollapse;
        private System.Windows.Forms.Button btnExpand;
        private DevExpress.XtraBars.BarToggleSwitchItem togSolve;
        private DevExpress.XtraBars.BarToggleSwitchItem togConsolidate;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarButtonItem bbtnImportRollout;

        public ucRollout(ref RolloutBOM rbom, IMaterialManagerObserver observer)
            : base(observer)
        {
            RollBOM = rbom;
            Load += UcRollout_Load;
        }

        /// <summary>
        /// Designer controls are created on Load rather than in the constructor, so no designer
        /// field exists until the control first loads.
        /// </summary>
        private void UcRollout_Load(object sender, EventArgs e)
        {
            InitializeComponent();
            InitialFormSettings();
            // InitializeComponent adds ucRollout_Load to the Load being raised now, too late to run.
            ucRollout_Load(sender, e);
        }

        private void ucRollout_Load(object sender, EventArgs e)
        {
            LoadLayout();
            // When solving is already on, the solve toggle is hidden. Otherwise the business unit
            // picker is hidden instead.
            if (RollBOM.ApplySolve)
            {
                togSolve.Visibility = BarItemVisibility.Never;
            }
            else
            {
                btnActiveBusinessUnit.Visibility = BarItemVisibility.Never;
            }

            _activeBusinessUnit = new BusinessUnit(BusinessUnitTools.GetActiveBusinessUnit());
            // The prior unit refers to the same object as the active one until a new unit is
            // checked.
            _priorBusinessUnit = _activeBusinessUnit;
            btnActiveBusinessUnit.Caption = ActiveBusinessUnitLabel();
            ucSelectBU1.tlBusinessUnit.RebuildTree();
            ucSelectBU1.tlBusinessUnit.CheckActiveBusinessUnit(_activeBusinessUnit.BusinessUnitID);
            // Radio mode keeps a single business unit checked in the tree.
            ucSelectBU1.RadioMode = true;
            ucSelectBU1.tlBusinessUnit.AfterCheckNode += tlBusinessUnit_AfterCheckNode;
        }
        
        protected override void InitialFormSettings()
        {            
            InitialSetup(gvRollout);
            btnReports.Strings.Clear();
            btnExports.Strings.Clear();
            btnReports.Strings.Add(_STR_REPORT_VIEWER);
            btnReports.Strings.Add(_STR_SELECT_REPORT_FORMAT);
            btnReports.Strings.Add(_STR_MATERIAL_CALC_REPORT);
            btnReports.Strings.Add(_STR_REPORT_EDITOR);
            btnExports.Strings.Add(_STR_EXPORT_COMPARE);
            btnExports.Strings.Add(_STR_DIRECT);
            btnExports.Strings.Add(_STR_EXPORT_EXPANDED);
            btnExports.Strings.Add(_STR_EXPORT_REPORT_DATA);
            btnExports.Strings.Add(_STR_DATA_EXCEL_FILES);
            if (!IsTogConsalidateEnable())
            {
                togConsolidate.Visibility = BarItemVisibility.Never;
            }
            togSolve.Checked = RollBOM.ApplySolve;
            SetSolveToggleText();
            SetConsolidateToggleText();
            SetEditable(false);

            // The table and its columns must exist before the layout is applied and the row count
            // is set.
            InitalizeRolloutTable();
            LoadLayout();
            GridView.ColumnFilterChanged += GridView_ColumnFilterChanged;
            SetRowCount(true);
        }

        private void InitalizeRolloutTable()
        {
            // The layout file name must be set before the layout is loaded, because LoadLayout
            // reads from it.
            SetLayoutFile("Layout_MaterialManager_Rollout");
            SetDataTable(RollBOM.RolloutDataTable);

            HideColumn("CollectedID", "ComponentID");

            // Columns are generated from the data only when neither the saved layout nor the table
            // supplied any.
            if (GridView.Columns.Count == 0)
            {
                GridView.PopulateColumns();
            }

            //format number display grids
            GridView.Columns["Cost"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The "c2" format shows currency with two decimals in the current culture, e.g. 1234.5
            // as $1,234.50 under en-US. This assumes the table has Cost and UnitCost columns.
            GridView.Columns["Cost"].DisplayFormat.FormatString = "c2";
            GridView.Columns["UnitCost"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridView.Columns["UnitCost"].DisplayFormat.FormatString = "c2";
        }

        private bool IsTogConsalidateEnable()
        {
            bool _isEnable;
            // An unparseable or missing setting leaves _isEnable false. Consolidation is offered
            // only when both the project setting and the collected objects allow it.
            bool.TryParse(GeneralSettings.GetProjectSettingValue(Definitions.ProjectSettingsKey.CollectOptions), out _isEnable);
            return RollBOM.CollectedObjects.CollectOptions & _isEnable;
        }

        private void PerformRollout()
        {
            GridView.BeginUpdate();
            GeneralFormTools.SetWaitCursor();

            var watch = new Stopwatch();
            watch.Start();

            var rollout = new RolloutBOM(false);

            if (ParentForm is frmMaterialManager)
            {
                var mgrForm = (frmMaterialManager)(ParentForm);
            }
            else if (ParentForm is DevExpress.XtraBars.Docking.FloatForm)
            {
                var mgrForm = (frmMaterialManager)(ParentForm.Owner);
            }

            rollout.SelectedOptionsTable = RollBOM.SelectedOptionsTable;
            
            var r = rollout.RunRollout(RollBOM.CollectedObjects.CollectedDataSet, RollBOM.ApplySolve);
            // Errors from the rollout go to the error log; they do not stop the grid from
            // refreshing with whatever table the rollout produced.
            SBErrorLog.CreateEntriesAndNotify(r.Data);

            RollBOM.RolloutDataTable = rollout.RolloutDataTable;
            // The unmerged backup is kept because the selective Material Calc Report matches
            // selected rows against it.
            RollBOM.dtCollectedUnmergedBackup = rollout.dtCollectedUnmergedBackup;

            // Consolidation runs on a copy, and the result replaces the rollout table only after
            // optimization finishes. The progress bar range is 1 to 1000.
            if (togConsolidate.Checked)
            {
                using (var prog = new frmProgress(1, 1000, "Optimizing..."))
                {
                    prog.Show();
                    var rolloutTable = RollBOM.RolloutDataTable.Copy();
                    var checkOptions = false;

                    MaterialTools.RolloutOptimization(ref rolloutTable, true, checkOptions, prog.SetValues,
                        prog.PerformStep, prog.PerformStep, prog.SetLabel);

                    RollBOM.RolloutDataTable = rolloutTable;
                    prog.Close();
                }
            }
            watch.Stop();
            watch.Elapsed.ToString();


            RefreshDataView(true);
            GridView.BestFitMaxRowCount = 10;
            GridView.BestFitColumns();
            GeneralFormTools.ResetCursor();
            GridView.EndUpdate();
        }

        private void ExportToXML(bool isExpandedRollout)
        {
            var fileName = UITools.GetFileName(false, "Full Rollout(*.xml)|*.xml", "Material Manager Interface", "Export to File");

            if (fileName.Length <= 0) return;

            var expandedRollout = DatabaseTools
                .DataTableJoin(
                    DatabaseTools.DataTableJoin(RollBOM.RolloutDataTable, MasterData.MasterBOMDataSet.Tables["Category"],
                        "Category", "Category"), MasterData.MasterBOMDataSet.Tables["Activity"], "Activity", "Activity");

            // The schema is written so that Import Rollout can read the column types back with
            // ReadXml.
            if (isExpandedRollout)
                expandedRollout.WriteXml(fileName, XmlWriteMode.WriteSchema);
            else
                RollBOM.RolloutDataTable.WriteXml(fileName, XmlWriteMode.WriteSchema);

            MessageBox.Show("XML data exported.", "Successful");
            
        }
   
        private void GenerateMelvofenFiles()
        {
            var collected = RollBOM.CollectedObjects;
            var directory = Path.Combine(collected.ProjectRootDirectory, Definitions.ORDER_OUTPUT_FOLDER);

            if (Tools.FileTools.SelectDirectory(ref directory) != DialogResult.OK) return;

            var watch = new Stopwatch();
            watch.Start();
            
            GeneralFormTools.SetWaitCursor();
            // Without Excel installed nothing is written, but the "finished" message still shows.
            if (ExcelTools.IsExcelInstalled)
            {
                // Only rows that pass the grid's current filter are written, unlike the XML and
                // web portal exports, which use the whole rollout table.
                var filteredTable = DevExpressGridViewExtensions.GetFilteredTable(gvRollout);
                MelvofenExcelTools.WriteMelvofenOutputFiles(directory, filteredTable, collected.ProjectName);
            }
            GeneralFormTools.ResetCursor();

            watch.Stop();
            MessageBox.Show("finished.");
        }

        private void ExportToWebPortal()
        {
            var bomUseList = new List<BOMUse>();
            BOMUse bomUse = null;
            // One BOMUse is sent per rollout row, and every row carries the same project-level
            // ModelID.
            foreach (DataRow row in RollBOM.RolloutDataTable.Rows)
            {
                bomUse = new BOMUse();
                bomUse.BOMID = row["UPMCode"].ToString();
                bomUse.BUnitID = GetMelvofenBusinessUnitID(row["BusinessUnitID"].ToString());
                bomUse.Condition = row["OptionString"].ToString();
                bomUse.Description= row["Description"].ToString();
                bomUse.ModelID = GeneralSettings.GetProjectSettingValue(Definitions.ProjectSettingsKey.ModelID);
                bomUse.Quantity = Convert.ToDouble(row["Quantity"]);
                bomUse.DrawingID = row["Drawing_ID"].ToString();
                bomUse.Instruction = row["Instruction"].ToString();
                bomUseList.Add(bomUse);
            }

            // This text is shown if the worker never assigns a result.
            string result = "Error sending data to web portal.";

            
            var worker = new MelvofenRequestProgressCancelDialog("Export To Web", "Exporting Bom Uses", () =>
            {
                result = MelvofenAPI.SetBOMUse(bomUseList);
            });
            worker.ShowDialog();

            MessageBox.Show(result);
        }

        private string GetMelvofenBusinessUnitID(string businessUnitID)
        {
            // The portal's unit list is fetched once and then reused for the life of this control.
            if (_melvofenBusinessUnits == null)
            {
                _melvofenBusinessUnits = MelvofenAPI.GetBusinessUnitList();
            }
            // Matches on the third dot-separated part of BUnitRID, e.g. "a.b.12" matches business
            // unit "12". Every unit in the rollout must have a match, because FirstOrDefault
            // yields null when none does.
            var unit = _melvofenBusinessUnits.FirstOrDefault(bu => bu.BUnitRID.Split('.')[2] == businessUnitID);
            return unit.BUnitID;
        }

        private void GenerateReportSampleData()
        {
            // Report data needs a rollout, so one is run first if the table is empty.
            CheckRolloutRun();

            var reportData = RollBOM.GenerateDataForReport();
            var fileName = UITools.GetFileName("ReportData", "XML | *.xml", "xml", RollBOM.CollectedObjects.ProjectRootDirectory);
            if (fileName.Length <= 0) return;

            reportData.WriteXml(fileName, XmlWriteMode.WriteSchema);
        }

        private void ReportExport()
        {
            try
            {
                CheckRolloutRun();

                // The report layout comes from the path saved by Select Report Format. Any failure
                // is logged as a warning and not rethrown.
                var report = XtraReport.FromFile(GeneralSettings.GetUserSettingValue(Definitions.UserSettingsKey.RolloutReport));
                report.SetRolloutDataSource(RollBOM);
                var tool = new ReportPrintTool(report);
                tool.ShowPreviewDialog();
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Warning, "ucRollout", "Report", ex.Message);
            }
        }

        /// <summary>
        /// Only the first row's Cost is checked: an empty table gets a full rollout with the grid
        /// refreshed, and a blank Cost reruns the rollout on RollBOM in place.
        /// </summary>
        private void CheckRolloutRun()
        {
            //if the user decided to export a report without performing a rollout, automatically do so
            if (RollBOM.RolloutDataTable.Rows.Count == 0)
            {
                PerformRollout();
            }

            else if (RollBOM.RolloutDataTable.Rows[0]["Cost"].ToString().Length == 0)
            {
                RollBOM.RunRollout(RollBOM.CollectedObjects.CollectedDataSet, RollBOM.ApplySolve);
            }
        }

        private void ChangeReportFormat()
        {
            try
            {
                var dialog = new OpenFileDialog
                {
                    Filter = @"Sql Report files (*.repx)|*.repx|All files (*.*)|*.*",
                    FilterIndex = 1,
                };

                dialog.ShowDialog();
                var reportFile = dialog.FileName;
                dialog.Dispose();

                // A cancelled dialog leaves FileName empty, and the stored report path is then
                // kept.
                if (reportFile.Length <= 0) return;

                GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.RolloutReport, reportFile, true);
                reportFile = reportFile.Substring(reportFile.LastIndexOf("\\") + 1);
                reportFile = reportFile.Replace(".repx", string.Empty);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Warning, "ucRollout", "Change Report Format", ex.Message);
            }
        }

        private void MaterialCalcReport()
        {
            GeneralFormTools.SetWaitCursor();
            // A rollout runs first when the grid shows no rows. Selecting everything lets the
            // selection-based report cover every visible row.
            if (GridView.RowCount < 1)
            {
                PerformRollout();
            }
            GridView.SelectAll();
            SelectionMaterialCalcReport();
            GridView.ClearSelection();
            GeneralFormTools.ResetCursor();
        }

        #region Events

        private void togSolve_ItemClick(object sender, ItemClickEventArgs e)
        {
            // ApplySolve follows the toggle, but it takes effect only at the next rollout.
            RollBOM.ApplySolve = togSolve.Checked;
            SetSolveToggleText();
        }

        /// <summary>
        /// The consolidate toggle is read only when a rollout runs, so changing it leaves the
        /// current grid as it is.
        /// </summary>
        private void togConsolidate_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetConsolidateToggleText();
        }

        private void btnSelectOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both option tables are loaded before the option form opens.
            MasterData.LoadTable("MasterOptions", MasterData.MasterOptionsDataSet);
            MasterData.LoadTable("ModelOptions", MasterData.MasterOptionsDataSet);
            
            var frm = new frmOptionSet();
            frm.FormClosed += SelectSolveOptions_FormClosed;
            frm.ShowDialog();
        }

        private void SelectSolveOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ((sender as Form).DialogResult.Equals(DialogResult.OK))
            {
                // Only an OK close replaces the options. A missing SolveOptions table becomes an
                // empty table of that name, so the rollout always gets a table.
                RollBOM.SelectedOptionsTable = MasterData.MasterOptionsDataSet.Tables["SolveOptions"] ?? new DataTable(("SolveOptions"));
            }
        }

        private void btnRollOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformRollout();
        }

        private void btnExports_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            var exportSelected = btnExports.Strings[e.Index];

            switch (exportSelected)
            {
                case _STR_DIRECT:
                    ExportToXML(false);
                    break;
                case _STR_EXPORT_EXPANDED:
                    ExportToXML(true);
                    break;
                case _STR_EXPORT_WEB_PORTAL:
                    ExportToWebPortal();
                    break;
                case _STR_DATA_EXCEL_FILES:
                if (GeneralSettings.UsingMelvofenModel()){
                    GenerateMelvofenFiles();
                } else{
                    MessageBox.Show("This feature is only avaliable for models that are Integrated with the Web Portal");
                }
                    break;
                case _STR_EXPORT_REPORT_DATA:
                    GenerateReportSampleData();
                    break;
                case _STR_EXPORT_COMPARE:
                    var fileName = UITools.GetFileName(false, "Full Rollout(*.xml)|*.xml", "Material Manager Interface", "Export to File");


                    if (!string.IsNullOrWhiteSpace(fileName))
                    {
                        var expandedRollout2 = DatabaseTools
                            .DataTableJoin(RollBOM.RolloutDataTable, MasterData.MasterBOMDataSet.Tables["Category"],
                                "Category", "Category");

                        var expandedRollout3 = DatabaseTools.DataTableJoin(expandedRollout2, MasterData.MasterBOMDataSet.Tables["Activity"], "Activity", "Activity");

                        // When the Category join yields no rows, the raw rollout table is exported
                        // instead, without the Activity join.
                        if (expandedRollout2.Rows.Count == 0)
                        {
                            expandedRollout3 = RollBOM.RolloutDataTable;
                        }


                        if (GeneralMaterialTools.ExportRolloutForComparison(fileName, expandedRollout3))
                            MessageBox.Show(@"XML data exported.", @"Successful");
                        else
                            MessageBox.Show(@"XML data failed to export.", @"Error");
                    }
                    break;
            }
        }

        private void btnReports_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            var reportSelected = btnReports.Strings[e.Index];

            switch (reportSelected)
            {
                case _STR_REPORT_VIEWER:
                    ReportExport();
                    break;
                case _STR_SELECT_REPORT_FORMAT:
                    ChangeReportFormat();
                    break;
                case _STR_MATERIAL_CALC_REPORT:
                    MaterialCalcReport();
                    break;
                case _STR_REPORT_EDITOR:
                    var frm = new DevExReportEditor();
                    frm.Show();
                    break;
            }
        }

        private void gvCollected_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.HitInfo.InRow)
            {
                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Material Calc Report", SelectionMaterialCalc));
            }

            _gv_PopupMenuShowing(sender, e);
        }

        private void SelectionMaterialCalc(object sender, EventArgs e)
        {
            SelectionMaterialCalcReport();
        }

        private void SelectionMaterialCalcReport()
        {
            // The layout is saved first so that the LoadLayout after the table is restored brings
            // back the user's columns and filters.
            SaveLayout();

            GeneralFormTools.SetWaitCursor();

            // The live rollout table is swapped for a copy of the unmerged backup while the report
            // is built, and the copy taken here is put back at the end, so the grid ends up
            // showing the consolidated rollout again.
            var originalTable = RollBOM.RolloutDataTable.Copy();

            RollBOM.RolloutDataTable = RollBOM.dtCollectedUnmergedBackup.Copy();
            var rollSelected = RollBOM.RolloutDataTable.Clone();
            for (var i = 0; i < gvRollout.GetSelectedRows().Length; ++i)
            {
                if (!gvRollout.IsGroupRow(gvRollout.GetSelectedRows()[i]))
                    rollSelected.ImportRow(((DataRowView) (gvRollout.GetRow(gvRollout.GetSelectedRows()[i]))).Row);
            }


            var rolloutResults = RollBOM.RolloutDataTable.Clone();
            foreach (DataRow r in rollSelected.Rows)
            {
                // Single quotes are doubled for the DataTable.Select filter syntax, so a code like
                // A'B becomes 'A''B' inside the expression.
                var upmCode = r["UPMCode"].ToString().Replace("'", "''");
                var optionString = r["OptionString"].ToString();

                DataRow[] rollMatch = null;
                // A row with no option string matches every unmerged row with the same UPMCode. A
                // row with an option string matches only rows with that exact OptionString.
                if (string.IsNullOrWhiteSpace(optionString))
                {
                    rollMatch = RollBOM.dtCollectedUnmergedBackup.Select(string.Format(@"UPMCode ='{0}'", upmCode));
                }
                else
                {
                    rollMatch =
                        RollBOM.dtCollectedUnmergedBackup.Select(string.Format(@"UPMCode ='{0}' and OptionString='{1}'",
                            upmCode,
                            optionString.Replace("'", "''")));
                }

                foreach (var r2 in rollMatch)
                {
                    var id = r2["CollectedId"].ToString();

                    // A collected row can match more than one selected row, so it is imported only
                    // once. Rows.Find needs a primary key, and Clone copies the backup's key.
                    if (rolloutResults.Rows.Find(id) == null)
                    {
                        rolloutResults.ImportRow(r2);
                    }
                }
            }

            try
            {
                // This rollout shares RollBOM's tables by reference, so the Clear below empties
                // the backup copy now held in RollBOM.RolloutDataTable, never
                // dtCollectedUnmergedBackup itself.
                var rollout = new RolloutBOM(false)
                {
                    IsCalcs = true,
                    IsKeepZeroQuantities = true,
                    RolloutDataTable = RollBOM.RolloutDataTable,
                    dtCollectedUnmergedBackup = RollBOM.dtCollectedUnmergedBackup,
                    CollectedObjects = {CollectedDataSet = RollBOM.CollectedObjects.CollectedDataSet},
                };

                rollout.RolloutDataTable.Clear();
                rollout.RolloutDataTable = rolloutResults.Copy();

                var frm = new frmBOMCalcs(rollout, RollBOM.CollectedObjects);
                // The calcs form can flag IsCancel while it is being constructed; it is then
                // disposed without being shown.
                if (frm.IsCancel)
                {
                    frm.Dispose();
                }
                else
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "ucRollout", "SelectionMaterialCalc", string.Empty,
                    ex.ToString());
                MessageBox.Show("Error during creation of selective Material Calc Report: " + ex.ToString());
            }


            // The restore runs after the try/catch, so the original rollout comes back even when
            // building the report fails.
            RollBOM.RolloutDataTable.Clear();
            RollBOM.RolloutDataTable = originalTable.Copy();
            InitalizeRolloutTable();
            LoadLayout();
            GeneralFormTools.ResetCursor();
        }

        private void btnActiveBusinessUnit_ItemClick(object sender, ItemClickEventArgs e)
        {
            popupControlContainer.Visible = !popupControlContainer.Visible;
        }

        #endregion

        #region Methods

        private string ActiveBusinessUnitLabel()
        {
            var label = "Active Business Unit";
            // An ID of 0 or less means no unit is chosen, and the label then shows without a name.
            if (_activeBusinessUnit.BusinessUnitID > 0)
            {
                label += ": " + _activeBusinessUnit.Name;
            }

            return label;
        }

        #endregion

        #region EventHandlers

        private void gcRollout_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the grid closes the business unit popup if it is open.
            if (popupControlContainer.Visible)
            {
                popupControlContainer.Visible = false;
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            ucSelectBU1.tlBusinessUnit.ExpandAll();
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            ucSelectBU1.tlBusinessUnit.CollapseAll();
        }

        private void tlBusinessUnit_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // The selected node's Tag must hold an int business unit ID. The choice is stored
            // through BusinessUnitTools, not only on this screen.
            _activeBusinessUnit = new BusinessUnit((int)ucSelectBU1.SelectedNode.Tag);
            BusinessUnitTools.SetActiveBusinessUnit(_activeBusinessUnit.BusinessUnitID);
            btnActiveBusinessUnit.Caption = ActiveBusinessUnitLabel();
        }

        #endregion

        private void SetSolveToggleText()
        {
            if (RollBOM.ApplySolve)
            {
                togSolve.Caption = "solve options: ON";
            }
            else
            {
                togSolve.Caption = "solve options: OFF";
            }
        }

        private void SetConsolidateToggleText()
        {
            if (togConsolidate.Checked)
            {
                togConsolidate.Caption = "Consolidate : ON";
            }
            else
            {
                togConsolidate.Caption = "Consolidate: OFF";
            }
        }

        private void bbtnImportRollout_ItemClick(object sender, ItemClickEventArgs e)
        {
            var fileName = UITools.GetFileName(false, "XML | *.xml", string.Empty, "xml", RollBOM.CollectedObjects.ProjectRootDirectory);
            if (!string.IsNullOrEmpty(fileName))
            {
                // The collected data is cleared before reading, so afterwards the screen holds
                // only the imported rollout. If the read fails, the new table stays empty and the
                // message reports 0 records.
                RollBOM.RolloutDataTable = new DataTable();
                RollBOM.CollectedObjects.CollectedDataSet.Clear();
                RollBOM.CollectedObjects.CollectedItems.Clear();
                try {
                    RollBOM.RolloutDataTable.ReadXml(fileName);
                    InitalizeRolloutTable();
                    Update();
                }
                catch {
                    //error reading file
                }
                MessageBox.Show(string.Format("Imported ({0}) records", RollBOM.RolloutDataTable.Rows.Count));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRollout));
            this.gcRollout = new DevExpress.XtraGrid.GridControl();
            this.gvRollout = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.btnSelectOptions = new DevExpress.XtraBars.BarButtonItem();
            this.btnRollOut = new DevExpress.XtraBars.BarButtonItem();
            this.btnReports = new DevExpress.XtraBars.BarListItem();
            this.btnExports = new DevExpress.XtraBars.BarListItem();
            this.bbtnImportRollout = new DevExpress.XtraBars.BarButtonItem();
            this.btnActiveBusinessUnit = new DevExpress.XtraBars.BarButtonItem();
            this.togSolve = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.togConsolidate = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnSetOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ucSelectBU1 = new ucSelectBU();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.popupControlContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.pnlBusinessUnit = new System.Windows.Forms.Panel();
            this.btnCollapse = new System.Windows.Forms.Button();
            this.btnExpand = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gcRollout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRollout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer)).BeginInit();
            this.popupControlContainer.SuspendLayout();
            this.pnlBusinessUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcRollout
            // 
            this.gcRollout.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcRollout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcRollout.Location = new System.Drawing.Point(0, 24);
            this.gcRollout.MainView = this.gvRollout;
            this.gcRollout.Name = "gcRollout";
            this.gcRollout.Size = new System.Drawing.Size(966, 545);
            this.gcRollout.TabIndex = 17;
            this.gcRollout.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRollout});
            this.gcRollout.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gcRollout_MouseClick);
            // 
            // gvRollout
            // 
            this.gvRollout.GridControl = this.gcRollout;
            this.gvRollout.Name = "gvRollout";
            this.gvRollout.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvCollected_PopupMenuShowing);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSelectOptions,
            this.btnRollOut,
            this.btnSetOptions,
            this.btnActiveBusinessUnit,
            this.btnReports,
            this.btnExports,
            this.barEditItem1,
            this.togSolve,
            this.togConsolidate,
            this.bbtnImportRollout});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 15;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSelectOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRollOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReports),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExports),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnImportRollout),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnActiveBusinessUnit),
            new DevExpress.XtraBars.LinkPersistInfo(this.togSolve),
            new DevExpress.XtraBars.LinkPersistInfo(this.togConsolidate)});
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // btnSelectOptions
            // 
            this.btnSelectOptions.Caption = "Select Options     ";
            this.btnSelectOptions.Id = 0;
            this.btnSelectOptions.Name = "btnSelectOptions";
            this.btnSelectOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectOptions_ItemClick);
            // 
            // btnRollOut
            // 
            this.btnRollOut.Caption = "RollOut";
            this.btnRollOut.Id = 0;
            this.btnRollOut.Name = "btnRollOut";
            this.btnRollOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRollOut_ItemClick);
            // 
            // btnReports
            // 
            this.btnReports.Caption = "Reports";
            this.btnReports.Id = 4;
            this.btnReports.Name = "btnReports";
            this.btnReports.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.btnReports_ListItemClick);
            // 
            // btnExports
            // 
            this.btnExports.Caption = "Exports";
            this.btnExports.Id = 4;
            this.btnExports.Name = "btnExports";
            this.btnExports.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.btnExports_ListItemClick);
            // 
            // bbtnImportRollout
            // 
            this.bbtnImportRollout.Caption = "Import Rollout";
            this.bbtnImportRollout.Id = 8;
            this.bbtnImportRollout.Name = "bbtnImportRollout";
            this.bbtnImportRollout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnImportRollout_ItemClick);
            // 
            // btnActiveBusinessUnit
            // 
            this.btnActiveBusinessUnit.Caption = "Active Business Unit";
            this.btnActiveBusinessUnit.Id = 3;
            this.btnActiveBusinessUnit.Name = "btnActiveBusinessUnit";
            this.btnActiveBusinessUnit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnActiveBusinessUnit_ItemClick);
            // 
            // togSolve
            // 
            this.togSolve.BindableChecked = true;
            this.togSolve.Caption = "solve options";
            this.togSolve.Checked = true;
            this.togSolve.Id = 7;
            this.togSolve.Name = "togSolve";
            toolTipTitleItem1.Text = "Consolidate the rollout based on option code logic";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.togSolve.SuperTip = superToolTip1;
            this.togSolve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.togSolve_ItemClick);
            // 
            // togConsolidate
            // 
            this.togConsolidate.Caption = "Consolidate";
            this.togConsolidate.Id = 8;
            this.togConsolidate.Name = "togConsolidate";
            this.togConsolidate.SuperTip = superToolTip1;
            this.togConsolidate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.togConsolidate_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(966, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 569);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(966, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 545);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(966, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 545);
            // 
            // btnSetOptions
            // 
            this.btnSetOptions.Id = 5;
            this.btnSetOptions.Name = "btnSetOptions";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "solve options";
            this.barEditItem1.Edit = this.repositoryItemCheckEdit1;
            this.barEditItem1.Id = 6;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // ucSelectBU1
            // 
            this.ucSelectBU1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSelectBU1.Location = new System.Drawing.Point(0, 0);
            this.ucSelectBU1.Name = "ucSelectBU1";
            this.ucSelectBU1.RadioMode = false;
            this.ucSelectBU1.Size = new System.Drawing.Size(362, 309);
            this.ucSelectBU1.TabIndex = 16;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // popupControlContainer
            // 
            this.popupControlContainer.AutoSize = true;
            this.popupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer.Controls.Add(this.ucSelectBU1);
            this.popupControlContainer.Controls.Add(this.pnlBusinessUnit);
            this.popupControlContainer.Location = new System.Drawing.Point(209, 22);
            this.popupControlContainer.Manager = this.barManager;
            this.popupControlContainer.Name = "popupControlContainer";
            this.popupControlContainer.Size = new System.Drawing.Size(362, 339);
            this.popupControlContainer.TabIndex = 22;
            this.popupControlContainer.Visible = false;
            // 
            // pnlBusinessUnit
            // 
            this.pnlBusinessUnit.Controls.Add(this.btnCollapse);
            this.pnlBusinessUnit.Controls.Add(this.btnExpand);
            this.pnlBusinessUnit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBusinessUnit.Location = new System.Drawing.Point(0, 309);
            this.pnlBusinessUnit.Name = "pnlBusinessUnit";
            this.pnlBusinessUnit.Size = new System.Drawing.Size(362, 30);
            this.pnlBusinessUnit.TabIndex = 1;
            // 
            // btnCollapse
            // 
            this.btnCollapse.Location = new System.Drawing.Point(184, 3);
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Size = new System.Drawing.Size(165, 23);
            this.btnCollapse.TabIndex = 1;
            this.btnCollapse.Text = "Collapse All";
            this.btnCollapse.UseVisualStyleBackColor = true;
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // btnExpand
            // 
            this.btnExpand.Location = new System.Drawing.Point(5, 3);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(173, 23);
            this.btnExpand.TabIndex = 0;
            this.btnExpand.Text = "Expand All";
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // ucRollout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupControlContainer);
            this.Controls.Add(this.gcRollout);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucRollout";
            this.Size = new System.Drawing.Size(966, 569);
            this.Load += new System.EventHandler(this.ucRollout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcRollout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRollout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer)).EndInit();
            this.popupControlContainer.ResumeLayout(false);
            this.pnlBusinessUnit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
