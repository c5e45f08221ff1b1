/*
 * Static helpers for DevExpress grid views: they turn on check-box multi-selection, toggle a
 * boolean column of the bound DataTable across the visible rows while keeping a selection count,
 * build filter strings, and save, restore or delete XML layout files. The methods keep no state.
 * They take the view or control they act on, plus a ref count where there is one, and the layout
 * methods all work in the user directory named by Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER.
 * ResetLayout goes through SaveLayout, and the reset-all methods delete saved files so that later
 * loads find nothing to restore.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;

namespace CynoVia.Tools {
    public static class GridTools {
        #region Grid Methods
        #region ToggleMultiSelect
        /// <summary>
        /// Uses the view's built-in check-box row selection, so the ticks live in the view's
        /// selection and not in a data column, with select-all boxes in the column header and in
        /// group rows.
        /// </summary>
        public static void ToggleMultiSelectHeaderUnbounded(GridView gv) {
            gv.OptionsSelection.MultiSelect = true;
            gv.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            gv.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.True;
            gv.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DefaultBoolean.True;
        }
        /// <summary>
        /// Adds a new check edit to the grid control's repository and hands it back through edit.
        /// The named column keeps 20 pixels as its width and minimum width, and the user can still
        /// resize it.
        /// </summary>
        public static void ToggleMultiSelectHeaderBounded(GridView gv, ref RepositoryItemCheckEdit edit, string columnName) {
            edit = gv.GridControl.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
            gv.Columns[columnName].OptionsColumn.AllowSize = true;
            gv.Columns[columnName].MinWidth = 20;
            gv.Columns[columnName].Width = 20;
        }
        #endregion
        #region CheckAll
        /// <summary>
        /// Keeps the caller's count in step with check-cell edits: a true value adds one, a false
        /// value takes one off but never goes below zero, and a null value is ignored without a
        /// repaint.
        /// </summary>
        public static void CheckBoxCellValueChanging(object sender, CellValueChangedEventArgs e, GridView gv, ref int selectionCount) {
            if (e.Value == null) {
                return;
            }
            if ((bool)e.Value) {
                selectionCount += 1;
            } else {
                if (selectionCount > 0) {
                    selectionCount -= 1;
                }
            }
            gv.GridControl.Refresh();
        }
        /// <summary>
        /// Draws a check box, checked or not, in the middle of a column header's bounds.
        /// </summary>
        public static void DrawCheckBoxInColumnHeader(System.Drawing.Graphics g, System.Drawing.Rectangle r, RepositoryItemCheckEdit edit, bool isChecked) {
            var state = isChecked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            System.Drawing.Size size = CheckBoxRenderer.GetGlyphSize(g, state);
            // Centres the glyph with integer division. For a 40-pixel-wide header and a 13-pixel
            // glyph, x is r.X + (40 - 13) / 2 = r.X + 13.
            CheckBoxRenderer.DrawCheckBox(g, new System.Drawing.Point(r.X + (r.Width - size.Width) / 2, r.Y + (r.Height - size.Height) / 2), state);
        }
        /// <summary>
        /// This is a select-all toggle over the visible rows. The first pass counts checked data
        /// rows, and the second pass sets every visible data row to the same value. BeginUpdate and
        /// EndUpdate wrap it so the grid redraws once.
        /// </summary>
        public static void SetSelectionOfDatatable(string checkColumn, ref GridView gv, ref int finalSelectionCount) {
            gv.BeginUpdate();
            int groupRowCount = 0;
            int currentlyCheckedRows = 0;
            finalSelectionCount = 0;
            for (int i = 0; i < gv.RowCount; i++) {
                // Group rows have negative handles and no DataRow, so they are counted separately
                // and skipped.
                int rowHandle = gv.GetVisibleRowHandle(i);
                if (rowHandle < 0) {
                    groupRowCount += 1;
                    continue;
                }
                DataRow row = gv.GetDataRow(rowHandle);
                bool isChecked = false;
                // A DBNull cell is not null, but its ToString is empty, so TryParse fails and the
                // row counts as unchecked.
                if (!(row[checkColumn] != null && bool.TryParse(row[checkColumn].ToString(), out isChecked) && isChecked)) {
                    continue;
                }
                currentlyCheckedRows += 1;
            }
            // Checks all if any visible data row is unchecked and unchecks all otherwise. For
            // example, with 5 visible rows of which 1 is a group row and 3 are checked, 3 < 4, so
            // all 4 get checked.
            bool checkAll = currentlyCheckedRows < gv.RowCount - groupRowCount;
            for (int i = 0; i < gv.RowCount; i++) {
                int rowHandle = gv.GetVisibleRowHandle(i);
                if (rowHandle < 0) continue;
                DataRow row = gv.GetDataRow(rowHandle);
                row[checkColumn] = checkAll;
                if (checkAll) {
                    finalSelectionCount += 1;   
                } else {
                    // When unchecking, the total runs negative, and the clamp below brings it back
                    // to zero.
                    finalSelectionCount -= 1;
                }
            }
            if (finalSelectionCount < 0) {
                finalSelectionCount = 0;
            }
            // With no active filter, the loop total is replaced by a count taken from the view's
            // own data row count.
            if (!gv.ActiveFilterEnabled) {
                finalSelectionCount = checkAll 
                    ? gv.DataRowCount 
                    : 0;
            }
            gv.RefreshData();
            gv.EndUpdate();
        }
        #endregion
        #region Filtering
        /// <summary>
        /// For column "Qty", value 5, greaterThan true and equalTo true, the string is "Qty &gt;=
        /// 5". It replaces any existing filter.
        /// </summary>
        public static void ApplyGreaterLesserThanFilter(GridView gv, string column, int value, bool greaterThan, bool equalTo = true) {
            string temp = string.Format("{0} {1}{2} {3}", column, greaterThan ? ">" : "<", equalTo ? "=" : "", value);
            gv.ActiveFilterString = temp;
        }
        /// <summary>
        /// Joins the names with Or. For ["A", "B"] on column Name, the result is " Name = 'A' Or
        /// Name = 'B'", with spare spaces. At least one name is expected, because the last element
        /// is read as names[names.Count - 1].
        /// </summary>
        public static void ApplyEqualsFilter(GridView gv, string column, List<string> names) {
            string temp = string.Empty;
            for (int i = 0; i < names.Count - 1; ++i) {
                temp = string.Format("{0} {1} = '{2}' Or ", temp, column, EscapeFilterValue(names[i]));
            }
            temp = string.Format("{0} {1} = '{2}'", temp, column, EscapeFilterValue(names[names.Count - 1]));
            gv.ActiveFilterString = temp;
        }
        private static string EscapeFilterValue(string value) {
            // Doubling each single quote keeps a value such as O'Neil from ending the quoted
            // literal. A null value is passed through as is.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion
        #region Saving And Loading
        /// <summary>
        /// If the file is missing, the new Result comes back unchanged. Only XmlException is
        /// caught, so other errors reach the caller.
        /// </summary>
        public static Result LoadLayout(string fileName, GridControl gridControl) {
            Result output = new Result();
            string layoutFileName = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, fileName);
            if (File.Exists(layoutFileName)) {
                // Initializes the control so that its main view exists before the layout is
                // applied.
                gridControl.ForceInitialize();
                try {
                    gridControl.MainView.RestoreLayoutFromXml(layoutFileName);
                    output.Success = true;
                } catch (XmlException e) {
                    output.Message = e.Message;
                    output.Success = false;
                }
            }
            return output;
        }
        public static Result SaveLayout(string fileName, GridControl gridControl) {
            Result output = new Result();
            string dirPath = Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER;
            // Creates the directory first so that a first save does not fail for lack of it.
            if (!Directory.Exists(dirPath)) {
                Directory.CreateDirectory(dirPath);
            }
            string layoutFileName = Path.Combine(dirPath, fileName);
            try {
                gridControl.MainView.SaveLayoutToXml(layoutFileName);
                output.Success = true;
            } catch (XmlException e) {
                output.Message = e.Message;
                output.Success = false;
            }
            return output;
        }
        /// <summary>
        /// Rebuilds the columns from the data source and writes that default layout over the saved
        /// file.
        /// </summary>
        public static bool ResetLayout(string layoutFileName, GridView gridView) {
            gridView.Columns.Clear();
            gridView.PopulateColumns();
            return (bool) SaveLayout(layoutFileName, gridView.GridControl);
        }
        public static void ResetAllLayoutsWithPrompt() {
            if (MessageBox.Show("This action will reset grid layouts for all SAPPHIRE Build dialogs and Material Manager tables to the default state.  " +
                "In addition, the panel arrangement in Material Manager will be reset back to the default condition (turns off visibility of all panels).  " +
                "There is no undo.  Are you sure you want to reset the Layouts?", "All Grid Layout Reset", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                ResetAllLayouts();
            }
        }
        public static void ResetAllLayouts() {
            // Files whose names start with "Layout" are deleted outright. Other XML files are
            // parsed, and a file in this folder that is not well-formed makes XElement.Load throw,
            // which ends the loop.
            foreach (string file in Directory.GetFiles(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "*.xml")) {
                string fileName = Path.GetFileNameWithoutExtension(file);
                if (fileName.StartsWith("Layout")) {
                    File.Delete(file);
                } else {
                    IEnumerable<XElement> topLevelElements = XElement.Load(file).Elements().Select(e => e);
                    bool isGridLayout = false;
                    foreach (XElement element in topLevelElements) {
                        // Only the first top-level element is looked at. The file counts as a grid
                        // layout when that element's first attribute value is "#LayoutVersion".
                        if (element.FirstAttribute == null || element.FirstAttribute.Value != "#LayoutVersion") {
                            break;
                        }
                        isGridLayout = true;
                        break;
                    }
                    if (isGridLayout) {
                        File.Delete(file);
                    }
                }
            }
        }
        public static void ResetAllMaterialLayouts() {
            GeneralFormTools.SetWaitCursor();
            // Deletes the material manager grid layouts, the master material tree layout, and the
            // file at CALCRULE_LOOKUP_LAYOUT_FILENAME. That last path is used as given, not
            // combined with the directory.
            foreach (string file in Directory.GetFiles(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "Layout_MaterialManager*.xml")) {
                File.Delete(file);
            }
            string materialTreeLayoutFilePath = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER,
                "MasterMaterialTreeLayout.xml");
            if (File.Exists(materialTreeLayoutFilePath)) {
                File.Delete(materialTreeLayoutFilePath);
            }
            if(File.Exists(Definitions.CALCRULE_LOOKUP_LAYOUT_FILENAME)) {
                File.Delete(Definitions.CALCRULE_LOOKUP_LAYOUT_FILENAME);
            }
        }
        #endregion
        #endregion
    }
}
