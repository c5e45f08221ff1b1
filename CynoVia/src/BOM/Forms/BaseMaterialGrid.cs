using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using CynoVia.Tools.UIExtensions;
using VelnoVex;
using VelnoVex.Settings;
using System.Linq.Expressions;
using System.ComponentModel;
using CynoVia.BOM;
using SyneTo;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// BaseMaterialGrid
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    [TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<BaseMaterialGrid, UserControl>))]
    public abstract partial class BaseMaterialGrid : UserControl
    {
        /// <summary>
        /// The observer
        /// </summary>
        protected IMaterialManagerObserver Observer;

        /// <summary>
        /// The _gv new row edit
        /// </summary>
        protected bool _newRowEdit;

        private FileInfo LayoutFile;
        private bool _saveOnNewRow;
        #region Members
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseMaterialGrid"/> class.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public BaseMaterialGrid(IMaterialManagerObserver observer)
        {
            // en-US is applied to the whole UI thread, not just this control, so every number
            // parsed or shown on the thread uses "." as the decimal separator.
            SetCultureUS();
            Observer = observer;
        }

        /// <summary>
        /// Make sure that "." is used for decimal, ie 4.0 and not 4,0 (swedish)
        /// </summary>
        private void SetCultureUS()
        {
            var culture = new System.Globalization.CultureInfo("en-US", true);
            culture.NumberFormat.CurrencySymbol = "$";

            Thread.CurrentThread.CurrentCulture = culture;
            // DevExpress editors are made to follow the thread culture set above.
            FormatInfo.AlwaysUseThreadFormat = true;
        }

        /// <summary>
        /// Sets the layout file.
        /// </summary>
        /// <param name="file">The file.</param>
        public void SetLayoutFile(string file)
        {
            // The layout file lives in the per-user app data folder, named after the given key
            // plus ".xml".
            this.LayoutFile = new FileInfo(Path.Combine(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER,file + ".xml"));
        }

        /// <summary>
        /// Initial setting for each tab
        /// </summary>
        protected abstract void InitialFormSettings();

        /// <summary>
        /// Refreshes the data view.
        /// </summary>
        /// <param name="saveLayoutBeforeInitialization">Whether the layout is saved before the settings are applied.</param>
        public void RefreshDataView(bool saveLayoutBeforeInitialization = true)
        {
            GeneralFormTools.SetWaitCursor();

            // With no grid yet (ucRollout builds its grid when first shown), no data source, or a
            // DataTable without a name, there is nothing to set up, so the layout is neither saved
            // nor loaded.
            if (_gridControl?.DataSource == null || (_gridControl.DataSource is DataTable && string.IsNullOrEmpty((_gridControl.DataSource as DataTable).TableName)))
            {
                return;
            }
            if (saveLayoutBeforeInitialization)
            {
                // The user's current layout is saved before InitialFormSettings resets the
                // columns. LoadLayout then puts it back over the defaults. Without this step,
                // sorts and filters would be lost on every refresh.
                this.SaveLayout();
            }
            InitialFormSettings();

            LoadLayout();

            GeneralFormTools.ResetCursor();
        }

        #endregion

        #region DataGrid setup -
        /// <summary>
        /// Set the table with many settings for userdefined tables.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        protected void SetDataTable(string tableName)
        {
            SetRowAddDeleteFlag(false);
            EnableMultiSelect();
            SetSaveOnNewRow(false);

            //Clear any existing columns, this is similar to changing the grids datasource for each tab
            _gridView.Columns.Clear();

            // The table is looked up by name in the shared master dataset. An unknown name gives a
            // null data source.
            _gridControl.DataSource = MasterData.MasterBOMDataSet.Tables[tableName];

            _gridView.PopulateColumns();

            this._gridView.ColumnFilterChanged += GridView_ColumnFilterChanged;

            try
            {
                // Failures while setting defaults are swallowed, so the grid still shows the
                // table.
                SetColumnsToDefaultValueIfCannotBeNull();
            }
            catch (Exception)
            {
                string.Format("Problem with SetColumnsToDefaultValueIfCannotBeNull.  tablename={0}. table exist={1}", tableName, MasterData.MasterBOMDataSet.Tables.Contains(tableName).ToString());
            }

            SetHorizontalScroll();
            // Only the initial call rebuilds the group summary. It is a single count item with an
            // empty FieldName.
            SetRowCount(true);
        }

        protected void GridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // The caption is recounted whenever a column filter changes.
            SetRowCount(false);
        }
        #region Count Row
        protected void SetRowCount(bool isInitalization)
        {
            if (isInitalization)
            {
                GridGroupSummaryItem temp = new GridGroupSummaryItem();
                temp.FieldName = ""; //when blank, it means total of count
                temp.SummaryType = SummaryItemType.Count;
                _gridView.GroupSummary.Clear();
                _gridView.GroupSummary.Add(temp);
            }

            int count;
            int rowcount;
            // When the two counts differ, for example 40 and 120, the caption reads "Row Count= 40
            // (Total Rows= 120)".
            _gridView.CountRowFromDataSource(out count, out rowcount);

            if (count != rowcount)
            {
                _gridView.ViewCaption = string.Format("Row Count= {0} (Total Rows= {1})", count, rowcount);
            }
            else
            {
                _gridView.ViewCaption = string.Format("Row Count= {0}", rowcount);
            }
            _gridView.OptionsView.ShowViewCaption = true;
            _gridView.ViewCaptionHeight = 20;
            _gridView.Appearance.ViewCaption.TextOptions.HAlignment = HorzAlignment.Near; 
        }
        #endregion

        #region SetCompanyPrecision
        /// <summary>
        /// This updates all numeric columns in the current grid view and sets the precision based on the company setting.
        /// </summary>
        protected void PadDecimalColumnsToPercision()
        {
            int findPrecision;
            // If the company setting is not an integer, the display formats are left as they are.
            // For example, precision 3 gives "N3", so 1234.5 shows as 1,234.500 under en-US.
            if (int.TryParse(GeneralSettings.GetCompanySettingValue(Definitions.CompanySettingsKey.PrecisionInPackaging), out findPrecision))
            {
                foreach (GridColumn gridColumn in this.GridView.Columns)
                {
                    // Only Decimal columns are formatted. CollectedQuantity keeps its own format.
                    if (gridColumn.ColumnType.Name == "Decimal" && !gridColumn.FieldName.Equals("CollectedQuantity"))
                    {
                        gridColumn.DisplayFormat.FormatType = FormatType.Numeric;
                        gridColumn.DisplayFormat.FormatString = string.Format("N{0}", findPrecision);
                    }
                }
            }
        }
        #endregion

        #region SetColumnsToDefaultValueIfCannotBeNull
        // Created since I noticed that it did not set default value for null, but did for DBNull
        private void SetColumnsToDefaultValueIfCannotBeNull()
        {
            double dblValue = 0;
            string strValue = string.Empty;

            var currentDataTable = _gridControl.DataSource as DataTable;
            foreach (DataColumn column in currentDataTable.Columns)
            {
                // Only non-nullable columns get a default. Strings default to empty text, and
                // other types default to 0 as a double. Auto-increment columns are skipped so the
                // DataTable still generates their keys.
                if (!column.AllowDBNull)
                {
                    var x = Type.GetTypeCode(column.DataType);
                    if (x == TypeCode.String)
                    {
                        column.DefaultValue = strValue;
                    }
                    else if (!column.AutoIncrement)
                    {
                        column.DefaultValue = dblValue;
                    }
                }
            }
        }
        #endregion

        protected void SetHorizontalScroll()
        {
            //set column width to adjust to the width of the longest text in it.
            _gridView.BestFitMaxRowCount = 10;
            // Best fit measures only the first 10 rows, to keep it cheap on large tables.
            _gridView.BestFitColumns();

            //set horizontal scroll bar to true; otherwise the "auto" will hide it when you resize the form.
            _gridView.OptionsView.ColumnAutoWidth = false;
            // ColumnAutoWidth is off, so columns keep their fitted widths and the horizontal
            // scroll bar stays visible.
            _gridView.ScrollStyle = ScrollStyleFlags.LiveHorzScroll | ScrollStyleFlags.LiveVertScroll;
            _gridView.HorzScrollVisibility = ScrollVisibility.Always;
        }

        /// <summary>
        /// Set the table with few boilerplate settings for standard defined tables
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        protected void SetDataTable(DataTable dataTable)
        {
            SetRowAddDeleteFlag(false);
            EnableMultiSelect();
            SetSaveOnNewRow(false);
            
            //Clear any existing columns, this is similar to changing the grids datasource for each tab
            _gridView.Columns.Clear();

            _gridControl.DataSource = dataTable;

            SetHorizontalScroll();
            SetRowCount(false);
        }
        /// <summary>
        /// Sets the column dropdown.
        /// Use this for single drop downs (call it muliple times for multiple drops downs within a gridview)
        /// Made changes to boiler plate code, seems to work well for me
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="table">The table.</param>
        /// <param name="valueMember">The value member.</param>
        /// <param name="syncedColumnNames">The columns of the table shown next to the dropdown.</param>
        /// <param name="editable">Whether the dropdown can be edited.</param>
        protected void SetColumnDropdownWithViewColumns(string column, string table, string valueMember, string[] syncedColumnNames, bool editable = true)
        {
            var viewColumns = new List<string>();
            foreach (DataColumn col in MasterData.MasterBOMDataSet.Tables[table].Columns)
            {
                if (col.ColumnName != column && col.ColumnName != valueMember) viewColumns.Add(col.ColumnName);
            }
            // The dropdown shows the column's own value as its display member.
            this.SetColumnDropdown(column, table, column, viewColumns.ToArray(), valueMember);

            //SetColumnDropdown sets OptionsColumn.AllowEdit to true, but SetEditable sets it globally when passed false
            _gridView.Columns[column].OptionsColumn.ReadOnly = !editable;
            #region Synced Columns 
            //This is added as an unbound column, the GridView is then corrected with _gridView_CustomUnboundColumnData from
            //column.FieldName.StartsWith("Synced")
            //This is here for instances where you would like to change a dropdown and also sync another column in the grid view
            //at the same time.  Normally this sets values that are colored blue and italic.
            _gridControl.ForceInitialize();
            foreach (string synced in syncedColumnNames)
            {
                //Need to be careful with naming (since names must be unique)
                //Not creating anything with the same name (since that would mean the unbound column used for sycing would be used)
                if (synced != column)
                {
                    var columnName = string.Format("Synced_{0}_{1}", synced, column);
                    var colField = _gridView.Columns.AddField(columnName);
                    // Count is past the last index, so each synced column is appended at the right
                    // edge.
                    colField.VisibleIndex = _gridView.Columns.Count;
                    colField.UnboundType = UnboundColumnType.String;
                    colField.FieldName = columnName;
                    colField.Name = columnName;
                    if (column.EndsWith("ID"))
                    {
                        // A trailing "ID" is dropped from the caption, so CalcRuleID with Formula
                        // becomes "CalcRule - Formula".
                        colField.Caption = string.Format("{0} - {1}", column.Substring(0, column.Length - 2), synced);
                    }
                    else
                    {
                        colField.Caption = string.Format("{0} - {1}", column, synced);
                    }
                    colField.OptionsColumn.ReadOnly = true;
                    colField.AppearanceCell.BackColor = Color.LightGray; // I usually make read only cell light grey.
                    colField.AppearanceCell.FontStyleDelta = FontStyle.Italic;
                    colField.FilterMode = ColumnFilterMode.Value;
                }
            }
            //Want the unbound columns to behave like other data bound columns
            _gridView.CustomUnboundColumnData -= _gridView_CustomUnboundColumnData;
            // The handler is removed first, so repeated calls leave exactly one subscription.
            _gridView.CustomUnboundColumnData += _gridView_CustomUnboundColumnData;
            #endregion
        }
        protected void SetColumnDropdown(string column, string table, string displayMember, string[] hide, string valueMember)
        {
            var columnDataTable = MasterData.MasterBOMDataSet.Tables[table];
            var ddl = new RepositoryItemGridLookUpEdit();
            ddl.DataSource = columnDataTable;
            ddl.ValueMember = valueMember;
            ddl.DisplayMember = displayMember;
            // For MiniPackageID the dropdown displays the value member instead of the column.
            if (displayMember == "MiniPackageID")
            {
                ddl.DisplayMember = valueMember;
            }
            ddl.PopulateViewColumns();

            ddl.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            ddl.View.OptionsView.BestFitMaxRowCount = 10;
            ddl.View.BestFitColumns();
            ddl.NullText = string.Empty;
            ddl.BestFitWidth = 200;
            ddl.View.OptionsView.ShowAutoFilterRow = true;

            // A column missing from the view gets no editor, but the repository item is still
            // built.
            if (_gridView.Columns[column] != null)
            {
                _gridView.Columns[column].ColumnEdit = ddl;
                _gridView.Columns[column].OptionsColumn.AllowEdit = true;
                _gridView.Columns[column].OptionsColumn.AllowFocus = true;
                if (column.EndsWith("ID"))
                {
                    _gridView.Columns[column].DisplayFormat.FormatType = FormatType.Numeric;
                    // Columns ending in "ID" are shown as numbers.
                    _gridView.Columns[column].UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                }
                if (displayMember == "CalcRuleID")
                {
                    // This changes the display member after the editor has been attached to the
                    // column.
                    ddl.DisplayMember = "RuleId";
                }
            }
            // A width of 0 leaves the popup width unconstrained, while the height is at least 300.
            ddl.PopupFormMinSize = new System.Drawing.Size(0, 300);
        }
        protected void CreateColumnDropdown(string column, string[] selection)
        {
            // The choices become a one-column table, so the value and display member are the same
            // text.
            var dt = new DataTable("ParamType");
            dt.Columns.Add(column);
            foreach (var sel in selection)
            {
                dt.Rows.Add(new[] { sel });
            }

            var ddl = new RepositoryItemGridLookUpEdit();
            ddl.DataSource = dt;
            ddl.ValueMember = column;
            ddl.DisplayMember = column;
            _gridView.Columns[column].ColumnEdit = ddl;
        }

        /// <summary>
        /// Changes the displayed names of a list of columns
        /// </summary>
        /// <param name="columns">List of columns to rename</param>
        protected void ChangeColumnNames(Dictionary<string, string> columns)
        {
            foreach (var column in columns)
            {
                ChangeColumnName(column.Key, column.Value);
            }
        }

        /// <summary>
        /// Changes the name of a column
        /// </summary>
        /// <param name="column">Column to rename</param>
        /// <param name="displayName">New name of column</param>
        protected void ChangeColumnName(string column, string displayName)
        {
            foreach (GridColumn col in _gridView.Columns)
            {
                // Columns are matched on their current caption, not their field name, so a column
                // renamed earlier must be addressed by its new caption.
                if (col.Caption == column)
                {
                    col.Caption = displayName;
                }
            }
        }
        
        protected void HideColumn(params string[] col)
        {
            foreach (var gridColumn in col)
            {
                // Names with no matching column are ignored.
                if (_gridView.Columns[gridColumn] != null)
                {
                    _gridView.Columns[gridColumn].Visible = false;
                }
            }
        }

        /// <summary>
        /// Sorts the column asc.
        /// </summary>
        /// <param name="col">The col.</param>
        protected void SortColumnAsc(string col)
        {
            if (_gridView.Columns[col] == null)
                return;
            _gridView.Columns[col].SortOrder = ColumnSortOrder.Ascending;
        }

        protected void SortColumnDesc(string col)
        {
            if (_gridView.Columns[col] == null)
                return;
            _gridView.Columns[col].SortOrder = ColumnSortOrder.Descending;
        }

        /// <summary>
        /// Saves the table.
        /// </summary>
        protected void SaveTable()
        {
            #region Remember CurrentRow & Column
            DataRow currentRow = null;
            string currentFieldName = null;
            // The selected row and cell are captured before the reload replaces the rows. They are
            // handed to the observer afterwards.
            if (_gridView.GetSelectedRows().Length != 0)
            {
                currentRow = ((DataRowView)_gridView.GetRow(_gridView.GetSelectedRows()[0])).Row;
                currentFieldName = _gridView.GetSelectedCells()[0].Column.FieldName;
            }
            #endregion

            GeneralFormTools.SetWaitCursor();


            // Order matters. The table is saved, changes are accepted so row states are clean,
            // then it is reloaded from the store, and the view is rebuilt over the fresh rows.
            MasterData.SaveTable(((DataTable)_gridControl.DataSource).TableName);
            MasterData.MasterBOMDataSet.Tables[((DataTable)_gridControl.DataSource).TableName].AcceptChanges();
            MasterData.LoadTable(((DataTable)_gridControl.DataSource).TableName);
            RefreshDataView(true);


            GeneralFormTools.ResetCursor();
            // The observer is told to refresh the material tree after every save, including saves
            // triggered by deletes and row edits.
            Observer.RelayEvent(this, new ObserverEventArgs(RelayEventType.RefreshMaterialTree), currentRow, currentFieldName);


        }

        public List<DataRow> GetSelectedDataRows()
        {
            List<DataRow> dataRows = new List<DataRow>();
            for(int rowIndex=0; rowIndex< _gridView.SelectedRowsCount; rowIndex++)
            {
                dataRows.Add(_gridView.GetDataRow(_gridView.GetSelectedRows()[rowIndex]));
            }
            return dataRows;
        }

        #endregion

        #region Users can change layout to sort and filter columns
        /// <summary>
        /// Loads the layout.
        /// </summary>
        public void LoadLayout()
        {
            // With no layout file set or found, the default settings stay in place.
            if (LayoutFile != null && File.Exists(LayoutFile.FullName))
            {
                _gridControl.ForceInitialize();
                _gridControl.MainView.RestoreLayoutFromXml(LayoutFile.FullName);
            }
        }
        /// <summary>
        /// Saves the layout.
        /// </summary>
        public void SaveLayout()
        {
            string dirPath = Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER;
            // The folder is created first so that SaveLayoutToXml can write the file.
            if (!System.IO.Directory.Exists(dirPath))
            {
                System.IO.Directory.CreateDirectory(dirPath);
            }

            if (this.LayoutFile != null)
            {
                _gridControl.MainView.SaveLayoutToXml(this.LayoutFile.FullName);
            }
        }
        #endregion

        #region Context Menu , export to excel, print preview

        /// <summary>
        /// Resets the layout.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void ResetLayout(object sender, EventArgs e)
        {
            // Resetting reapplies the defaults only. The saved file is overwritten at the next
            // save.
            this.InitialFormSettings();
        }

        /// <summary>
        /// Print out this grid contrl
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void Print(object sender, EventArgs e)
        {
            if (!_gridControl.IsPrintingAvailable)
            {
                MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
                return;
            }
            _gridControl.ShowPrintPreview();
        }

        #endregion

        #region Change appearance - NewRow/MultiSelct/Editable

        /// <summary>
        /// Set add & delete option
        /// </summary>
        protected void SetEditable(bool val)
        {
            // Read-only and add/delete permission are switched together.
            _gridView.OptionsBehavior.ReadOnly = !val;
            SetRowAddDeleteFlag(val);
        }

        protected void SetRowAddDeleteFlag(bool val)
        {
            _newRowEdit = val;
        }

        protected void EnableMultiSelect()
        {
            //over turning setting so that you can select multiple rows.
            _gridView.OptionsSelection.MultiSelect = true;
            _gridView.OptionsSelection.UseIndicatorForSelection = false;
            // Cell selection lets a user select several rows for deletion without the row
            // indicator.
            _gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            _gridView.OptionsNavigation.AutoFocusNewRow = true;
        }

        /// <summary>
        /// Sets the multi select and header flag.
        /// </summary>
        protected void DisableMultiSelect()
        {
            //for some reason, the grid control sets these to specific to enable the square which enables multi select. So turning off by setting to false.
            this._gridView.OptionsSelection.MultiSelect = false;
            // The indicator is turned back on when multi-select is off.
            this._gridView.OptionsSelection.UseIndicatorForSelection = true;
        }

        /// <summary>
        /// Adds a row.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void AddRow(object sender, EventArgs e)
        {
            this.AddRow();
        }
        protected void AddRow()
        {
            // Adding rows is allowed only after SetEditable(true) or SetRowAddDeleteFlag(true),
            // and only for DataTable sources.
            if (!_newRowEdit || (!(_gridControl.DataSource is DataTable)))
            {
                return;
            }
            // Defaults are set again before NewRow so a non-nullable column does not reject the
            // new row.
            SetColumnsToDefaultValueIfCannotBeNull();
            DataRow dataRow = ((DataTable)_gridControl.DataSource).NewRow();
            ((DataTable)_gridControl.DataSource).Rows.Add(dataRow);
            // The focused column is the one whose name equals the table name. If no such column
            // exists, the focus is set to null.
            _gridView.FocusedColumn = _gridView.Columns[((DataTable)_gridControl.DataSource).TableName];
            _gridView.ShowEditor();

        }

        /// <summary>
        /// Delete the currently selected rows
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void DeleteSelectedRows(object sender, EventArgs e)
        {
            this.DeleteSelectedRows();    
        }
        protected virtual void DeleteSelectedRows()
        {
            // With nothing selected, no prompt is shown.
            if (_gridView.SelectedRowsCount == 0)
            {
                return;
            }
            if (MessageBox.Show(string.Format("Delete {0} rows?", _gridView.SelectedRowsCount), "Row Delete", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // All selected rows are collected before any Delete. Each Delete takes the row out of
            // the view and can shift the handles that GetSelectedRows returns.
            DataRow[] rows = new DataRow[_gridView.SelectedRowsCount];
            for (int i = 0; i < _gridView.SelectedRowsCount; i++)
            {
                rows[i] = _gridView.GetDataRow(_gridView.GetSelectedRows()[i]);
            }

            foreach (DataRow dataRow in rows)
            {
                // Group rows give no DataRow, so they are skipped.
                if (dataRow == null)
                    continue;
                dataRow.Delete();
            }

            _gridView.MoveFirst();
            // Deletions are written at once. The grid has no separate save step for them.
            SaveTable();
        }

        /// <summary>
        /// This is used when each new row adds to table with empty values
        /// </summary>
        /// <param name="val"></param>
        protected void SetSaveOnNewRow(bool val)
        {
            _saveOnNewRow = val;
        }
        #endregion

        #region Event
        /// <summary>
        /// Row saved/or updated, so reload the data
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="r">The <see cref="DevExpress.XtraGrid.Views.Base.RowObjectEventArgs"/> instance containing the event data.</param>
        protected void _gv_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs r)
        {
            // Every committed row edit is saved immediately. That reloads the table and refreshes
            // the view.
            SaveTable();
        }

        protected void _gv_RowCountChanged(object sender, EventArgs e)
        {
            // Only when SetSaveOnNewRow(true) has been called does a change in row count trigger a
            // save. Both SetDataTable overloads turn it off.
            if(_saveOnNewRow)
            {
                SaveTable();
            }
        }

        /// <summary>
        /// Handles the PopupMenuShowing event of the _gv control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PopupMenuShowingEventArgs"/> instance containing the event data.</param>
        protected void _gv_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.HitInfo.InRow)
            {
                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print));

                // Add and Delete menu items appear only while rows may be added or deleted.
                if (this._newRowEdit)
                {
                    e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Add Row", AddRow));
                    e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Delete Selected Rows", DeleteSelectedRows));
                }
            }
            else if (e.HitInfo.InColumnPanel || e.HitInfo.InGroupPanel)
            {
                var item = new DevExpress.Utils.Menu.DXMenuItem("Reset Layout", this.ResetLayout);
                item.BeginGroup = true;
                e.Menu.Items.Add(item);
            }
        }

        /// <summary>
        /// This is used for deleting and but allows the user to delete inside a cell w/o delete the row.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        protected void _gv_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this._newRowEdit)
            {
                return;
            }

            // With add/delete allowed, the Delete key deletes the selected rows. Marking it
            // handled stops the grid's own handling of the key.
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteSelectedRows();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the InvalidRowException event of the _gv control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs"/> instance containing the event data.</param>
        protected void _gv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            MessageBox.Show("InvalidRowException");
            if(sender is GridView)
            {
                // NoAction keeps the invalid row in the editor, and the row is selected so the
                // user sees it.
                e.ExceptionMode = ExceptionMode.NoAction;
                ((GridView)sender).SelectRow(e.RowHandle);
            }
        }


        protected void btnBaseAdd_Click(object sender, EventArgs e)
        {
            AddRow();
        }

        protected void btnBaseDelete_Click(object sender, EventArgs e)
        {
            this.DeleteSelectedRows();
        }


        #endregion

        #region This method is used to capture unbound columns.  When unbound columns are used like referance fields, we pull the data off the foregin field.
        protected void _gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            //It might make more sense to have a single event since we are repeating so many steps here.

            #region synced values (blue/italic values)
            //This is the data source binder for unbound columns used for syncing, they are bound to the foreign table
            //This explanation is based on the example (SetColumnDropdownWithViewColumns(CalcRule, RecipeRule, Formula, new[] { "Variable1"}, FormulaID);
            //It sets CalcRuleID on RecipeRule to be linked to the querty results based on Formula on CalcRule table

            //Build in patterns of using a join to show the all required columns
            //In SetColumnDropdownWithViewColumns add new columns as unbound (no fieldname) that start with "Synced_{0}_{1}" 
            //String.format("Synced_{0}_{1}", synced, column)  the synced is the column to use as the source instead of showing
            if (e.Column.FieldName.StartsWith("Synced"))
            {
                //Take the last _ and delimate the string with _, for example: Synced_Formula_CalcRuleID the "_CalcRuleID" is used
                //allow the look up column to find. E.g. A drop down is on CalcRuleID (when only one value to define, you can drop the column)
                var column = e.Column.Name.Split('_').Last();
                //Break out the synced column name whose value is shown
                var tableFilter = e.Column.Name.Split('_')[1];


                //ColumnEdit.  Based on Unbounded column, drill how we are suppose to conver the column
                var ddl = e.Column.ColumnEdit as RepositoryItemGridLookUpEdit;
                //then the sublinking column is or previously linked to column and not the unbound, we the the defintions
                ddl = this._gridView.Columns[column].ColumnEdit as RepositoryItemGridLookUpEdit;
                // Synced columns read the lookup table from the dropdown's editor. If the source
                // column has no RepositoryItemGridLookUpEdit, the cell is left without a value.
                if (ddl == null)
                {
                    return;
                }
                //Get the datasource of the table we are bound to (that we are drilling into)
                var table = ddl.DataSource as DataTable;

                //Usually in these constructs, we are comparing the equality of two keys from different tables.
                //There are constants where comparing to another field, as PackInstr which we have defined DefaultActivityID
                //find the datarow
                DataRow[] foundRows = null;
                //filterColumn = column of the foreign row used in the filter
                //dataColumn = column of the foreign row whose value is shown
                string filterColumn = column;
                string dataColumn = tableFilter;
                // Each branch chooses which field of the foreign table is matched against which
                // field of the current row. The default branch matches the dropdown column's own
                // name on both sides.
                if (column == "CalcRuleID")
                {
                    var id = (e.Row as DataRowView).Row[column].ToString();
                    if (string.IsNullOrEmpty(id))
                        id = "-1";
                    // The filter always compares RuleId with the row's CalcRuleID. An empty key is
                    // searched as "-1", so the literal in the expression is never empty.
                    var expression = string.Format("RuleId = '{1}'", column, id);
                    foundRows = table.Select(expression);
                }
                else if (column == "MiniPackageID")
                {
                    // The foreign PackageID is matched against the row's MiniPackageID value.
                    var expression = string.Format("PackageID = '{1}'", column, (e.Row as DataRowView).Row["MiniPackageID"].ToString());
                    foundRows = table.Select(expression);
                }
                else if (column == "ActivityID" && (sender as GridView).Name != "gvRuleConditionsGrid" && (sender as GridView).Name != "gvActivityUse")
                {
                    //similar to the case above, but a ddl to look up while the hidden column
                    var expression = string.Format("{0} = '{1}'", filterColumn, (e.Row as DataRowView).Row["DefaultActivityID"].ToString());
                    // Here the key comes from the row's DefaultActivityID, not from ActivityID.
                    // The two grids named here fall through to the default branch instead.
                    foundRows = table.Select(expression);
                }
                else if (column == "ChildPackageID")
                {
                    var expression = string.Format("PackageID = '{1}'", column, (e.Row as DataRowView).Row[column].ToString());
                    foundRows = table.Select(expression);
                    // For ChildPackageID the shown value is the matched package's PackageID, not
                    // the synced field named in the column.
                    dataColumn = "PackageID";
                }
                else if (column == "DefaultCalcRule")
                {
                    var expression = string.Format("{0} = '{1}'", "Formula", (e.Row as DataRowView).Row[column].ToString());
                    foundRows = table.Select(expression);
                }
                else if (column == "DefaultCategoryID")
                {
                    // An empty DefaultCategoryID skips the lookup, so foundRows stays null and the
                    // cell stays empty.
                    if (!string.IsNullOrEmpty((e.Row as DataRowView).Row[column].ToString()))
                    {
                        var expression = string.Format("{0} = '{1}'", "CategoryID", (e.Row as DataRowView).Row[column].ToString());
                        foundRows = table.Select(expression);
                    }
                }
                else
                {
                    //No null key, looking at the format, we don't need to worry about the nulls
                    if (!string.IsNullOrWhiteSpace((e.Row as DataRowView).Row[column].ToString()))
                    {
                        //z.AssemblyID synced to a.AssemlyID
                        //If you go to wrap items, and reverse it, changing the drop down, then you can change the saved value
                        //It syncs because when you change the value, it will update the DB (all fields in RecipeRule are written, etc.)
                        var expression = string.Format("{0} = '{1}'", column, (e.Row as DataRowView).Row[column].ToString());
                        // Whitespace-only keys skip the lookup. Quotes around the value make the
                        // Select a string comparison.
                        foundRows = table.Select(expression);
                    }
                }
                // When no foreign row matches, e.Value is not set and the cell shows nothing. With
                // several matches, only the first one is used.
                if (foundRows != null && foundRows.Length > 0)
                {
                    //Set the value
                    e.Value = foundRows[0][dataColumn].ToString();
                }

            }
            #endregion
        }

        #endregion

    }
}
