/*
 * Shows one table of a rollout BOM's collected dataset at a time in a grid, picked from a lookup
 * in the toolbar, and offers import, export, model highlighting and per-selection material
 * calculation. InitialFormSettings builds the lookup from the dataset's table names, and
 * barGrid_EditValueChanged binds the chosen table and stores its name in _selection, which the
 * popup menu, the calc report and GetSelectionObjectType all read. Imports append to or replace
 * the shared CollectedDataSet, then reload a sibling validation control and rerun
 * InitialFormSettings so the lookup lists any new tables. The calc path copies the selected rows
 * and related tables into a separate RolloutBOM, processes it and shows the result in a report
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Menu;
using System.IO;
using LANROTROBlackpointGeneral.ErrorControls;

using SyneTo.BOM;
using SyneTo.Tools;

using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;

using CynoVia.Enumerations;
using CynoVia.Tools;
using CynoVia.Melvofen.Utilities;

using VelnoVex.ErrorControls;
using VelnoVex.Tools;
using VelnoVex.Melvofen;
using DevExpress.XtraEditors;


namespace CynoVia.BOM.Forms
{
    public partial class ucCollected : BaseMaterialGrid
    {
        /// <summary>
        /// Name of the table bound to the grid, and the key into CollectedDataSet.Tables; empty
        /// until a lookup value is chosen, and GenerateSelectiveMaterialCalcReport points it at
        /// other tables for a while and restores it afterwards.
        /// </summary>
        private string _selection = string.Empty;

        /// <summary>
        /// Shared with the owner: imports, exports and the calc report all read or replace
        /// CollectedObjects.CollectedDataSet on this same object.
        /// </summary>
        public RolloutBOM RollBOM;

        public ucCollected(ref RolloutBOM rollBOM, IMaterialManagerObserver observer) : base(observer)
        {
            // Must be set before InitialFormSettings runs, because SetupCollectedDropdown reads
            // the dataset's tables.
            this.RollBOM = rollBOM;
            InitializeComponent();
            InitialFormSettings();
        }

        #region Events
        //--------------------------------------------
        // Events
        //--------------------------------------------

        #region Form Level
        /// <summary>
        /// Sets up generalized things for the form.
        /// </summary>
        protected override void InitialFormSettings()
        {
            // Also runs again after every import, so the dropdown is rebuilt from whatever tables
            // the dataset then holds.
            InitialSetup(gvCollected);

            HideCollectedColumns();
            SetupCollectedDropdown();

            //set this grid up to be multi selecting.
            EnableMultiSelect();

            //This sets the data table to be uneditable.
            SetEditable(false);

            // Cleared before refilling because this method is rerun after imports; the order must
            // match BarImportItem, since barImportMenu_ListItemClick switches on e.Index, the
            // position in this list.
            barImportMenu.Strings.Clear();
            barImportMenu.Strings.Add("Import Native XML - Append");
            barImportMenu.Strings.Add("Import Native XML - New");
            barImportMenu.Strings.Add("Import Custom Excel Data - Append");
            barImportMenu.Strings.Add("Import Custom Excel Data - New");

            // Order must match BarReports, which btnReports_ListItemClick compares with e.Index.
            btnReports.Strings.Clear();
            btnReports.Strings.Add("Export to XML");
            btnReports.Strings.Add("Export for Comparison XML");

            GridView.ColumnFilterChanged += new EventHandler(GridView_ColumnFilterChanged);
            SetRowCount(true);
        }

        /// <summary>
        /// Called again after each table switch so a newly bound table also has its internal key
        /// columns hidden.
        /// </summary>
        private void HideCollectedColumns()
        {
            string[] fieldNames = { "ID", "ParentObjectClassId" };
            HideColumn(fieldNames);
        }


        /// <summary>
        /// Sets up the data source of the GridLookUpEdit that contains the
        /// object names and translation for the tables.
        /// </summary>
        private void SetupCollectedDropdown()
        {

            // One row per table in CollectedDataSet: MappedCode keeps the table name as the key
            // and Name the display name from the item definitions, so a table named ACA_WALL
            // yields a row whose MappedCode is ACA_WALL.
            DataTable dt = new DataTable();
            dt.Columns.Add("MappedCode");
            dt.Columns.Add("Name");

            //need to build the datasource for the repository item.
            foreach (DataTable table in RollBOM.CollectedObjects.CollectedDataSet.Tables)
            {
                DataRow dr = dt.NewRow();
                dr["MappedCode"] = table.TableName;

                dr["Name"] = RollBOM.CollectedObjects.ItemDefinitionsBC.GetDefinitionNameFromMappedName(table.TableName);

                dt.Rows.Add(dr);
            }

            dt.AcceptChanges();//necessary to populate rows. Otherwise I'll get an error.


            //The need to do this is magical to me.
            RepositoryItemGridLookUpEdit shaky = new RepositoryItemGridLookUpEdit();
            shaky.DataSource = dt;
            shaky.ValueMember = "Name";
            shaky.PopulateViewColumns();

            //build and configure the editing controller.
            this.repositoryItemGridLookUpEdit.DataSource = dt;
            // With MappedCode as value member, barGrid.EditValue becomes the raw table name that
            // barGrid_EditValueChanged uses as the DataSet index, while users see only Name.
            this.repositoryItemGridLookUpEdit.ValueMember = "MappedCode";
            this.repositoryItemGridLookUpEdit.DisplayMember = "Name";
            this.repositoryItemGridLookUpEdit.NullValuePrompt = "Selection";
            this.repositoryItemGridLookUpEdit.InitializeLifetimeService();
            // Creates one view column per lookup column; the loop below then hides every column
            // but Name, so the popup lists only display names sorted A to Z.
            this.repositoryItemGridLookUpEdit.PopulateViewColumns();
            repositoryItemGridLookUpEdit.View.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName != "Name")
                {
                    repositoryItemGridLookUpEdit.View.Columns[col.ColumnName].Visible = false;
                }
            }

            repositoryItemGridLookUpEdit.View.Columns["Name"].Caption = "Object Type";
            barGrid.Caption = "Select Object Type";
        }
        #endregion


        #region Import Data - Excel and XML Files

        //-------------------------
        private void ImportExcelData(Boolean isOverwrite)
        {
            // Checked first so the user is not asked for a file that cannot be read.
            if (!LANROTROBlackpointGeneral.Tools.ExcelTools.IsExcelInstalled)
            {
                MessageBox.Show("Excel needs to be installed on this machine.");
                return;
            }

            String FileName;
            Boolean IsSuccess;

            FileName = UITools.GetFileName(true, "Excel Files (*.xlsx)|*.xlsx",
                                       "Stand Alone Material Manager", "Import from File");

            Int32 CountAdded = 0;
            // The dataset field is passed by ref, so the import may replace the dataset object
            // itself; the overwrite flag picks replacing over appending and CountAdded receives
            // the number of rows read.
            IsSuccess = RollBOM.CollectedObjects.ImportExcelFileToDataSet(ref RollBOM.CollectedObjects.CollectedDataSet,
                                                                          FileName,
                                                                          isOverwrite,
                                                                          true,
                                                                          out CountAdded);

            // Refresh and rebuild happen whether or not the import succeeded, so partially
            // imported data is still shown.
            RefreshValidateControl();
            this.InitialFormSettings();
            if (IsSuccess)
                MessageBox.Show(String.Format("Successful Data Import.  {0} records imported.", CountAdded));
            else
                MessageBox.Show("There was a problem reading in the Excel Data. More information might be found in the Error Log");
        }

        /// <summary>
        /// Method imports XML based export file.
        /// </summary>
        /// <param name="isOverwrite">Append/Overwrite Data Switch</param>
        private void ImportDataFromXMLFile(Boolean isOverwrite)
        {
            try
            {
                String fileName;

                // The first filter, covering all three order file types, is the one offered by
                // default.
                fileName = UITools.GetFileName(true, "All Order Files (*.csv;*.mxf;*.xml)|*.csv;*.mxf;*.xml|" +
                                                     "Order Files (*.xml)|*.xml|" +
                                                     "MXF Files (*.mxf)|*.mxf|" +
                                                     "Truss Framer Output (*.csv)|*.csv|" +
                                                     "All files (*.*)|*.*",
                                                     "Stand Alone Material Manager",
                                                     "Import from File");

                // An empty name skips the import and shows no message.
                if (fileName.Length > 0)
                {
                    int addedRecords = RollBOM.CollectedObjects.ImportFileToDataSet(fileName, ref RollBOM.CollectedObjects.CollectedDataSet, isOverwrite);
                    RefreshValidateControl();
                    this.InitialFormSettings();
                    // A negative count is how the import reports a file it could not read; zero
                    // still counts as success.
                    if (addedRecords <= -1)
                        MessageBox.Show(string.Format("Selected file is invalid."));
                    else
                        MessageBox.Show(string.Format("Successful Data Import.  {0} records imported.", addedRecords));
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is logged as critical and its full text is also shown to the user.
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Critical, "ucCollected", "ImportDataFromXMLFile", ex.Message);

                MessageBox.Show("Could not import data.   " + ex.ToString());
            }
        }

        //-------------------------

        #endregion

        //-------------------------
        private void RefreshValidateControl()
        {
            // Searches the parent form's whole control tree for a control named ucValidate and
            // reloads the first match; nothing happens when none is found, but a match must be a
            // ucValidate or the cast throws.
            Control[] validateTree = this.ParentForm.Controls.Find("ucValidate", true);
            if (validateTree != null && validateTree.Length != 0)
            {
                ((ucValidate)validateTree[0]).LoadMissingTree();
            }
        }

        private void HightlightInModel(object sender, EventArgs e)
        {
            // Collects one handle per selected row into a single request, so the model highlights
            // all selected entities at once.
            ShowOnSourceDrawingArguments toBeShownItems = new ShowOnSourceDrawingArguments();
            for (int i = 0; i < GridView.SelectedRowsCount; i++)
            {
                DataRow dr = GridView.GetDataRow(GridView.GetSelectedRows()[i]);
                // Tables with a Handle column use it; others fall back to AnchorHandle, the same
                // two columns the popup menu checks before offering this item.
                object HandleRowValue = dr.Table.Columns.Contains("Handle") ? dr["Handle"] : dr["AnchorHandle"];
                if (HandleRowValue == null || HandleRowValue.ToString() == String.Empty)
                {
                    // One row without a handle cancels the whole request, so no rows are
                    // highlighted.
                    MessageBox.Show("Error obtaining Entity Handle.");
                    return;
                }
                string handleStr = HandleRowValue.ToString();
                toBeShownItems.HandleList.Add(handleStr.ToString());
            }
            ((frmMaterialManager)this.ParentForm).ShowOnSourceDrawingEvent(toBeShownItems);
        }


        /// <summary>
        /// Method takes current data from tables and exports data to an orders XML file.
        /// </summary>
        private void ExportXML()
        {
            // Filled in by the export and shown in the failure message.
            String path = "";
            String file;
            file = UITools.GetFileName(false,"Order Files (*.xml)|*.xml", "Material Manager Interface", "Export to File");


            Boolean success = MaterialTools.ExportCollectedToXML(RollBOM.CollectedObjects.CollectedDataSet, RollBOM.ApplySolve, file, "", ref path);
            if (success)
                MessageBox.Show(string.Format("Data exported. {0} Records", DataSetTools.GetNumberOfRecordsFromDataSet(RollBOM.CollectedObjects.CollectedDataSet)));
            else
                MessageBox.Show(string.Format("Problem writting xml. {0}", path));
        }

        [Obsolete("Functionality is incomplete")]
        private void ExportToWebPortal()
        {
            // Stays as the error text unless the release dialog is cancelled or the upload
            // delegate overwrites it; it is shown once after the writer is disposed.
            string response = "Error sending xml to web portal.";
            using (StringWriter sw = new StringWriter())
            {
                try
                {
                    // The dataset is written with its schema into memory before the release dialog
                    // opens, so the uploaded text reflects the data at that moment.
                    RollBOM.CollectedObjects.CollectedDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);

                    var dlg = new MelvofenPickReleaseDialog();
                    if (dlg.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.ReleaseFullId))
                    {
                        var progressDialog = new MelvofenRequestProgressCancelDialog("Export To Web", "Exporting CAD Objects", () =>
                        {
                            // Runs inside the progress dialog and writes the service's reply into
                            // the captured response variable.
                            response = MelvofenAPI.SetCadObject(sw.ToString(), dlg.ReleaseFullId);
                        });
                        progressDialog.ShowDialog();
                    }
                    else
                    {
                        response = "Cancelled sending xml to web portal.";
                    }
                }
                catch (System.Exception ex)
                {
                    response = "Error sending xml to web portal.";
                    SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Critical, "UCCOLLECTED", "ExportToWebPortal", response, ex);

                    ex.ToString();
                }
            }

            MessageBox.Show(response);
        }

        #endregion
        #region event handlers

        /// <summary>
        /// Method handles change of selected item from combo, resets tree grid to
        /// selected data.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event Arguments</param>
        private void barGrid_EditValueChanged(object sender, EventArgs e)
        {
            // Saved before _selection changes so the outgoing table's layout is written to its own
            // layout file.
            SaveLayout();
            _selection = Convert.ToString(barGrid.EditValue);
            // A null edit value becomes an empty string; DataTableCollection returns null for a
            // name it lacks, so the grid is then bound to nothing.
            SetDataTable(RollBOM.CollectedObjects.CollectedDataSet.Tables[_selection]);
            HideCollectedColumns();

            // Only the first 10 rows are measured when sizing columns.
            GridView.BestFitMaxRowCount = 10;
            GridView.BestFitColumns();

            if (string.IsNullOrEmpty(_selection))
                return;

            // Each table keeps its own layout, for example ACA_WALL uses
            // Layout_MaterialManager_Collected_ACA_WALL; decimal padding runs after the layout
            // loads.
            SetLayoutFile("Layout_MaterialManager_Collected_" + _selection);
            LoadLayout();
            PadDecimalColumnsToPercision();
        }

        private void ExpandInTree(object sender, EventArgs e)
        {
            // Sends only the event type with no row data.
            Observer.RelayEvent(this, new ObserverEventArgs(RelayEventType.MaterialTreeExpand), null, null);
        }

        //----------------------------------------------
        public string GetSelectionObjectType()
        {
            return _selection;
        }

        private void gvCollected_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Items are added only when the right-click lands on a row; a click elsewhere gets
            // just the base menu.
            if (e.HitInfo.InRow)
            {
                if (gvCollected.Columns["Handle"] != null || gvCollected.Columns["AnchorHandle"] != null)
                    e.Menu.Items.Add(new DXMenuItem("Highlight in Model", this.HightlightInModel));

                // The calc report is offered only for tables with a Code column.
                if (gvCollected.Columns["Code"] != null)
                {
                    e.Menu.Items.Add(new DXMenuItem("Go to in Material Tree", this.ExpandInTree));

                    string menuItemText = string.Empty;
                    // Holds the number of selected rows, not a row handle.
                    int rowHandle = gvCollected.GetSelectedRows().Length;

                    if (rowHandle == 1)
                    {
                        // With one selected row on ACA_WALL whose Code is W1, the item reads
                        // Material Calc Report: ACA_WALL: W1; three selected rows give Material
                        // Calc Report: (3) ACA_WALL.
                        menuItemText = string.Format("Material Calc Report: {0}: {1}", _selection, ((DataRowView)(gvCollected.GetRow(gvCollected.GetSelectedRows()[0]))).Row["Code"]);
                    }
                    else
                    {
                        menuItemText = string.Format("Material Calc Report: ({0}) {1}", rowHandle, _selection);

                    }
                    e.Menu.Items.Add(new DXMenuItem(menuItemText, this.SelectionMaterialCalc));
                }
            }

            // The base class adds its own menu items after the ones added here.
            _gv_PopupMenuShowing(sender, e);
        }

        #endregion

        #region BarManager Event Handers
        private void barImportMenu_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            Boolean isOverwrite = false;
            // The wait cursor covers the file dialog and the whole import and is reset after the
            // switch; unlisted indexes do nothing.
            GeneralFormTools.SetWaitCursor();

            switch (e.Index)
            {
                case (int)BarImportItem.XMLAppend:
                    isOverwrite = false;
                    ImportDataFromXMLFile(isOverwrite);
                    break;
                case (int)BarImportItem.XMLOverwrite:
                    isOverwrite = true;
                    ImportDataFromXMLFile(isOverwrite);
                    break;
                case (int)BarImportItem.ExcelAppend:
                    isOverwrite = false;
                    ImportExcelData(isOverwrite);
                    break;
                case (int)BarImportItem.ExcelOverwrite:
                    isOverwrite = true;
                    ImportExcelData(isOverwrite);
                    break;
                default:
                    break;
            }

            GeneralFormTools.ResetCursor();
        }
        #endregion

        #region Calc
        private void SelectionMaterialCalc(object sender, EventArgs e)
        {
            // Nothing happens until a table has been picked.
            if (string.IsNullOrEmpty(_selection)) return;
            GeneralFormTools.SetWaitCursor();

            DataTable dt = GetSelectionDataTable();
            if (dt == null)
            {
                GeneralFormTools.ResetCursor();
                return;
            }
            // Copy keeps the table's name and columns; clearing then leaves an empty table that
            // receives only the rows selected in the grid, in selection order.
            dt = dt.Copy();
            int[] rowsSelected = gvCollected.GetSelectedRows();
            dt.Clear();
            foreach (int rowInt in rowsSelected)
            {
                dt.ImportRow(((DataRowView)(gvCollected.GetRow(rowInt))).Row);
            }

            GenerateSelectiveMaterialCalcReport(dt);

            GeneralFormTools.ResetCursor();
        }

        private DataTable GetSelectionDataTable()
        {
            // Returns null when _selection is empty or names a table the dataset lacks, which
            // SetSelectionDataTable treats as nothing to add.
            DataTable result = null;
            if (RollBOM.CollectedObjects.CollectedDataSet.Tables.Contains(_selection))
                result = RollBOM.CollectedObjects.CollectedDataSet.Tables[_selection];
            return result;
        }

        private void SetSelectionDataTable(ref RolloutBOM calcRollBOM, DataTable dataTable)
        {
            // Replaces any table of the same name in the calc dataset with a copy; the copy is
            // needed because a DataTable can belong to only one DataSet, and it keeps its name so
            // later Contains checks find it.
            if (string.IsNullOrEmpty(_selection) || dataTable == null)
                return;
            if (calcRollBOM.CollectedObjects.CollectedDataSet.Tables.Contains(_selection))
                calcRollBOM.CollectedObjects.CollectedDataSet.Tables.Remove(_selection);
            calcRollBOM.CollectedObjects.CollectedDataSet.Tables.Add(dataTable.Copy());
        }

        /// <summary>
        /// In order to properly calculate some BOM data, additional collected data needs to be processed.  This code
        /// will add additional records to RollOutDataTable based on immediate script selection.
        /// </summary>
        /// <param name="dtSelected"></param>
        private void GenerateSelectiveMaterialCalcReport(DataTable dtSelected)
        {
            //This is the work horse of this project.  The rolloutBOM needs a table RolloutDataTable before you can
            //meaningfully use the GetBOM routines.  The GetBOM methods operate on CollectedDataSet.  RolloutBOM has
            //a method for processing all the collected data, ProcessObjectsForCalcs().  Once that processing has
            //been done, RolloutBOM can be queried to get a BOM.

            if (_selection == string.Empty)
                return;

            // A separate RolloutBOM keeps processing from altering the shared RollBOM's data.
            RolloutBOM calcRollBOM = new RolloutBOM(false);
            List<string> calcoptions = new List<string>();
            // The selected rows go in first under the selected table's name.
            SetSelectionDataTable(ref calcRollBOM, dtSelected);

            string selectionBackup = _selection;

            // Only the originally selected type is passed to processing; the extra tables added
            // below serve as context.
            calcoptions.Add(_selection);

            //This is a very special case for erroneous model data.
            //This pair of object types is problematic when the wall above does not also have the same erroring object.
            //When the drawing is translated, both the acaWindow/acaDoor and the acaWallAnchors are deleted.  When a bad
            //acaWallAnchor is translated, it is made full size and the size of the acaWall is correctly reduced.
            //The result is that the acaWall can have a size based on the opening, even though the opening was supposed to be deleted.
            //I will use a special query when calculating with these entities.
            switch (_selection)
            {
                case "ACA_DOOR":
                case "ACA_WINDOW":

                    // For ACA_DOOR, the full ACA_ASSEMBLY and ACA_WALL tables are added, followed
                    // by ACA_BLOCK and ACA_SPACE after the switch.
                    _selection = "ACA_ASSEMBLY";
                    SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());

                    _selection = "ACA_WALL";
                    SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());
                    break;
                case "ACA_ASSEMBLY":
                    _selection = "ACA_WALL";
                    SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());
                    break;
                case "ACA_ROOFEDGE":
                    _selection = "ACA_ROOFSLAB";
                    SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());
                    break;
                case "ACA_SLABEDGE":
                    _selection = "ACA_SLAB";
                    SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());
                    break;
                default:
                    break;
            }
            // Every selection also receives the block and space tables, each skipped if the shared
            // dataset lacks it.
            _selection = "ACA_BLOCK";
            SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());
            
            _selection = "ACA_SPACE";
            SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());

            
            if (!(calcRollBOM.CollectedObjects.CollectedDataSet.Tables.Contains("ProjectParameters")))
            {
                // Taken from the shared dataset when absent; that table must exist there or the
                // Copy call throws.
                calcRollBOM.CollectedObjects.CollectedDataSet.Tables.Add(RollBOM.CollectedObjects.CollectedDataSet.Tables["ProjectParameters"].Copy());
            }

            SetSelectionDataTable(ref calcRollBOM, GetSelectionDataTable());

            // Restored before processing and before the report opens, so later menus and layouts
            // use the user's table again.
            _selection = selectionBackup;

            // The table is passed by ref so AddDataColumn may replace it; the result is assigned
            // back afterwards, and each column is added only when missing.
            DataTable schemaTable = calcRollBOM.RolloutDataTable;
            if (calcRollBOM.RolloutDataTable.Columns["ObjectDataTableRowID"] == null)
            {
                GeneralDatabaseTools.AddDataColumn(ref schemaTable, "ObjectDataTableRowID", "System.Int32", false, false, false);
            }
            if (calcRollBOM.RolloutDataTable.Columns["ObjectDataTable"] == null)
            {
                GeneralDatabaseTools.AddDataColumn(ref schemaTable, "ObjectDataTable", "System.String", false, false, false);
            }
            if (calcRollBOM.RolloutDataTable.Columns["SubComponentID"] == null)
            {
                GeneralDatabaseTools.AddDataColumn(ref schemaTable, "SubComponentID", "System.Int32", false, false, false);
            }
            calcRollBOM.RolloutDataTable = schemaTable;

            // Runs the calculation only for the types in calcoptions over the reduced calc
            // dataset.
            calcRollBOM.ProcessObjectsForCalcs(true, calcoptions);

            // Gets both the calc BOM and the shared collected objects.
            frmBOMCalcs info = new frmBOMCalcs(calcRollBOM, RollBOM.CollectedObjects);

            // The form can signal cancellation while being built; it is then disposed without ever
            // being shown.
            if (info.IsCancel)
            {
                info.Dispose();
            }
            else
            {
                info.ShowDialog();
                info.BringToFront();
            }


        }
        #endregion Calc

        private void btnReports_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            switch (e.Index)
            {
                case (int)BarReports.Default:
                    //do standard report
                    ExportXML();
                    break;
                case (int)BarReports.ExportForComparison:
                    //Set up the export dialog
                    string fileName = UITools.GetFileName("CollectionExport", "XML | *.xml", "xml", RollBOM.CollectedObjects.ProjectRootDirectory);
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        if (GeneralMaterialTools.ExportCollectedForComparison(fileName, RollBOM.CollectedObjects.CollectedDataSet, RollBOM.CollectedObjects.CollectOptions))
                        {
                            // The count covers every table in the dataset, not only the one shown
                            // in the grid.
                            MessageBox.Show(string.Format("Data exported. {0} Records", DataSetTools.GetNumberOfRecordsFromDataSet(RollBOM.CollectedObjects.CollectedDataSet)));
                        }
                        else
                        {
                            MessageBox.Show("Failure to export data.");
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
