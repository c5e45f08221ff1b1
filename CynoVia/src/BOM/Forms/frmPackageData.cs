using System;
using System.Data;
using System.Windows.Forms;
using CynoVia.BOM.Data;
using LANROTROBlackpointGeneral.Tools;
using VelnoVex;
using VelnoVex.Tools;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// Editor of a package or group of the material tree. The Package page edits its PackageInfo
    /// row; the Instance page, shown for a package nested in another, edits the SubPackages link
    /// (quantity, calc rule, condition, BOM use and business units). OK saves through PackageData
    /// and fills the node's ids, so the tree can refresh it.
    /// </summary>
    public partial class frmPackageData : Form
    {
        private readonly PackageData _packageData;
        private readonly bool _isNewSubPackageCopy;
        private readonly ucSelectBU _selectBU;
        private readonly bool _isSharedSelectBU;

        /// <param name="activeNode">The node edited; for a new package, the node just added for it.</param>
        /// <param name="collectedMats">The collected materials of the tree (not needed to edit a package).</param>
        /// <param name="isNewPackage">True when the node is a new package that is not saved yet.</param>
        /// <param name="isNewSubPackageCopy">True to save the link to the parent as a new link.</param>
        /// <param name="selectBU">The business unit selector to show, or null for a new one.</param>
        public frmPackageData(BlackpointTreeNode activeNode, SyneTo.BOM.CollectedMaterials collectedMats, bool isNewPackage,
            bool isNewSubPackageCopy, ucSelectBU selectBU)
        {
            InitializeComponent();

            ActiveNode = activeNode;
            IsNewPackage = isNewPackage;
            _isNewSubPackageCopy = isNewSubPackageCopy;
            _isSharedSelectBU = selectBU != null;
            _selectBU = selectBU ?? new ucSelectBU();
            _selectBU.Dock = DockStyle.Fill;
            pnlBusinessUnits.Controls.Add(_selectBU);

            _packageData = new PackageData(activeNode);
            LoadData();
        }

        /// <summary>
        /// The tree node of the package edited.
        /// </summary>
        public BlackpointTreeNode ActiveNode { get; private set; }

        /// <summary>
        /// True when the package did not exist before this editor.
        /// </summary>
        public bool IsNewPackage { get; private set; }

        /// <summary>
        /// Shows the package's values; a new package starts empty with a quantity of 1 and the
        /// active business unit checked.
        /// </summary>
        private void LoadData()
        {
            Text = string.Format("{0} {1}", IsNewPackage ? "New" : "Edit", BlackpointTreeList.GetTypeDescription(ActiveNode.NodeType));

            DataRow packageRow = IsNewPackage ? null : _packageData.PackageDataRow;
            tbxCode.Text = packageRow == null ? string.Empty : packageRow["AutodeskCode"].ToString();
            tbxDescription.Text = packageRow == null ? string.Empty : packageRow["PackageDescription"].ToString();
            tbxNotes.Text = packageRow == null ? string.Empty : packageRow["Notes"].ToString();

            if (!_packageData.IsSubPackage)
            {
                tabControl1.TabPages.Remove(tabInstance);
                return;
            }

            SetLookUp(luCalcRule, "CalcRules", "RuleId", "RuleDescription");
            SetLookUp(luCondition, "OptionStringConditions", "ConditionID", "OptionString");
            SetLookUp(luBOMUse, "BOMUse", "BOMUseID", "Description");

            tbxQuantity.Text = string.IsNullOrEmpty(_packageData.Quantity) ? "1" : _packageData.Quantity;
            luCalcRule.EditValue = _packageData.CalcRuleId > 0 ? (object)_packageData.CalcRuleId : null;
            luCondition.EditValue = _packageData.OptionConditionId > 0 ? (object)_packageData.OptionConditionId : null;
            luBOMUse.EditValue = _packageData.BomUseId > 0 ? (object)_packageData.BomUseId : null;

            if (IsNewPackage || _packageData.SubPackageID <= 0)
            {
                _selectBU.tlBusinessUnit.CheckActiveBusinessUnit(BusinessUnitTools.GetActiveBusinessUnit());
            }
            else
            {
                _selectBU.tlBusinessUnit.RebuildTree(_packageData.SubPackageID, BusinessUnitTools.GetTableID("SubPackages"));
            }
        }

        private static void SetLookUp(DevExpress.XtraEditors.LookUpEdit lookUp, string tableName, string valueMember, string displayMember)
        {
            lookUp.Properties.DataSource = MasterData.MasterBOMDataSet.Tables[tableName];
            lookUp.Properties.ValueMember = valueMember;
            lookUp.Properties.DisplayMember = displayMember;
        }

        private static int GetLookUpId(DevExpress.XtraEditors.LookUpEdit lookUp)
        {
            return lookUp.EditValue == null || lookUp.EditValue == DBNull.Value ? 0 : Convert.ToInt32(lookUp.EditValue);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbxDescription.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a description.", Text);
                tabControl1.SelectedTab = tabPackage;
                tbxDescription.Focus();
                return;
            }

            GeneralFormTools.SetWaitCursor();
            try
            {
                WritePackage();
                if (_packageData.PackageID <= 0)
                {
                    MessageBox.Show("The package could not be saved.", Text);
                    return;
                }

                if (_packageData.IsSubPackage)
                {
                    _packageData.Quantity = tbxQuantity.Text.Trim();
                    _packageData.CalcRuleId = GetLookUpId(luCalcRule);
                    _packageData.OptionConditionId = GetLookUpId(luCondition);
                    _packageData.BomUseId = GetLookUpId(luBOMUse);
                    _packageData.BusinessUnitList = _selectBU.tlBusinessUnit.GetCheckedNodes();
                    _packageData.WriteSubPackageData(IsNewPackage || _isNewSubPackageCopy);
                    ActiveNode.SetValue("SubPackageID", _packageData.SubPackageID);
                }
                ActiveNode.SetValue("PackageID", _packageData.PackageID);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("The package could not be saved.\n{0}", ex.Message), Text);
            }
            finally
            {
                GeneralFormTools.ResetCursor();
            }
        }

        /// <summary>
        /// Hands the PackageInfo row, with the edited values, to PackageData to save.
        /// </summary>
        private void WritePackage()
        {
            DataTable transferTable = MasterData.MasterBOMDataSet.Tables["PackageInfo"].Clone();
            DataRow row = transferTable.NewRow();
            if (!IsNewPackage && _packageData.PackageDataRow != null)
            {
                row.ItemArray = _packageData.PackageDataRow.ItemArray;
            }
            transferTable.Columns["PackageID"].AutoIncrement = false;
            transferTable.Columns["PackageID"].ReadOnly = false;

            if (IsNewPackage)
            {
                // -1 makes the save insert the package; root packages and groups hang off their
                // object class, nested ones off no object class.
                row["PackageID"] = -1;
                row["PackageType"] = (int)ActiveNode.NodeType;
                row["ParentObjectClassID"] = _packageData.IsSubPackage ? 0 : _packageData.ParentPackageId;
            }
            row["AutodeskCode"] = tbxCode.Text.Trim();
            row["PackageDescription"] = tbxDescription.Text.Trim();
            row["Notes"] = tbxNotes.Text;
            transferTable.Rows.Add(row);

            _packageData.TransferPackageTable = transferTable;
            _packageData.WritePackageData(IsNewPackage);
        }

        private void frmPackageData_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selector outlives this editor, so it is taken out before the form is
            // disposed.
            if (_isSharedSelectBU)
            {
                pnlBusinessUnits.Controls.Remove(_selectBU);
            }
        }
    }
}
