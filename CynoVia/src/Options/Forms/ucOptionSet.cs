/*
 * Shows model options in a DevExpress grid with a leading boolean "Select" column and a header
 * checkbox that checks or clears every row. On Load, LoadData takes the ModelOptions and
 * SolveOptions tables from MasterData, unless LoadTablesRemote supplied copies and set
 * IsEditingSetFromTempSet. LoadModelOptionsToGrid then binds the table and adds the Select column,
 * and SetupMultiSelectColumnHeader wires the header events and counts the rows already checked.
 * _selectionCount, compared with _dataRowCount, decides whether the header checkbox is drawn
 * checked, so every path that changes checks also updates the count. Grid layouts are saved to and
 * restored from one of two XML files, chosen per mode.
 */
namespace CynoVia.Options.Forms
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using LANROTROBlackpointGeneral;
    using LANROTROBlackpointGeneral.Tools;
    using VelnoVex;
    using VelnoVex.Tools;
    using CynoVia.Tools;
    using DevExpress.XtraEditors.Repository;

    public class ucOptionSet : XtraUserControl
    {
        #region Fields (8)

        /// <summary>
        /// Editor created by GridTools.ToggleMultiSelectHeaderBounded and reused to paint the
        /// header checkbox.
        /// </summary>
        RepositoryItemCheckEdit _multiSelectEdit;
        const string _checkColumn = "Select";
        /// <summary>
        /// Number of checked rows; the header shows checked when it equals _dataRowCount.
        /// </summary>
        int _selectionCount = 0;
        /// <summary>
        /// Taken once from the view in SetupMultiSelectColumnHeader.
        /// </summary>
        int _dataRowCount = 0;
        protected DataTable _dataTableModelOptions = null;
        /// <summary>
        /// Set by LoadTablesRemote; it makes LoadData and LoadModelOptionsToGrid keep the supplied
        /// tables, and it makes PopulateOptionsWithOptionSet reload SolveOptions.
        /// </summary>
        bool _isEditingSetFromTempSet = false;
        DataTable _dataTableSolveOptions;

        private IContainer components = null;
        public DevExpress.XtraGrid.GridControl gcOptionSet;
        public DevExpress.XtraGrid.Views.Grid.GridView gvOptionSet;

        #endregion Fields

        #region Constructors (1)

        public ucOptionSet()
        {
            this.InitializeComponent();
            // Header and cell handlers are attached later, in SetupMultiSelectColumnHeader, once
            // the Select column exists.
            this.Load +=new EventHandler(ucOptionSet_Load);
            this.gvOptionSet.PopupMenuShowing += new PopupMenuShowingEventHandler(gvOptionSet_PopupMenuShowing);
        }

        #endregion Constructors

        #region Properties (3)

        /// <summary>
        /// Gets or sets a flag that indicates whether or not we are editing results
        /// </summary>
        public bool IsEditingSetFromTempSet
        {
            get
            {
                return this._isEditingSetFromTempSet;
            }
            set
            {
                this._isEditingSetFromTempSet = value;
            }
        }

        public DataTable DataTableSolveOptions
        {
            get { return _dataTableSolveOptions; }
            set { _dataTableSolveOptions = value; }
        }

        #endregion Properties

        #region Methods (17)

        /// <summary>
        /// The order matters: tables are loaded, then bound with the Select column added, and only
        /// then is the header set up, since it needs that column and the view's row count.
        /// </summary>
        private void ucOptionSet_Load(object sender, EventArgs e)
        {
            GeneralFormTools.SetWaitCursor();
            this.SuspendLayout();

            LoadData();
            LoadModelOptionsToGrid();
            SetupMultiSelectColumnHeader();

            this.ResumeLayout();
            this.Update();
            GeneralFormTools.ResetCursor();
        }

        protected virtual void LoadData()
        {
            var temp = MasterData.RootProgramType.ACA;

            // In the designer MasterData is not touched, the tables stay null, and
            // LoadModelOptionsToGrid returns early.
            if (!DesignMode)
            {
                DataTable masterModelOptions = MasterData.MasterOptionsDataSet.Tables["ModelOptions"];
                // ModelOptions is loaded only when it is missing or empty.
                if (null == masterModelOptions || masterModelOptions.Rows.Count == 0)
                {
                    MasterData.LoadTable("ModelOptions");                   
                }
                if (IsEditingSetFromTempSet == false)
                {
                    // SolveOptions is reloaded only for this root program type; otherwise whatever
                    // SolveOptions table the dataset already holds is used.
                    if (MasterData.RootProgram == temp)
                    {
                        MasterData.LoadTable("SolveOptions");
                    }
                    
                    _dataTableModelOptions = MasterData.MasterOptionsDataSet.Tables["ModelOptions"];
                    _dataTableSolveOptions = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
                }
            }
        }

        /// <summary>
        /// Sets up the check box in the header of the select column and counts the rows that are already selected.
        /// </summary>
        protected void SetupMultiSelectColumnHeader()
        {
            this.gcOptionSet.BeginUpdate();

            _dataRowCount = this.gvOptionSet.DataRowCount;
            GridTools.ToggleMultiSelectHeaderBounded(this.gvOptionSet, ref _multiSelectEdit, _checkColumn);

            this.gvOptionSet.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(gvOptionSet_CustomDrawColumnHeader);
            this.gvOptionSet.Click += new EventHandler(gvOptionSet_Click);
            this.gvOptionSet.Columns[_checkColumn].View.CellValueChanging += new CellValueChangedEventHandler(View_CellValueChanging);

            // Checks are counted from the table rather than the view; a value is counted only if
            // its text parses as true, so DBNull counts as unchecked.
            foreach (DataRow row in _dataTableModelOptions.Rows)
            {
                bool selectRow = false;
                if (bool.TryParse(row[_checkColumn].ToString(), out selectRow) && selectRow)
                {// Needs to be multi selected
                    _selectionCount++;
                }
            }
            this.gcOptionSet.EndUpdate();

        }

        private void gvOptionSet_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // The custom header is drawn only when the Select column is neither filtered nor
            // grouped; otherwise the default header stays.
            if (e.Column != null && e.Column.FieldName == _checkColumn && !gvOptionSet.ActiveFilterString.Contains(string.Format("[{0}]", _checkColumn)) && !gvOptionSet.GroupedColumns.Contains(gvOptionSet.Columns[_checkColumn]))
            {
                // Caption and inner elements are removed so that only the header background is
                // painted beneath the checkbox.
                e.Info.InnerElements.Clear();
                e.Info.Caption = string.Empty;
                e.Painter.DrawObject(e.Info);

                // Drawn checked only when every row is checked, e.g. 10 of 10; 9 of 10 draws it
                // unchecked.
                GridTools.DrawCheckBoxInColumnHeader(e.Graphics, e.Bounds, _multiSelectEdit, (_selectionCount == _dataRowCount));

                e.Handled = true;
            }
        }

        void gvOptionSet_Click(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info;
            // Click carries no coordinates, so the current mouse position is converted into grid
            // client coordinates for the hit test.
            Point pt = this.gvOptionSet.GridControl.PointToClient(Control.MousePosition);
            info = this.gvOptionSet.CalcHitInfo(pt);

            if (info.InColumn && info.Column.FieldName == _checkColumn)
            {// The handle the clicking the checkbox in the header
                // A click on the Select header checks or clears all rows, and _selectionCount is
                // updated by ref.
                GridTools.SetSelectionOfDatatable(_checkColumn, ref this.gvOptionSet, ref _selectionCount);
            }
        }

        void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == _checkColumn)
            {// This flag is used to help us control the row and header selection
                // Keeps _selectionCount in step when a single row's checkbox is edited.
                GridTools.CheckBoxCellValueChanging(sender, e, this.gvOptionSet, ref _selectionCount);
            }
        }
        #endregion Methods

        /// <summary>
        /// This is called from a results context menu item. This loads the Model options for the specific result and 
        /// does not condsider the option set that was completed at that time
        /// </summary>
        /// <param name="dtModelOptions">The options a model had at the time of solve, independant of the option sets that were selected.  This should load everything that could be selected</param>
        /// <param name="dtSolveOptions">The option set that matches the result, represented by the "SolveOptions" table</param>
        public void LoadTablesRemote(DataTable dtModelOptions, DataTable dtSolveOptions)
        {
            // The flag is set before the copies are stored so that a later Load keeps them; this
            // must run before the control loads, and the copies keep the Select column and its
            // edits off the caller's tables.
            this.IsEditingSetFromTempSet = true;
            _dataTableModelOptions = dtModelOptions.Copy();
            _dataTableSolveOptions = dtSolveOptions.Copy();
        }

        #region Edits (12)
        public int SelectCount
        {
            get { return _selectionCount; }
        }

        protected int DataRowCount
        {
            get { return _dataRowCount; }
        }

        /// <summary>
        /// Both files sit in the parent directory of DIR_PATH_BLACKPOINT_APPDATA_USER, as returned
        /// by Path.GetDirectoryName.
        /// </summary>
        string _solvedGridLayoutFile = string.Format("{0}\\SolveOptionsLayout.xml", Path.GetDirectoryName(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER));
        string _editGridLayoutFile = string.Format("{0}\\EditOptionsLayout.xml", Path.GetDirectoryName(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER));


        /// <summary>
        /// Sets up the grid to load the saved option grid layout
        /// </summary>
        /// <param name="isSolve">if the layout being saved is for the solve options in edit mode.</param>
        public void LoadLayout(bool isSolve)
        {
            if (isSolve)
            {
                // The grid is initialized before the restore; a missing file leaves the current
                // layout, and groups are expanded in every case.
                if (File.Exists(_solvedGridLayoutFile))
                {
                    gcOptionSet.ForceInitialize();
                    gcOptionSet.MainView.RestoreLayoutFromXml(_solvedGridLayoutFile);
                }
            }
            else
            {
                if (File.Exists(_editGridLayoutFile))
                {
                    gcOptionSet.ForceInitialize();
                    gcOptionSet.MainView.RestoreLayoutFromXml(_editGridLayoutFile);
                }
            }
            gvOptionSet.ExpandAllGroups();
        }

        /// <summary>
        /// Sets up the grid to save the option grid layout.
        /// </summary>
        /// <param name="isSolve">if the layout being saved is for the solve options in edit mode.</param>
        public void SaveLayout(bool isSolve)
        {
            if (isSolve)
            {
                FileInfo fileInfo = new FileInfo(_solvedGridLayoutFile);
                // The folder is created first so that saving doesn't fail on a missing directory;
                // Create does nothing if the folder already exists.
                fileInfo.Directory.Create();  
                gcOptionSet.MainView.SaveLayoutToXml(_solvedGridLayoutFile);                
            }
            else
            {
                FileInfo fileInfo = new FileInfo(_editGridLayoutFile);
                fileInfo.Directory.Create();  
                gcOptionSet.MainView.SaveLayoutToXml(_editGridLayoutFile);
            }
        }

        public void LoadModelOptionsToGrid()
        {
			if (_dataTableModelOptions == null) { return; }
            
			// A non-empty table is swapped for the master ExtendedModelOptions table unless it was
			// passed to LoadTablesRemote; an empty table stays bound as it is.
			if (!IsEditingSetFromTempSet && _dataTableModelOptions.Rows.Count > 0)
                _dataTableModelOptions = MasterData.MasterOptionsDataSet.Tables["ExtendedModelOptions"];

            // The check column is added once, at position 0; when the master ExtendedModelOptions
            // table is bound, the shared table itself gains the column, since it isn't copied.
            if (!_dataTableModelOptions.Columns.Contains(_checkColumn))
            {
                DataColumn col = _dataTableModelOptions.Columns.Add(_checkColumn, typeof(bool));
                col.DefaultValue = false;
                col.SetOrdinal(0);
            }

            // The view hands the table back as a DataView, which ReadSolveOptionsXML and
            // ClearAllCheckBoxes cast to reach the underlying rows.
            this.gcOptionSet.DataSource = _dataTableModelOptions;
        }

        public void PopulateOptionsWithOptionSet(int optionSetID)
        {
            // In temp-set mode the SolveOptions copy from LoadTablesRemote is replaced by the
            // freshly loaded master table.
            if (IsEditingSetFromTempSet)
            {
                MasterData.LoadTable("SolveOptions");
                _dataTableSolveOptions = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
            }

            OptionTools.ConvertProjectOptionSetToSolved(optionSetID, true, string.Empty);
            ReadSolveOptionsXML();
        }

        public void ReadSolveOptionsXML()
        {
            // Clearing first leaves only the solve options checked, with the count starting from
            // 0.
            this.ClearAllCheckBoxes();

            // Rows are matched by OptionName and only the first match is checked; e.g. solve rows
            // A and B against grid rows A, B and C check A and B and give a count of 2, and a
            // repeated A is not counted twice.
            for (int i = 0; i < _dataTableSolveOptions.Rows.Count; i++)
            {
                DataRow drSolve = _dataTableSolveOptions.Rows[i];
                string optionName = drSolve["OptionName"].ToString();

                foreach (DataRow dr in (this.gvOptionSet.DataSource as DataView).Table.Rows)
                {
                    if (dr["OptionName"].ToString() == optionName)
                    {
                        if (!true.Equals(dr[_checkColumn])) _selectionCount++;
                        dr[_checkColumn] = true;
                        break;
                    }
                }
            }
        }
        #endregion Edits

        void gvOptionSet_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu != null)
            {
                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(
                string.Format("Uncheck All Options", this.gvOptionSet.SelectedRowsCount), new EventHandler(this.UnCheckAllOptionsClickHandler)));

                // Reset Layout is added only when the menu opens over the column or group panel;
                // Uncheck All is always added.
                if (e.HitInfo.InColumnPanel || e.HitInfo.InGroupPanel)
                {
                    DevExpress.Utils.Menu.DXMenuItem item = new DevExpress.Utils.Menu.DXMenuItem("Reset Layout", new EventHandler(this.ResetLayout));
                    item.BeginGroup = true;
                    e.Menu.Items.Add(item);
                }
            }
        }

        protected void ResetLayout(object sender, EventArgs e)
        {
            // Columns are rebuilt from the data source, which drops custom column settings; saved
            // layout files are left as they are.
            this.gvOptionSet.Columns.Clear();
            this.gvOptionSet.PopulateColumns();
        }

        private void UnCheckAllOptionsClickHandler(object sender, EventArgs e)
        {
            this.ClearAllCheckBoxes();
        }

        public void ClearAllCheckBoxes()
        {
            if (this.gvOptionSet.DataSource == null)
            {                
                // An unbound grid is bound first so that its rows can be cleared.
                LoadModelOptionsToGrid();
            }

            foreach (DataRow dr in (this.gvOptionSet.DataSource as DataView).Table.Rows)
            {
                dr[_checkColumn] = false;
            }
            // The count goes to zero because every row is now unchecked.
            _selectionCount = 0;
        }

        private void gvOptionSet_MouseWheel(object sender, MouseEventArgs e)
        {
            // Delta is ±120 per notch; with 3 lines per notch, 120 moves TopRowIndex up by 3 and
            // -120 moves it down by 3, and Handled stops the default scrolling.
            gvOptionSet.TopRowIndex -= e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            ((DevExpress.Utils.DXMouseEventArgs)e).Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid and its view and docks the grid to fill the control; of the grid's
        /// handlers, only the view's MouseWheel handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcOptionSet = new DevExpress.XtraGrid.GridControl();
            this.gvOptionSet = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((ISupportInitialize)(this.gcOptionSet)).BeginInit();
            ((ISupportInitialize)(this.gvOptionSet)).BeginInit();
            this.SuspendLayout();
            // 
            // gcOptionSet
            // 
            this.gcOptionSet.Dock = DockStyle.Fill;
            this.gcOptionSet.Location = new Point(0, 0);
            this.gcOptionSet.MainView = this.gvOptionSet;
            this.gcOptionSet.Name = "gcOptionSet";
            this.gcOptionSet.Size = new Size(405, 205);
            this.gcOptionSet.TabIndex = 0;
            this.gcOptionSet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOptionSet});
            // 
            // gvOptionSet
            // 
            this.gvOptionSet.GridControl = this.gcOptionSet;
            this.gvOptionSet.Name = "gvOptionSet";
            this.gvOptionSet.MouseWheel += new MouseEventHandler(this.gvOptionSet_MouseWheel);
            // 
            // ucOptionSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gcOptionSet);
            this.Name = "ucOptionSet";
            this.Size = new Size(405, 205);
            ((ISupportInitialize)(this.gcOptionSet)).EndInit();
            ((ISupportInitialize)(this.gvOptionSet)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
