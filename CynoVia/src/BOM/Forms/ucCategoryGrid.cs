/*
 * Shows the Category table in a DevExpress grid built on BaseMaterialGrid, and edits its Default
 * Activity column through a dropdown. The constructor creates the controls, then sets the table,
 * columns, sort order and editability. The saved layout is applied on Load. When the general
 * settings ask for category view, editing and both buttons are turned off. For each Default
 * Activity cell the grid asks for an editor, and the handler builds one that lists only the
 * activities whose CategoryID matches that row.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Data;

namespace CynoVia.BOM.Forms
{
    public class ucCategoryGrid : BaseMaterialGrid
    {
        private DevExpress.XtraGrid.GridControl gcControlGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvControlGrid;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;

        #region Constructor
        /// <summary>
        /// InitializeComponent must come first, since InitialFormSettings uses gvControlGrid and
        /// both buttons.
        /// </summary>
        public ucCategoryGrid(IMaterialManagerObserver observer) : base(observer)
        {
            InitializeComponent();
            InitialFormSettings();
        }
        #endregion

        /// <summary>
        /// All the initial grids settings are put in this method
        /// </summary>
        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_Categories");

            InitialSetup(this.gvControlGrid);

            this.SetDataTable("Category");

            this.HideColumn("CategoryID");
            this.ChangeColumnName("CategoryID", "Category ID");
            this.ChangeColumnName("DefaultActivityID", "Default Activity");

            this.SortColumnAsc("Category");

            SetColumnDropdown("DefaultActivityID", "Activity", "Activity",
                new string[] { "ActivityID", "CategoryID" },
                "ActivityID");

            // In category view the grid is read-only and Add Row and Delete Selected Rows are
            // disabled. Otherwise editing and both buttons are switched on explicitly.
            if (VelnoVex.Settings.GeneralSettings.IsCategoryView)
            {
                SetEditable(false);
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                SetEditable(true);
                btnAdd.Enabled = true;
                btnDelete.Enabled = true;
            }

            GridView.ColumnFilterChanged += new EventHandler(GridView_ColumnFilterChanged);
            SetRowCount(true);
        }

        #region Grid events

        private void gvControlGrid_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        private void gvControlGrid_RowUpdated(object sender, RowObjectEventArgs e)
        {
            _gv_RowUpdated(sender, e);
        }

        private void gvControlGrid_KeyDown(object sender, KeyEventArgs e)
        {
            _gv_KeyDown(sender, e);
        }

        private void ucCategoryGrid_Load(object sender, EventArgs e)
        {
            LoadLayout();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnBaseAdd_Click(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnBaseDelete_Click(sender, e);
        }

        /// <summary>
        /// Fires for each cell that needs an editor. Every column except DefaultActivityID keeps
        /// its normal editor.
        /// </summary>
        private void gvControlGrid_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Display Default Activity dropdown based on selected category
            if (e.Column.FieldName != "DefaultActivityID")
                return;

            // A row that has no CategoryID yet, such as a newly added one, keeps the column's own
            // editor instead of a filtered list.
            if (GridView.GetRowCellValue(e.RowHandle, "CategoryID") == null || Convert.IsDBNull(GridView.GetRowCellValue(e.RowHandle, "CategoryID")))
                return;

            int categoryId = (int)GridView.GetRowCellValue(e.RowHandle, "CategoryID");

            // For a row whose CategoryID is 3, the filter string becomes "CategoryID =3" and
            // returns only that category's activities.
            var filteredRows = VelnoVex.MasterData.MasterBOMDataSet.Tables["Activity"]
                .Select("CategoryID =" + categoryId);

            // This check is needed because CopyToDataTable throws on an empty set of rows. A
            // category with no activities keeps the column's own editor.
            if (filteredRows.Length == 0)
                return;

            DataTable filteredTable = filteredRows.CopyToDataTable();

            // A new lookup editor is built on every call, so the list reflects the Activity table
            // as it is at that moment.
            RepositoryItemGridLookUpEdit rgl = new RepositoryItemGridLookUpEdit();
            rgl.DataSource = filteredTable;
            rgl.DisplayMember = "Description";
            rgl.ValueMember = "ActivityID";

            rgl.View.BestFitColumns();
            rgl.PopulateViewColumns();

            // PopulateViewColumns has just created these columns from filteredTable, so they exist
            // to be hidden. The user picks by Description, while ActivityID is the value stored in
            // the cell.
            rgl.View.Columns["ActivityID"].Visible = false;
            rgl.View.Columns["CategoryID"].Visible = false;

            e.RepositoryItem = rgl;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.ucCategoryGrid_Load);

            this.gcControlGrid = new DevExpress.XtraGrid.GridControl();
            this.gvControlGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.gcControlGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvControlGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();

            this.gcControlGrid.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.gcControlGrid.Location = new System.Drawing.Point(0, 0);
            this.gcControlGrid.MainView = this.gvControlGrid;
            this.gcControlGrid.Name = "gcControlGrid";
            this.gcControlGrid.Size = new System.Drawing.Size(399, 185);
            this.gcControlGrid.TabIndex = 0;
            this.gcControlGrid.ViewCollection.AddRange(new BaseView[] { this.gvControlGrid });

            this.gvControlGrid.GridControl = this.gcControlGrid;
            this.gvControlGrid.Name = "gvControlGrid";
            this.gvControlGrid.CustomRowCellEdit +=
                new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvControlGrid_CustomRowCellEdit);
            this.gvControlGrid.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gvControlGrid_PopupMenuShowing);
            this.gvControlGrid.RowUpdated += new RowObjectEventHandler(this.gvControlGrid_RowUpdated);
            this.gvControlGrid.KeyDown += new KeyEventHandler(this.gvControlGrid_KeyDown);

            this.panelControl1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
            this.panelControl1.Controls.Add(this.btnAdd);
            this.panelControl1.Controls.Add(this.btnDelete);
            this.panelControl1.Location = new System.Drawing.Point(3, 187);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(396, 33);
            this.panelControl1.TabIndex = 12;

            this.btnAdd.Location = new System.Drawing.Point(5, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add Row";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);

            this.btnDelete.Location = new System.Drawing.Point(71, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(127, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete Selected Rows";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.gcControlGrid);
            this.Name = "ucCategoryGrid";
            this.Size = new System.Drawing.Size(402, 223);

            ((System.ComponentModel.ISupportInitialize)(this.gcControlGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvControlGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
