using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Data;
using LANROTRODatabaseWrapper;
using LANROTROBlackpointGeneral.Tools;
using VelnoVex;
using VelnoVex.EntityFramework;
using VelnoVex.Tools;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// Editor of a component in a package of the material tree. The Instance page edits the
    /// SubComponents row (quantity, rules, drawing fields and business units); the Component page
    /// picks the component or edits it, and with no component picked a new one is made from its
    /// fields. OK saves through ComponentData and fills the node's ids, so the tree can refresh it.
    /// </summary>
    public partial class frmComponentData : Form
    {
        private readonly ComponentData _componentData;
        private readonly ucSelectBU _selectBU;
        private readonly bool _isSharedSelectBU;

        /// <param name="activeNode">The component node edited; for a new component, the node just added for it.</param>
        /// <param name="collectedMats">The collected materials of the tree (not needed to edit a component).</param>
        /// <param name="isNewComponent">True when the node is a new component in its package, not saved yet.</param>
        /// <param name="selectBU">The business unit selector to show, or null for a new one.</param>
        public frmComponentData(BlackpointTreeNode activeNode, SyneTo.BOM.CollectedMaterials collectedMats, bool isNewComponent, ucSelectBU selectBU)
        {
            InitializeComponent();

            ActiveNode = activeNode;
            IsNewComponent = isNewComponent;
            _isSharedSelectBU = selectBU != null;
            _selectBU = selectBU ?? new ucSelectBU();
            _selectBU.Dock = DockStyle.Fill;
            pnlBusinessUnits.Controls.Add(_selectBU);

            SetLookUp(luCalcRule, MasterData.MasterBOMDataSet.Tables["CalcRules"], "RuleId", "RuleDescription");
            SetLookUp(luCondition, MasterData.MasterBOMDataSet.Tables["OptionStringConditions"], "ConditionID", "OptionString");
            SetLookUp(luBOMUse, MasterData.MasterBOMDataSet.Tables["BOMUse"], "BOMUseID", "Description");
            SetLookUp(luComponent, MasterData.MasterBOMDataSet.Tables["Components"], "ComponentID", "UPMCode");
            SetLookUp(luCategory, MasterData.MasterBOMDataSet.Tables["Category"], "CategoryID", "Description");
            SetLookUp(luUnit, new UnitsBC().ReadAll(false).Values.ToList(), "ID", "DisplayUnit");

            _componentData = new ComponentData(activeNode);
            if (IsNewComponent)
            {
                Text = "New Component";
                tbxQuantity.Text = "1";
                _selectBU.tlBusinessUnit.CheckActiveBusinessUnit(BusinessUnitTools.GetActiveBusinessUnit());
            }
        }

        /// <summary>
        /// The tree node of the component edited.
        /// </summary>
        public BlackpointTreeNode ActiveNode { get; private set; }

        /// <summary>
        /// True when the component was not in its package before this editor.
        /// </summary>
        public bool IsNewComponent { get; private set; }

        /// <summary>
        /// Shows the sub-component of the given id, its component and its business units.
        /// </summary>
        public void LoadData(int subComponentId)
        {
            _componentData.SubComponentID = subComponentId;
            _componentData.SubComponentDataRow = MasterData.MasterBOMDataSet.Tables["SubComponents"].Rows.Find(subComponentId);
            DataRow subRow = _componentData.SubComponentDataRow;
            if (subRow == null)
            {
                return;
            }

            _componentData.ComponentID = Convert.ToInt32(subRow["ComponentID"]);
            _componentData.ComponentDataRow = MasterData.MasterBOMDataSet.Tables["Components"].Rows.Find(_componentData.ComponentID);
            _componentData.Quantity = subRow["Quantity"].ToString();

            Text = string.Format("Edit Component {0}", _componentData.ComponentDataRow == null ? string.Empty : _componentData.ComponentDataRow["UPMCode"].ToString());
            tbxQuantity.Text = _componentData.Quantity;
            tbxSubCompDescription.Text = subRow["SubCompDescription"].ToString();
            luCalcRule.EditValue = GetId(subRow["CalcRuleID"]);
            luCondition.EditValue = GetId(subRow["ConditionID"]);
            luBOMUse.EditValue = GetId(subRow["BOMUseID"]);
            tbxLineNumber.Text = subRow["Line_Number"].ToString();
            tbxDrawingID.Text = subRow["Drawing_ID"].ToString();
            tbxInstruction.Text = subRow["Instruction"].ToString();
            cbxIsStockLength.Checked = true.Equals(subRow["IsStockLength"]);

            luComponent.EditValue = _componentData.ComponentDataRow == null ? null : (object)_componentData.ComponentID;
            _selectBU.tlBusinessUnit.RebuildTree(subComponentId, BusinessUnitTools.GetTableID("SubComponents"));
        }

        private static void SetLookUp(DevExpress.XtraEditors.LookUpEdit lookUp, object dataSource, string valueMember, string displayMember)
        {
            lookUp.Properties.DataSource = dataSource;
            lookUp.Properties.ValueMember = valueMember;
            lookUp.Properties.DisplayMember = displayMember;
        }

        /// <summary>
        /// An id of a row, or null for none (DBNull or 0).
        /// </summary>
        private static object GetId(object value)
        {
            return value == null || value == DBNull.Value || Convert.ToInt32(value) == 0 ? null : (object)Convert.ToInt32(value);
        }

        private static object GetValue(DevExpress.XtraEditors.LookUpEdit lookUp)
        {
            return lookUp.EditValue ?? DBNull.Value;
        }

        private static object GetValue(TextBox textBox)
        {
            return textBox.Text.Trim().Length == 0 ? (object)DBNull.Value : textBox.Text.Trim();
        }

        /// <summary>
        /// Shows the fields of the picked component, or empty fields for a new one.
        /// </summary>
        private void luComponent_EditValueChanged(object sender, EventArgs e)
        {
            DataRow row = luComponent.EditValue == null ? null : MasterData.MasterBOMDataSet.Tables["Components"].Rows.Find(luComponent.EditValue);
            tbxUPMCode.Text = row == null ? string.Empty : row["UPMCode"].ToString();
            tbxComponentDescription.Text = row == null ? string.Empty : row["Description"].ToString();
            luUnit.EditValue = row == null ? null : GetId(row["Unit"]);
            luCategory.EditValue = row == null ? null : GetId(row["CategoryID"]);
            tbxPackaging.Text = row == null ? string.Empty : row["Packaging"].ToString();
            tbxWasteFactor.Text = row == null ? string.Empty : row["WasteFactor"].ToString();
            tbxUnitCost.Text = row == null ? string.Empty : row["UnitCost"].ToString();
            tbxStockLength.Text = row == null ? string.Empty : row["StockLength"].ToString();
            tbxComponentNotes.Text = row == null ? string.Empty : row["Notes"].ToString();
            cbxPrecut.Checked = row != null && true.Equals(row["Precut"]);
            cbxRolloutLocation.Checked = row != null && true.Equals(row["RolloutLocation"]);
            cbxRolloutUse.Checked = row != null && true.Equals(row["RolloutUse"]);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbxUPMCode.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please pick a component or enter the code of a new one.", Text);
                tabControl1.SelectedTab = tabComponent;
                return;
            }

            GeneralFormTools.SetWaitCursor();
            try
            {
                // A failed insert of a new component has been reported by ComponentData.
                bool isNewComponentRow = WriteComponent();
                if (_componentData.ComponentID <= 0)
                {
                    if (!isNewComponentRow)
                    {
                        MessageBox.Show("The component could not be saved.", Text);
                    }
                    return;
                }

                WriteSubComponent();
                ActiveNode.SetValue("SubComponentID", _componentData.SubComponentID);
                ActiveNode.SetValue("ComponentID", _componentData.ComponentID);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("The component could not be saved.\n{0}", ex.Message), Text);
            }
            finally
            {
                GeneralFormTools.ResetCursor();
            }
        }

        /// <summary>
        /// Hands the Components row, with the edited values, to ComponentData to save; with no
        /// component picked the row is saved as a new component. Returns true for a new component.
        /// </summary>
        private bool WriteComponent()
        {
            DataTable components = MasterData.MasterBOMDataSet.Tables["Components"];
            DataRow existingRow = luComponent.EditValue == null ? null : components.Rows.Find(luComponent.EditValue);

            DataTable transferTable = components.Clone();
            DataRow row = transferTable.NewRow();
            if (existingRow != null)
            {
                row.ItemArray = existingRow.ItemArray;
            }
            transferTable.Columns["ComponentID"].AutoIncrement = false;
            transferTable.Columns["ComponentID"].ReadOnly = false;
            row["ComponentID"] = existingRow == null ? -1 : existingRow["ComponentID"];
            row["UPMCode"] = tbxUPMCode.Text.Trim();
            row["Description"] = tbxComponentDescription.Text.Trim();
            row["Unit"] = GetValue(luUnit);
            row["CategoryID"] = GetValue(luCategory);
            row["Packaging"] = GetValue(tbxPackaging);
            row["WasteFactor"] = GetValue(tbxWasteFactor);
            row["UnitCost"] = GetValue(tbxUnitCost);
            row["StockLength"] = GetValue(tbxStockLength);
            row["Notes"] = tbxComponentNotes.Text;
            row["Precut"] = cbxPrecut.Checked;
            row["RolloutLocation"] = cbxRolloutLocation.Checked;
            row["RolloutUse"] = cbxRolloutUse.Checked;
            transferTable.Rows.Add(row);

            _componentData.TransferCompDataTable = transferTable;
            _componentData.WriteComponentData(existingRow == null);
            return existingRow == null;
        }

        /// <summary>
        /// Hands the SubComponents row, with the edited values, to ComponentData to save, with the
        /// checked business units.
        /// </summary>
        private void WriteSubComponent()
        {
            DataTable transferTable = MasterData.MasterBOMDataSet.Tables["SubComponents"].Clone();
            DataRow row = transferTable.NewRow();
            if (!IsNewComponent && _componentData.SubComponentDataRow != null)
            {
                row.ItemArray = _componentData.SubComponentDataRow.ItemArray;
            }
            transferTable.Columns["SubComponentID"].AutoIncrement = false;
            transferTable.Columns["SubComponentID"].ReadOnly = false;
            row["SubComponentID"] = IsNewComponent ? -1 : _componentData.SubComponentID;
            row["ComponentID"] = _componentData.ComponentID;
            row["PackageID"] = _componentData.PackageId;
            row["Quantity"] = tbxQuantity.Text.Trim().Length == 0 ? "1" : tbxQuantity.Text.Trim();
            row["SubCompDescription"] = tbxSubCompDescription.Text;
            row["CalcRuleID"] = GetValue(luCalcRule);
            row["ConditionID"] = GetValue(luCondition);
            row["BOMUseID"] = GetValue(luBOMUse);
            row["Line_Number"] = tbxLineNumber.Text;
            row["Drawing_ID"] = tbxDrawingID.Text;
            row["Instruction"] = tbxInstruction.Text;
            row["IsStockLength"] = cbxIsStockLength.Checked;
            transferTable.Rows.Add(row);

            _componentData.Quantity = row["Quantity"].ToString();
            _componentData.TransferSubCompDataTable = transferTable;
            _componentData.BusinessUnitList = _selectBU.tlBusinessUnit.GetCheckedNodes();
            _componentData.WriteSubComponentData(IsNewComponent);

            if (!IsNewComponent)
            {
                // A new sub-component gets its business units in WriteSubComponentData; an edited
                // one has them written here.
                DatabaseServiceWrapper.InsertUpdateBusinessUnits("SubComponents", _componentData.SubComponentID, _componentData.BusinessUnitList);
                MasterData.LoadTable("BusinessUnitLinks", MasterData.BusinessUnitDataSet);
            }
        }

        private void frmComponentData_FormClosed(object sender, FormClosedEventArgs e)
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
