/*
 * Wraps a DevExpress grid and view as a reusable Windows Forms control that binds data, adds and
 * deletes rows, attaches lookup or file-browser editors to named columns, and offers print
 * preview. Callers bind a source first, then attach editors, because each editor is attached only
 * if its column already exists. A mouse-down handler opens a clicked cell's custom editor at once.
 * Focusing the OptionString column on an editable grid instead opens a modal dialog whose OK
 * result is written into the focused row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using CynoVia.Options.Forms;

namespace CynoVia.Forms {
    public class BaseGrid : XtraUserControl {

        /// <summary>
        /// Read each time the file browser opens, so a change takes effect on the next open.
        /// </summary>
        private string _initialDirectory;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl _gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView _gridView;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// The group panel is hidden, so grouping by header drag has no drop area.
        /// </summary>
        public BaseGrid() {
            InitializeComponent();
            _gridView.MouseDown += _gridView_MouseDown;
            _gridView.FocusedColumnChanged += _gridView_FocusedColumnChanged;
            _gridView.OptionsView.ShowGroupPanel = false;
        }

        /// <summary>
        /// Focus is cleared before the dialog opens, so the cell editor does not start and choosing
        /// the column again raises this event again. The dialog starts from the focused cell's
        /// current text, and its FormClosing handler writes back the result.
        /// </summary>
        private void _gridView_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            if (_gridView.OptionsBehavior.Editable && e.FocusedColumn != null && e.FocusedColumn.FieldName == "OptionString") {
                _gridView.FocusedColumn = null;
                frmOptionString optionStringEdit = new frmOptionString() { OriginalOptionString = _gridView.GetRowCellValue(_gridView.FocusedRowHandle, "OptionString").ToString() };
                optionStringEdit.FormClosing += optionStringEdit_FormClosing;
                optionStringEdit.ShowDialog();
            }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GridView {
            get { return _gridView; }
        }

        /// <summary>
        /// Null when the bound source is not a DataTable; AddRow and DeleteSelectedRows assume a
        /// DataTable is bound.
        /// </summary>
        public System.Data.DataTable DataSource {
            get { return _gridControl.DataSource as System.Data.DataTable; }
        }

        public GridColumnCollection Columns {
            get { return GridView.Columns; }
        }

        public string InitialDirectory {
            get { return _initialDirectory; }
            set { _initialDirectory = value; }
        }

        public bool ColumnExists(string columnName) {
            return Columns[columnName] != null;
        }

        /// <summary>
        /// The cast yields null unless the row object is a DataRowView, as with a bound DataTable;
        /// then reading Row throws NullReferenceException.
        /// </summary>
        public DataRow Row(int rowHandle) {
            return (GridView.GetRow(rowHandle) as DataRowView).Row;
        }

        public void RefreshRow(int rowHandle) {
            GridView.RefreshRow(rowHandle);
        }


        /// <summary>
        /// The row is added to the table directly, and binding shows it in the grid; it is returned
        /// in the Added state for the caller to fill.
        /// </summary>
        public DataRow AddRow() {
            DataRow newDataRow = DataSource.NewRow();
            DataSource.Rows.Add(newDataRow);
            return newDataRow;
        }

        /// <summary>
        /// Selecting three rows prompts "Delete 3 rows?". Rows are collected as DataRow objects
        /// before any deletion, because deleting changes the view's row handles. AcceptChanges then
        /// removes them from the table and also commits every other pending edit. Both branches
        /// call EndUpdate to balance BeginUpdate.
        /// </summary>
        public bool DeleteSelectedRows() {
            _gridView.BeginUpdate();
            if (MessageBox.Show(String.Format("Delete {0} rows?", _gridView.SelectedRowsCount), "Row Delete", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                DataRow[] currentRows = new DataRow[_gridView.SelectedRowsCount];
                for (int i = 0; i < _gridView.SelectedRowsCount; i++) {
                    currentRows[i] = _gridView.GetDataRow(_gridView.GetSelectedRows()[i]);
                }

                foreach (var row in currentRows) {
                    row.Delete();
                }

                DataSource.AcceptChanges();
                _gridView.MoveFirst();
                _gridView.EndUpdate();
                return true;

            } else {
                _gridView.EndUpdate();
                return false;
            }

        }

        /// <summary>
        /// Widths are measured from at most 10 rows, so longer values further down may be clipped.
        /// </summary>
        public void BestFit() {
            _gridView.BestFitMaxRowCount = 10;
            _gridView.BestFitColumns();
        }

        /// <summary>
        /// In cell-select mode the user selects cell blocks instead of whole rows through the
        /// indicator, and a newly added row receives focus.
        /// </summary>
        public void EnableMultiSelection() {
            _gridView.OptionsSelection.MultiSelect = true;
            _gridView.OptionsSelection.UseIndicatorForSelection = false;
            _gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            _gridView.OptionsNavigation.AutoFocusNewRow = true;
        }

        /// <summary>
        /// Any exception from binding is swallowed and reported only as false.
        /// </summary>
        public bool SetDataSource(object source) {
            try {
                _gridControl.DataSource = source;
            } catch (Exception) {
                return false;
            }

            return true;
        }

        public void ClearDataSource() {
            _gridControl.DataSource = null;
        }

        /// <summary>
        /// The SetDataSource result is ignored; column widths are fitted either way.
        /// </summary>
        public void BindGridViewToDataTable(DataTable table) {
            SetDataSource(table);
            BestFit();
        }

        /// <summary>
        /// Popup columns are generated from the source. AllowNullInput False keeps the user from
        /// setting the cell to null, and the empty NullText shows null cells as blank. Returns
        /// false for a missing column, and the callers then skip further setup.
        /// </summary>
        public bool BindObject(string columnName, object obj) {
            if (ColumnExists(columnName)) {
                RepositoryItemGridLookUpEdit repItemGridLookUpEdit = new RepositoryItemGridLookUpEdit();
                repItemGridLookUpEdit.DataSource = obj;
                repItemGridLookUpEdit.PopulateViewColumns();
                repItemGridLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                repItemGridLookUpEdit.NullText = String.Empty;
                Columns[columnName].ColumnEdit = repItemGridLookUpEdit;
                return true;
            }

            return false;
        }

        public void BindColumn(string columnName, List<string> list) {
            // Captions the first generated popup column.
            if (BindObject(columnName, list)) {
                ((Columns[columnName].ColumnEdit as RepositoryItemGridLookUpEdit).View).Columns[0].Caption = "Select Value";
            }
        }

        /// <summary>
        /// The cell stores valueMember while displayMember is shown, and the popup is sorted
        /// ascending by the display column, which must be among the generated columns.
        /// </summary>
        public void BindColumn(string columnName, DataTable table, string valueMember, string displayMember) {
            if (BindObject(columnName, table)) {
                (Columns[columnName].ColumnEdit as RepositoryItemGridLookUpEdit).ValueMember = valueMember;
                (Columns[columnName].ColumnEdit as RepositoryItemGridLookUpEdit).DisplayMember = displayMember;
                (Columns[columnName].ColumnEdit as RepositoryItemGridLookUpEdit).View.Columns[displayMember].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Enter on the in-place editor runs clickEvent. Because the mouse-down handler shows the
        /// editor immediately, a single click on the cell triggers it.
        /// </summary>
        public void BindColumn(string columnName, EventHandler clickEvent) {
            if (ColumnExists(columnName)) {
                // Load file editor:
                RepositoryItemButtonEdit fileEdit = new RepositoryItemButtonEdit();
                fileEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                fileEdit.Name = columnName;
                fileEdit.Enter += clickEvent;
                fileEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                // The column is read-only so the path can only come from the file dialog, which
                // writes it into the focused cell.
                GridView.Columns[columnName].OptionsColumn.ReadOnly = true;
                Columns[columnName].ColumnEdit = fileEdit;
            }
        }

        /// <summary>
        /// Uses the column named "FileName".
        /// </summary>
        public void BindColumnToFileBrowser() {
            BindColumnToFileBrowser("FileName");
        }

        public void BindColumnToFileBrowser(string columnName) {
            BindColumn(columnName, fileBrowserClick_FormOpening);
        }

        /// <summary>
        /// The sender is the ButtonEdit editor raising Enter; the chosen path becomes its value and
        /// the focused cell's, and cancelling leaves the value unchanged.
        /// </summary>
        private void fileBrowserClick_FormOpening(object sender, EventArgs e) {
            // The editor's value is set as well as the cell's, so the open editor shows the new
            // path at once.
            openFileDialog.InitialDirectory = _initialDirectory;
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                string fileName = openFileDialog.FileName;
                (sender as ButtonEdit).EditValue = fileName;
                _gridView.SetRowCellValue(_gridView.FocusedRowHandle, _gridView.FocusedColumn, fileName);
            }
        }

        /// <summary>
        /// Assumes any bound source is a DataTable. The added column holds strings, and
        /// AcceptChanges commits all pending edits in the table, not just the schema change. Once
        /// the column exists, focusing it opens the option-string dialog.
        /// </summary>
        public void BindColumnToOptionStringBuilder() {
                if (_gridControl.DataSource != null && !(_gridControl.DataSource as DataTable).Columns.Contains("OptionString")) {
                    // Add option string column:
                    (_gridControl.DataSource as DataTable).Columns.Add("OptionString");
                    (_gridControl.DataSource as DataTable).AcceptChanges();
                }
        }

        /// <summary>
        /// Writes to the row focused when the dialog closes; since the dialog is modal, that is
        /// still the row it was opened for.
        /// </summary>
        private void optionStringEdit_FormClosing(object sender, EventArgs e) {
            frmOptionString optionStringEdit = (frmOptionString)sender;
            if (optionStringEdit.DialogResult.Equals(DialogResult.OK)) {
                string optionString = optionStringEdit.OptionString;
                _gridView.SetRowCellValue(_gridView.FocusedRowHandle, "OptionString", optionString);
            }
        }

        /// <summary>
        /// OptionString is excluded because focusing that column opens its dialog through
        /// FocusedColumnChanged instead of an in-place editor.
        /// </summary>
        private void _gridView_MouseDown(object sender, MouseEventArgs e) {
            GridHitInfo hitInfo = _gridView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell && hitInfo.Column.RealColumnEdit != null && hitInfo.Column.FieldName != "OptionString") {
                _gridView.FocusedColumn = hitInfo.Column;
                _gridView.FocusedRowHandle = hitInfo.RowHandle;
                _gridView.ShowEditor();
            }
        }

        /// <summary>
        /// These EventHandler-shaped overloads let subclasses wire the row operations directly to
        /// buttons or menu items.
        /// </summary>
        protected void AddRow(object sender, EventArgs e) {
            AddRow();
        }

        protected void DeleteSelectedRows(object sender, EventArgs e) {
            DeleteSelectedRows();
        }

        /// <summary>
        /// Wired to the view in InitializeComponent; only menus raised over rows are replaced, and
        /// other menus keep their default items.
        /// </summary>
        public void _gv_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
            if (e.HitInfo.InRow == true) {
                e.Menu.Items.Clear();
                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print, DevExpress.Utils.Menu.DXMenuItemPriority.High));
            }
        }

        /// <summary>
        /// When the printing library cannot be loaded, a message is shown instead of attempting the
        /// preview.
        /// </summary>
        public void Print(object sender, EventArgs e) {
            if (!_gridControl.IsPrintingAvailable) {
                System.Windows.Forms.MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
                return;
            }
            _gridControl.ShowPrintPreview();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._gridControl = new DevExpress.XtraGrid.GridControl();
            this._gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this._gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
            this.SuspendLayout();
            this._gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this._gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridControl.Location = new System.Drawing.Point(0, 0);
            this._gridControl.MainView = this._gridView;
            this._gridControl.Name = "_gridControl";
            this._gridControl.Size = new System.Drawing.Size(430, 233);
            this._gridControl.TabIndex = 0;
            this._gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridView});
            this._gridView.GridControl = this._gridControl;
            this._gridView.Name = "_gridView";
            this._gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this._gv_PopupMenuShowing);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // BaseGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gridControl);
            this.Name = "BaseGrid";
            this.Size = new System.Drawing.Size(430, 233);
            ((System.ComponentModel.ISupportInitialize)(this._gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
