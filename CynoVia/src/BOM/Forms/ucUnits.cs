/*
 * Lists measurement units in a grid bound directly to a list of Units objects, not to a data
 * table. One UnitsBC instance handles every read, update, create, delete and save. After each
 * create or delete, the list is re-read and rebound, so the grid shows what is stored. Editing is
 * turned off when GeneralSettings.IsUnitView is set, and the add and delete menu entries are then
 * hidden as well.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;
using VelnoVex.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    public partial class ucUnits : BaseMaterialGrid
    {
        /// <summary>
        /// This single store object is shared by all the handlers below, so their pending changes
        /// are committed by whichever SaveChanges call comes next.
        /// </summary>
        private UnitsBC _unitsBC = new UnitsBC();
        /// <summary>
        /// This is the list the grid is bound to; it is replaced wholesale after every create or
        /// delete.
        /// </summary>
        private List<Units> _units;

        public ucUnits(IMaterialManagerObserver observer) : base(observer)
        {
            InitializeComponent();
            InitialFormSettings();
        }

        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_Units");
            InitialSetup(gvUnits);

            // get units
            _units = _unitsBC.ReadAll(false).Values.ToList();
            // Binding to the list makes each grid row a Units object, which is why the handlers
            // cast rows back to Units.
            gcUnits.DataSource = _units;

            // create dropdown for significant digits
            List<int> sigDigits = new List<int>() { 0, 1, 2, 3, 4, 5 };
            // DecimalPlaces is edited through a lookup limited to the values 0 to 5 from the list
            // above; the header is hidden because there is only one column.
            RepositoryItemGridLookUpEdit unitsCb = new RepositoryItemGridLookUpEdit();
            unitsCb.DataSource = sigDigits;
            unitsCb.PopulateViewColumns();
            unitsCb.View.OptionsView.ShowColumnHeaders = false;
            gvUnits.Columns["DecimalPlaces"].ColumnEdit = unitsCb;
            // The Components column is hidden and also removed from the customization form, so
            // users cannot show it again.
            gvUnits.Columns["Components"].Visible = false;
            gvUnits.Columns["Components"].OptionsColumn.ShowInCustomizationForm = false;

            // The grid is editable only when IsUnitView is false.
            SetEditable(!GeneralSettings.IsUnitView);
            SetRowAddDeleteFlag(false);

            // Filter changes go to the shared handler, and the row count display is turned on.
            gvUnits.ColumnFilterChanged += GridView_ColumnFilterChanged;
            SetRowCount(true);
        }

        private void gvUnits_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            // Every selected row is passed to Update, and one SaveChanges then commits them all
            // together.
            foreach (int id in gvUnits.GetSelectedRows())
            {
                Units row = gvUnits.GetRow(id) as Units;
                _unitsBC.Update(row);
            }

            _unitsBC.SaveChanges();
        }

        private void gvUnits_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);

            // Add and delete are offered only on a row and only while the grid is editable.
            if (e.HitInfo.InRow && !gvUnits.OptionsBehavior.ReadOnly)
            {
                e.Menu.Items.Add(new DXMenuItem("Add Unit", AddUnit));
                e.Menu.Items.Add(new DXMenuItem("Delete Selected Unit", DeleteSelectedUnits));
            }
        }

        private void ucUnits_Load(object sender, EventArgs e)
        {
            LoadLayout();
        }

        protected void AddUnit(object sender, EventArgs e)
        {
            // The new unit is saved at once with empty text fields, so it exists in the store
            // before the user edits it. The list is then re-read and rebound so the new row
            // appears.
            Units newUnit = new Units();
            newUnit.Name = "";
            newUnit.Description = "";
            newUnit.DisplayUnit = "";
            _unitsBC.Create(newUnit);
            _unitsBC.SaveChanges();
            _units = _unitsBC.ReadAll(true).Values.ToList();
            gcUnits.DataSource = _units;
            
        }

        protected void DeleteSelectedUnits(object sender, EventArgs e)
        {
            // With nothing selected, the method returns before asking for confirmation.
            if (gvUnits.SelectedRowsCount == 0)
            {
                return;
            }

            // dont delete selected rows, as a row could still be selected but actually delete the wrong one.

            if (MessageBox.Show(string.Format("Delete {0} rows?", gvUnits.SelectedRowsCount), "Row Delete", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                // Answering No leaves every row as it was.
                return;
            }

            // Every selected unit is marked for deletion, and a single SaveChanges then commits
            // them.
            foreach (int row in gvUnits.GetSelectedRows())
            {
                Units unit = gvUnits.GetRow(row) as Units;
                _unitsBC.Delete(unit);
            }
            // A failed save is reported as the unit being in use. The list is still re-read
            // afterwards, so the grid reflects the stored state.
            if(!_unitsBC.SaveChanges())
            {
                MessageBox.Show("This unit is in use and cannot be deleted. All references to this unit by components and object-class must first be removed in order to delete.");
            }

            // After rebinding, focus moves to the first row, because the previously focused row
            // may no longer exist.
            _units = _unitsBC.ReadAll(true).Values.ToList();
            gcUnits.DataSource = _units;
            // select first row
            gvUnits.MoveFirst();
        }
    }
}
