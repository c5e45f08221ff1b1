using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LANROTROBlackpointGeneral.ErrorControls;
using VelnoVex;
using VelnoVex.ErrorControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    public partial class ucAutoDeskCodeModifications : DevExpress.XtraEditors.XtraUserControl
    {
        private bool _isChanged;
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        // This is part of the custom grid look up edit for the custom codes
        private RepositoryItemGridLookUpEdit _riOptionGroups;
        private string _optionGroupNull = "Select an Object Type";
        public ucAutoDeskCodeModifications()
        {
            InitializeComponent();
            this.Load += ucAutoDeskCodeModifications_Load;
            this.CodeModificationsGridView.CellValueChanged += gvCodeModifications_CellValueChanged;
            CodeModificationsGridControl.EmbeddedNavigator.ButtonClick += EmbeddedNavigator_ButtonClick;
        }

        private void EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                _isChanged = true;
            }
        }

        private void gvCodeModifications_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            _isChanged = true;
        }


        // When The form loads use this method
        // to configure the form's appearance.

        #region Methods

        private void ucAutoDeskCodeModifications_Load(object sender, EventArgs e)
        {
            if (!IsDesignerHosted)
            {
                try
                {
                    LoadData();
                }
                catch (Exception ex)
                {
                    CodeModificationsGridControl.Hide();
                    lblCodeModificationsError.Visible = true;
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Error, "ucAutoDeskCodeModifications", "Load", "Error loading data", ex);
                }
            }
        }

        private void LoadData()
        {
            MasterData.LoadTable("CustomCollectCodes");
            CodeModificationsGridControl.DataSource = MasterData.MasterBOMDataSet.Tables["CustomCollectCodes"];

            _riOptionGroups = new RepositoryItemGridLookUpEdit();
            _riOptionGroups.DataSource = MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionaryMappedName;

            // Only allow ACAD or ACA objects
            Dictionary<int, string> dictOption =
               new Dictionary<int, string>(MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionaryMappedName);

            foreach (KeyValuePair<int, string> item in MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionaryMappedName)
            {
                if (!item.Value.StartsWith("ACA_") && !item.Value.StartsWith("ACAD_"))
                {
                    dictOption.Remove(item.Key);
                }
            }

            _riOptionGroups.DataSource = dictOption;
            _riOptionGroups.NullText = String.Empty;
            _riOptionGroups.PopulateViewColumns();
            _riOptionGroups.View.Columns["Key"].Visible = false;
            _riOptionGroups.View.OptionsView.ShowColumnHeaders = false;

            // Set up columns

            this.CodeModificationsGridView.Columns["ObjectClassID"].ColumnEdit = _riOptionGroups;
            this.CodeModificationsGridView.Columns["ObjectClassID"].Caption = "Object Type";

            this.CodeModificationsGridView.Columns["StyleFilter"].Caption = "Style Name";
            // Hide ID column
            this.CodeModificationsGridView.Columns["CustomCodeID"].Visible = false;
            this.CodeModificationsGridView.OptionsNavigation.AutoFocusNewRow = true;

            DevExpress.Utils.ToolTipController controller1 = new DevExpress.Utils.ToolTipController();

            controller1.InitialDelay = 0;
            controller1.AutoPopDelay = Int32.MaxValue;

            controller1.GetActiveObjectInfo +=
                new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(
                    codeFormatToolTip_GetActiveObjectInfo);

            CodeModificationsGridControl.ToolTipController = controller1;
        }

        private void codeFormatToolTip_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null && e.SelectedControl == this.CodeModificationsGridControl)
            {
                // Check whether the cursor is over an item.
                DevExpress.XtraGrid.Views.Grid.GridView info = CodeModificationsGridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = info.CalcHitInfo(e.ControlMousePosition);
                if (hi.InRowCell)
                {
                    string info2 =
                        @"{Code} – Default Autodesk Code Value
{Style} – Style Name of Object
{[Field]#[PropertySet]} – Value of the indicated Field in a named Property Set
Example. ""{Code} - {Style}: {Treatment#LumberPropertySet}""

{ParentXXXXX} - use the Parent's property where 'XXXXX' is the field of the parent.(valid only for Wall Components, Slab Edges, Roof Edges, Wall End Caps)
Example: {ParentLocation} will use the [Location] field of the parent object.


Note: Anything outside of curly braces will be added to the string.";

                    if (hi.Column.FieldName == "CodeFormat")
                    {
                        string info1 = string.Format("{0} - {1}", hi.RowHandle, hi.Column);
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(info1, info2);
                    }
                }
            }
        }

        private void gvCodeModifications_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            GridView view = sender as GridView;
            string sError = "";

            if (CodeModificationsGridView.GetRowCellDisplayText(e.RowHandle, "ObjectClassID") == this._optionGroupNull)
                CodeModificationsGridView.SetRowCellValue(e.RowHandle, "ObjectClassID", -1);

            if (CodeModificationsGridView.GetRowCellValue(e.RowHandle, "StyleFilter") == DBNull.Value)
                CodeModificationsGridView.SetRowCellValue(e.RowHandle, "StyleFilter", "");

            if (CodeModificationsGridView.GetRowCellValue(e.RowHandle, "CodeFormat") == DBNull.Value)
                CodeModificationsGridView.SetRowCellValue(e.RowHandle, "CodeFormat", "");

            if (view.GetRowCellValue(e.RowHandle, "CodeFormat") != DBNull.Value)
            {

                string cellString = view.GetRowCellDisplayText(e.RowHandle, "CodeFormat");
                cellString = cellString.Trim();
                Boolean nope = false; // dummy flow control

                Boolean bracketOpen = true;
                for (int c = 0; c < cellString.Length; c++)
                {
                    if (cellString[c] == '{')
                    {
                        // {{Code}} with duplicate braces
                        if (bracketOpen)
                        {
                            bracketOpen = false;
                        }
                        else
                        {
                            nope = true;
                        }
                    }

                    if (cellString[c] == '}')
                    {
                        // {{Code}} does not have matching open brace
                        if (!bracketOpen)
                        {
                            bracketOpen = true;
                        }
                        else
                        {
                            nope = true;
                        }
                    }
                }

                if (nope || (!bracketOpen))
                {
                    sError = "Braces do not match.";
                    view.SetColumnError(view.Columns["CodeFormat"], sError);
                    e.Valid = false;

                    // get tab pages and disable
                    foreach (Control c in this.Parent.Controls)
                    {
                        if (c is TabPage)
                        {
                            c.Enabled = false;
                        }
                    }
                }
                else
                {
                    // get tab pages and enable
                    foreach (Control c in this.Parent.Controls)
                    {
                        if (c is TabPage)
                        {
                            c.Enabled = true;
                        }
                    }
                }
            }
        }

        private void gvCodeModifications_InvalidRowException(object sender,
            DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                e.ExceptionMode = ExceptionMode.NoAction;
                view.SelectRow(e.RowHandle);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CodeModificationsGridControl = new DevExpress.XtraGrid.GridControl();
            this.CodeModificationsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblCodeModificationsError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.CodeModificationsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CodeModificationsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gcCodeModifications
            // 
            this.CodeModificationsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.CodeModificationsGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.CodeModificationsGridControl.Location = new System.Drawing.Point(0, 0);
            this.CodeModificationsGridControl.MainView = this.CodeModificationsGridView;
            this.CodeModificationsGridControl.Name = "gcCodeModifications";
            this.CodeModificationsGridControl.Size = new System.Drawing.Size(532, 325);
            this.CodeModificationsGridControl.TabIndex = 0;
            this.CodeModificationsGridControl.UseEmbeddedNavigator = true;
            this.CodeModificationsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CodeModificationsGridView});
            // 
            // gvCodeModifications
            // 
            this.CodeModificationsGridView.GridControl = this.CodeModificationsGridControl;
            this.CodeModificationsGridView.Name = "gvCodeModifications";
            this.CodeModificationsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.CodeModificationsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.CodeModificationsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.CodeModificationsGridView.OptionsView.ShowGroupPanel = false;
            this.CodeModificationsGridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gvCodeModifications_InvalidRowException);
            this.CodeModificationsGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gvCodeModifications_ValidateRow);
            // 
            // lblCodeModificationsError
            // 
            this.lblCodeModificationsError.AutoSize = true;
            this.lblCodeModificationsError.Location = new System.Drawing.Point(5, 5);
            this.lblCodeModificationsError.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblCodeModificationsError.Name = "lblCodeModificationsError";
            this.lblCodeModificationsError.Size = new System.Drawing.Size(339, 13);
            this.lblCodeModificationsError.TabIndex = 1;
            this.lblCodeModificationsError.Text = "There was an error while loading the CustomCodeModifications table.";
            this.lblCodeModificationsError.Visible = false;
            // 
            // ucAutoDeskCodeModifications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CodeModificationsGridControl);
            this.Controls.Add(this.lblCodeModificationsError);
            this.Name = "ucAutoDeskCodeModifications";
            this.Size = new System.Drawing.Size(532, 325);
            ((System.ComponentModel.ISupportInitialize)(this.CodeModificationsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CodeModificationsGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public DevExpress.XtraGrid.GridControl CodeModificationsGridControl;
        internal DevExpress.XtraGrid.Views.Grid.GridView CodeModificationsGridView;
        private System.Windows.Forms.Label lblCodeModificationsError;
        private bool IsDesignerHosted
        {
            get
            {
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return true;
                }
                Control ctrl = this;
                while (ctrl != null)
                {
                    if ((ctrl.Site != null) && ctrl.Site.DesignMode)
                    {
                        return true;
                    }
                    ctrl = ctrl.Parent;
                }

                return false;
            }
        }
        #endregion

    }
}
