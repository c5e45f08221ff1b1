/*
 * An editable grid of the PackageInfo table. Setup hides the ID and timestamp columns, swaps the
 * display positions of PackageDescription and AutodeskCode, and adds an unbound ObjectClass column
 * whose text is looked up from each row's hidden ParentObjectClassID. MouseDown stores a hit test
 * in _hitInfo, and MouseMove reads it to start dragging a row's DataRow out of the grid. The
 * Delete key, and the DeleteSelectedRows overloads, delete selected rows only while _newRowEdit is
 * set. They ask for confirmation, keep any package that MaterialTools reports as in use, and then
 * save the table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using SyneTo.Tools;

namespace CynoVia.BOM.Forms
{
    public partial class ucPackageGrid : BaseMaterialGrid, IObjectClassColumn
    {
        /// <summary>
        /// Set on every mouse press and read by MouseMove. It stays null until the first press.
        /// </summary>
        GridHitInfo _hitInfo;

        public ucPackageGrid(IMaterialManagerObserver observer)
            : base(observer)
        {
            InitializeComponent();
            // Must follow InitializeComponent, since setup uses gvPackageGrid.
            InitialFormSettings();
        }

        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_Package");

            InitialSetup(gvPackageGrid);                      

            // Batches the column changes below so the view doesn't refresh after each one, and is
            // paired with the EndUpdate at the end.
            GridView.BeginUpdate();

            SetDataTable("PackageInfo"); 

            HideColumn("PackageID",
                        "ModifyTimeStamp");

            // swap the package description column and the 'AutodeskCode' column
            int x = GridView.Columns["PackageDescription"].VisibleIndex;

            // Swaps the two positions. For example, PackageDescription at 1 and AutodeskCode at 3
            // become 3 and 1.
            GridView.Columns["PackageDescription"].VisibleIndex = gvPackageGrid.Columns["AutodeskCode"].VisibleIndex;
            GridView.Columns["AutodeskCode"].VisibleIndex = x;

            SortColumnAsc("AutodeskCode");

            SetEditable(true);

            // The parent class ID stays read-only and hidden, and filters on its display text.
            // Users see it through the ObjectClass column instead.
            GridView.Columns["ParentObjectClassID"].OptionsColumn.ReadOnly = true;
            GridView.Columns["ParentObjectClassID"].FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            GridView.Columns["ParentObjectClassID"].Visible = false;

            ObjectClassColumn.AddObjectClassColumn(GridView);

            // Removing the handler before adding it keeps it attached only once if this setup runs
            // again.
            GridView.CustomUnboundColumnData -= _gridView_CustomObjectClassNameUnbountData;
            GridView.CustomUnboundColumnData += _gridView_CustomObjectClassNameUnbountData;

            GridView.EndUpdate();
        }

        /// <summary>
        /// Lets the base handler fill its unbound columns first, then supplies the ObjectClass text
        /// from the row's ParentObjectClassID.
        /// </summary>
        public void _gridView_CustomObjectClassNameUnbountData(Object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            _gridView_CustomUnboundColumnData(sender, e);

            if (e.Column.FieldName == "ObjectClass")
            {
                e.Value = ObjectClassColumn.GetObjectClassName((e.Row as System.Data.DataRowView).Row["ParentObjectClassID"].ToString());
            }
        }

        private void gvPackageGrid_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        private void gvPackageGrid_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            _gv_RowUpdated(sender, e);
        }

        private void gridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Records what was under the cursor when the button went down, as the origin for a
            // possible drag.
            _hitInfo = GridView.CalcHitInfo(new Point(e.X, e.Y)); 
        }

        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (_hitInfo == null) return;
            if (e.Button != MouseButtons.Left)
                return;

            if (_hitInfo.HitTest != GridHitTest.Row && _hitInfo.HitTest != GridHitTest.RowCell)
                return;
            
            // The drag box is DragSize, centred on the press point. With a 4x4 size and a press at
            // (100,50), it spans x 98 to 101, so moving to (103,50) starts the drag.
            Rectangle _dragRect = new Rectangle(new Point(_hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2, _hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
            if (!_dragRect.Contains(new Point(e.X, e.Y)))
            {
                var row = GridView.GetDataRow(_hitInfo.RowHandle);
                // The DataRow itself is the drag payload, offered as a copy, and only when the
                // handle maps to a data row.
                if (row != null) gcPackageGrid.DoDragDrop(row, DragDropEffects.Copy);
            }
        }

        private void gvRuleConditionsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is handled only while _newRowEdit is set. Otherwise the key passes through
            // unhandled.
            if (!_newRowEdit)
                return;
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows();
                e.Handled = true;
            }
        }

        protected void DeleteSelectedRows(object sender, EventArgs e)
        {
            DeleteSelectedRows();
        }

        protected override void DeleteSelectedRows()
        {
            if (!_newRowEdit)
                return;

            if (GridView.SelectedRowsCount == 0)
                return;

            if (MessageBox.Show(String.Format("Delete {0} rows?", GridView.SelectedRowsCount), "Row Delete", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // All selected DataRows are collected before any are deleted, so deleting rows can't
            // shift the handles still to be read.
            DataRow[] rows = new DataRow[GridView.SelectedRowsCount];
            for (int i = 0; i < GridView.SelectedRowsCount; i++)
                rows[i] = GridView.GetDataRow(GridView.GetSelectedRows()[i]);

            foreach (var row in rows)
            {
                // Group rows give no DataRow, so they are skipped.
                if (row == null)
                    continue;
                int packageid = Convert.ToInt32(row["PackageId"]);

                // A package that is in use is reported and left in place, while the others are
                // marked deleted.
                if (MaterialTools.IsPackageBeingUsed(packageid))
                {
                    MessageBox.Show(String.Format("Can not delete package because it is in used in a subpackage. Package ID= {0}", packageid));
                    continue;
                }
                else
                    row.Delete();
            }

            GridView.MoveFirst();

            // Persists the deletions through the base class after the focus has moved back to the
            // first row.
            SaveTable();
        }

        private void ucPackageGrid_Load(object sender, EventArgs e)
        {
            LoadLayout();
        }
    }
}
