/*
 * Shows the Components table in an editable DevExpress grid built on BaseMaterialGrid.
 * Construction sets up the designer controls, then InitialFormSettings sets the layout file, the
 * table, a category dropdown and a unit lookup. The unit popup's layout is restored from a
 * per-user XML file and saved back to it as the popup gains and loses focus. Row validation fills
 * an empty Unit with the unit named EA, and mouse-down plus mouse-move together start a copy drag
 * of the pressed row. Delete removes the selected rows, except components used in a package, then
 * saves the table; in component-view mode the grid is read-only and Save is disabled.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using SyneTo;
using SyneTo.Tools;
using VelnoVex.ErrorControls;
using VelnoVex.Tools;
using System;
using System.Collections.Generic;
using CynoVia.BOM.Forms;
using DevExpress.XtraEditors.Repository;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;
using System.Linq;
using System.IO;

namespace CynoVia.BOM.Forms
{
    public class ucComponentGrid : BaseMaterialGrid
    {
        #region Defines

        /// <summary>
        /// Hit test from the last mouse-down in the grid view; gridView_MouseMove reads it to
        /// decide whether to drag, and which row.
        /// </summary>
        private GridHitInfo _hitInfo;
        /// <summary>
        /// True while the unit popup still needs its saved layout restored and its extra columns
        /// hidden; View_GotFocus clears it after doing so and sets it again when the Components
        /// column shows up visible.
        /// </summary>
        private bool unitsDropdownFirstFocus = true;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnReload;
        private DevExpress.XtraGrid.GridControl gcComponentGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvComponentGrid;

        #endregion

        #region Constructors

        public ucComponentGrid(IMaterialManagerObserver observer)
            : base(observer)
        {
            // The designer controls must exist before InitialFormSettings hands gvComponentGrid to
            // the base class.
            InitializeComponent();

            InitialFormSettings();
        }
        #endregion

        #region Methods


        #region Private Methods
        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_Component");
            InitialSetup(gvComponentGrid);
            SetDataTable("Components");
            // Moves CategoryID to the leftmost visible position; if no column has that name the
            // lookup gives null and the next assignment throws.
            GridColumn colCategoryID = GridView.Columns["CategoryID"];
            colCategoryID.VisibleIndex = 0;
            // Formats as currency with two decimals in the current culture, e.g. 12.5 is shown as
            // $12.50 under en-US.
            GridView.Columns["UnitCost"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            GridView.Columns["UnitCost"].DisplayFormat.FormatString = "c2";
            SetColumnDropdownWithViewColumns("CategoryID", "Category", "CategoryID", new string[] { "CategoryID", "Category", "Description" }, true);

            UnitsBC unitsBc = new UnitsBC();
            RepositoryItemGridLookUpEdit editUnit = new RepositoryItemGridLookUpEdit();
            // The values of the ReadAll result become the lookup source; a cell stores the chosen
            // unit's ID and shows its DisplayUnit.
            List<Units> units = unitsBc.ReadAll(false).Values.ToList();
            editUnit.DataSource = units;
            editUnit.ValueMember = "ID";
            editUnit.DisplayMember = "DisplayUnit";
            editUnit.NullText = "Select Unit";
            editUnit.View.BestFitMaxRowCount = 10;
            editUnit.View.BestFitColumns();
            editUnit.View.PopulateColumns();
            editUnit.View.GotFocus -= View_GotFocus; // Guarantees only on attach
            editUnit.View.GotFocus += View_GotFocus; // Attach handler
            editUnit.View.LostFocus -= View_LostFocus; // Guarantees only on attach
            editUnit.View.LostFocus += View_LostFocus; // Attach handler
            // This per-user file is shared by this restore, View_GotFocus and View_LostFocus, so
            // column changes made in the popup carry over to later sessions.
            string gridFilepath = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, Definitions.LAYOUT_MATERIALMANAGER_COMPONENT_UNITS_FILEPATH);
            if (File.Exists(gridFilepath))
            {
                editUnit.View.RestoreLayoutFromXml(gridFilepath);
            }

            GridView.Columns["Unit"].ColumnEdit = editUnit;

            // Component-view mode makes the grid read-only and also disables Save, so no edits can
            // be saved from this control.
            if (VelnoVex.Settings.GeneralSettings.IsComponentView)
            {
                SetEditable(false);
                btnSave.Enabled = false;
            }
            else
            {
                SetEditable(true);
            }
        }

        /// <summary>
        /// Writes the popup view's current layout each time it loses focus, overwriting the
        /// previous file.
        /// </summary>
        void View_LostFocus(object sender, EventArgs e)
        {
            string gridFilepath = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, Definitions.LAYOUT_MATERIALMANAGER_COMPONENT_UNITS_FILEPATH);
            (sender as DevExpress.XtraGrid.Views.Grid.GridView).SaveLayoutToXml(gridFilepath);
        }

        /// <summary>
        /// Runs when the unit popup gets focus and assumes the sender is a GridView.
        /// ColumnByFieldName returns null for a missing column, which is what the three flags
        /// record.
        /// </summary>
        void View_GotFocus(object sender, EventArgs e)
        {
            bool bHasComponent = (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns.ColumnByFieldName("Components") != null;
            bool bHasObjectCode = (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns.ColumnByFieldName("ObjectClass") != null;
            bool bHasObjectClass_Obsolete  = (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns.ColumnByFieldName("ObjectClass_Obsolete") != null;
            // A visible Components column means the hiding below has not taken hold on this view,
            // so the restore-and-hide pass is forced to run again.
            if (bHasComponent)
            {
                if((sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns["Components"].Visible)
                {
                    unitsDropdownFirstFocus = true;
                }
            }
            // Restores first and hides afterwards: restoring the saved layout could make these
            // columns visible again, so hiding them last keeps them out of view and out of the
            // customization form.
            if (unitsDropdownFirstFocus)
            {
                string gridFilepath = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, Definitions.LAYOUT_MATERIALMANAGER_COMPONENT_UNITS_FILEPATH);
                if (File.Exists(gridFilepath))
                {
                    (sender as DevExpress.XtraGrid.Views.Grid.GridView).RestoreLayoutFromXml(gridFilepath);
                }
                if (bHasComponent)
                {
                    (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns["Components"].Visible = false;
                    (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns["Components"].OptionsColumn.ShowInCustomizationForm = false;
                }
                if (bHasObjectCode)
                {
                    (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns["ObjectClass"].Visible = false;
                    (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns["ObjectClass"].OptionsColumn.ShowInCustomizationForm = false;
                }
                if (bHasObjectClass_Obsolete)
                {
                    (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns["ObjectClass_Obsolete"].Visible = false;
                    (sender as DevExpress.XtraGrid.Views.Grid.GridView).Columns["ObjectClass_Obsolete"].OptionsColumn.ShowInCustomizationForm = false;
                }

                // Later focus events skip this pass until the Components check above turns it back
                // on.
                unitsDropdownFirstFocus = false;
            }
        }

        /// <summary>
        /// Delegates to the shared base handler.
        /// </summary>
        private void gvComponentGrid_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        /// <summary>
        /// Gives a row with no unit the unit named EA before validation ends; an empty cell holds
        /// DBNull, which the type-name test detects.
        /// </summary>
        private void gvComponentGrid_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            if ((e.Row as System.Data.DataRowView).Row["Unit"].GetType().Name == "DBNull")
            {
                UnitsBC unitsBc = new UnitsBC();
                try
                {
                    // First throws InvalidOperationException when no unit has that name, and the
                    // catch below logs the failure. The row is still accepted because e.Valid is
                    // never changed.
                    Units ea = unitsBc.ReadAll(false).Where(u => u.Value.Name == "EA").First().Value;
                    if (ea != null)
                    {
                        (e.Row as System.Data.DataRowView).Row["Unit"] = ea.ID;
                    }
                    else
                    {
                        throw new Exception("Unit not set. EA unit not found.");
                    }
                }
                catch (Exception)
                {
                    VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(
                        LANROTROBlackpointGeneral.ErrorControls.eErrorType.ConnectionError,
                        "Component Grid",
                        "Unit Set",
                        String.Format("Failure to set unti for component {0}", (e.Row as System.Data.DataRowView).Row["ComponentID"])
                        );
                }
            }
        }

        /// <summary>
        /// Delegates to the shared base handler.
        /// </summary>
        private void gvComponentGrid_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            _gv_RowUpdated(sender, e);
        }

        /// <summary>
        /// Records where the button went down so that MouseMove can compare later pointer positions
        /// against it.
        /// </summary>
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            _hitInfo = gvComponentGrid.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
        }

        /// <summary>
        /// Also attached to the user control's own MouseMove in InitializeComponent.
        /// </summary>
        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (_hitInfo == null) return;
            if (e.Button != MouseButtons.Left) return;
            // A drag starts only from a data cell or the row indicator, not from headers or empty
            // space.
            if (_hitInfo.HitTest != GridHitTest.RowCell && _hitInfo.HitTest != GridHitTest.RowIndicator) return;
            // Builds a rectangle of the system drag size centred on the press point. With a 4x4
            // drag size and a press at (100,50) it covers x 98 to 101 and y 48 to 51, so moving to
            // (103,50) starts the drag.
            System.Drawing.Rectangle dragRect = new System.Drawing.Rectangle(new System.Drawing.Point(_hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2, _hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
            if (!dragRect.Contains(new System.Drawing.Point(e.X, e.Y)))
            {
                // Group rows give null from GetDataRow, so no drag starts from them; otherwise the
                // DataRow itself is the drag payload.
                System.Data.DataRow row = GridView.GetDataRow(_hitInfo.RowHandle);
                if (row != null)
                    gcComponentGrid.DoDragDrop(row, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Deletes the selected rows after asking for confirmation, when new row editing is allowed.
        /// This is a dataview so deletion requires saving the data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvRuleConditionsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (_newRowEdit == false) return;
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows();
                // This handler is hooked to the KeyDown of both the grid control and the user
                // control; marking the key handled stops further processing of Delete.
                e.Handled = true;
            }

        }

        private void ucComponentGrid_Load(object sender, EventArgs e)
        {
            LoadLayout();
        }
        #region 
        // <summary>
        // Used as Event handle for Context Menu
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        protected new void DeleteSelectedRows(object sender, EventArgs e)
        {
            // Forwards to the parameterless override. Because this method is declared new, it is
            // reached only through a reference typed as this class.
            DeleteSelectedRows();
        }
        #endregion
        /// <summary>
        /// Called from multiple sources, deletes selected rows; components that are used in a package are not deleted. 
        /// </summary>
        protected override void DeleteSelectedRows()
        {
            // Returns without prompting when _newRowEdit is false or no row is selected.
            if (_newRowEdit == false) return;
            if (GridView.SelectedRowsCount == 0) return;

            // Answering No cancels the whole batch; only Yes continues.
            if (MessageBox.Show(String.Format("Delete {0} rows?", GridView.SelectedRowsCount),
                "Row Delete", MessageBoxButtons.YesNo) == DialogResult.No) return;

            // Collects all the selected DataRows before any is deleted, so the selection being
            // read does not change during the loop.
            System.Data.DataRow[] delRows = new System.Data.DataRow[GridView.SelectedRowsCount];
            for (int i = 0; i < GridView.SelectedRowsCount; i++)
            {
                delRows[i] = GridView.GetDataRow(GridView.GetSelectedRows()[i]);
            }
            foreach (System.Data.DataRow row in delRows)
            {
                // Group rows give no DataRow, so they are skipped.
                if (row == null)
                    continue;
                // Checks each row's ComponentId for use in a package. A used component only gets a
                // message and stays in the table; the others are marked deleted.
                int iComponentId = Convert.ToInt32(row["ComponentId"]);
                var componentUsed = MaterialTools.IsComponentBeingUsed(iComponentId);
                if (componentUsed == true)
                {
                    MessageBox.Show(string.Format("Can not delete Component because it is in used in a package. Component ID= {0}", iComponentId));
                }
                else
                {
                    row.Delete();
                }

            }
            // After moving to the first row, SaveTable saves the marked deletions; it is called
            // even when every selected row was in use.
            GridView.MoveFirst();
            SaveTable();
        }
        #endregion
        #endregion

        /// <summary>
        /// The Load event leads to LoadLayout and the view's events go to the handlers above.
        /// panel1 and both buttons are created, but only the grid control is added to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.ucComponentGrid_Load);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReload = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gcComponentGrid = new DevExpress.XtraGrid.GridControl();
            this.gvComponentGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcComponentGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvComponentGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 0;
            // 
            // btnReload
            // 
            this.btnReload.Location = new System.Drawing.Point(0, 0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(75, 23);
            this.btnReload.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(0, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            // 
            // gcComponentGrid
            // 
            this.gcComponentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcComponentGrid.Location = new System.Drawing.Point(0, 0);
            this.gcComponentGrid.MainView = this.gvComponentGrid;
            this.gcComponentGrid.Name = "gcComponentGrid";
            this.gcComponentGrid.Size = new System.Drawing.Size(658, 347);
            this.gcComponentGrid.TabIndex = 0;
            this.gcComponentGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvComponentGrid});
            this.gcComponentGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvRuleConditionsGrid_KeyDown);
            // 
            // gvComponentGrid
            // 
            this.gvComponentGrid.GridControl = this.gcComponentGrid;
            this.gvComponentGrid.Name = "gvComponentGrid";
            this.gvComponentGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvComponentGrid_PopupMenuShowing);
            this.gvComponentGrid.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gvComponentGrid_ValidateRow);
            this.gvComponentGrid.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvComponentGrid_RowUpdated);
            this.gvComponentGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
            this.gvComponentGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            // 
            // ucComponentGrid
            // 
            this.Controls.Add(this.gcComponentGrid);
            this.Name = "ucComponentGrid";
            this.Size = new System.Drawing.Size(658, 347);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvRuleConditionsGrid_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.gcComponentGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvComponentGrid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
