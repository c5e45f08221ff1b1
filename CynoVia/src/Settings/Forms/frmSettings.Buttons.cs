/*
 * Handles the settings form's buttons and lookups. OK and Apply save through SaveSettings and then
 * check the service database, while Cancel reverts the construct list cache and closes the form.
 * SaveProjectSettings writes project values from the form's controls and, when one named portal is
 * selected, confirms the chosen active model against the portal before handing off to the
 * SaveProjectSettingsToFile delegate. The active model lookup is refilled on each enter or button
 * press: it tests the portal connection, fetches models through a progress dialog into the shared
 * _melvofenModelList field, then trims the visible columns. For users without permission, a
 * recursive pass disables every control except a fixed set.
 */
namespace CynoVia.Settings.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using BOM;
    using DevExpress.XtraEditors.Controls;
    using LormeNixLicensing;
    using LANROTROBlackpointGeneral;
    using static LANROTROBlackpointGeneral.Definitions;
    using CynoVia.BOM.Forms;
    using CynoVia.Melvofen.Utilities;
    using VelnoVex;
    using VelnoVex.BOM;
    using VelnoVex.Melvofen;
    using VelnoVex.Melvofen.MelvofenObjects;
    using VelnoVex.Settings;
    using VelnoVex.Tools;
    public partial class frmSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reloads the model and master option tables only when the flag is true; with false it
        /// does nothing.
        /// </summary>
        private void ReloadMasterModelOptionData(bool isReloadOptions)
        {
            if (!isReloadOptions)
                return;
            MasterData.LoadTable("ModelOptions");
            MasterData.LoadTable("MasterOptions");
        }

        /// <summary>
        /// Reports whether stored project values differ from the form. It returns true if the
        /// lookup text differs from the stored active model ID or the web portal checkbox differs
        /// from its stored string. Once SaveProjectSettings has written these values both sides
        /// match, so the answer only means something before saving.
        /// </summary>
        private bool CheckForReloadOptions()
        {
            var result = false;
            var activeModelId = GeneralSettings.GetProjectSettingValue(ProjectSettingsKey.MelvofenActiveModelID);
            // String.Equals is ordinal and case-sensitive, so "M1" against "m1" counts as a
            // change, and a null stored value also yields true.
            if (!luActiveModelId.Text.Equals(activeModelId))
            {
                return true;
            }

            var useMelvofen = GeneralSettings.GetProjectSettingValue(ProjectSettingsKey.UseWebPortal);
            // bool.ToString gives "True" or "False", so a stored value such as "true" in lower
            // case also counts as a change.
            if (!cbxUseWebPortal.Checked.ToString().Equals(useMelvofen))
            {
                return true;
            }
            return result;
        }

        /// <summary>
        /// Returns the result of the SaveProjectSettingsToFile delegate, or false if none is
        /// assigned. A missing or unknown active model only shows a message and does not stop the
        /// save.
        /// </summary>
        private bool SaveProjectSettings()
        {
            GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.CollectFile, tbxCollectExcelFileName.Text);
            GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.CollectFormatWithModel, cbxCollectExcelWithModel.Checked.ToString());
            GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.UseWebPortal, cbxUseWebPortal.Checked.ToString());
            
            // The company's selected portal must equal this exact name before the active model is
            // checked against the portal at all.
            if(GeneralSettings.GetCompanySettingValue(CompanySettingsKey.SelectedPortal) == "Sapphire Build")
            {
                // If the connection test fails, the stored active model values are left unchanged
                // and no message is shown.
                if (MelvofenAPI.TestConnection())
                {
                    // The model is matched by its short ID against the lookup text, then confirmed
                    // by fetching it by its full ID; both IDs are stored together so they stay in
                    // step.
                    var activeModel = MelvofenAPI.GetModelList().FirstOrDefault(m => m.ModelID == luActiveModelId.Text);
                    if (activeModel != null && MelvofenAPI.GetModel(activeModel.ModelFullID) != null)
                    {
                        GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.MelvofenActiveModelID, activeModel.ModelID);
                        GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.MelvofenActiveModelFullID, activeModel.ModelFullID);
                    }
                    else
                    {
                        MessageBox.Show("Active model is not selected or cannot be found on Portal.  Please select an Active Model ID in Project Settings or disable SAPPHIRE Build integration.");
                    }
                }
            }

            if (SaveProjectSettingsToFile != null)
            {
                return SaveProjectSettingsToFile(true); 
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// With the restricted license the form closes without saving. Otherwise it closes only
        /// when saving succeeds and the database is valid, so a bad connection keeps the form open
        /// for correction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (GeneralSettings.IsMxOnlyLicense)
            {
                Close();
                return;
            }

            if (SaveSettings())
            {
                if (DatabaseTools.IsValidServiceDatabase())
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show("WARNING! Invalid Database Connection.\n   Please check your database settings.",
                        "Blackpoint Settings");
                }
            }
        }

        /// <summary>
        /// Unlike OK, Apply runs the database check whatever SaveSettings returns and never closes
        /// the form.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (GeneralSettings.IsMxOnlyLicense)
            {
                return;
            }

            SaveSettings();
            if (!DatabaseTools.IsValidServiceDatabase())
            {
                MessageBox.Show("WARNING! Invalid Database Connection.\n   Please check your database settings.",
                    "Blackpoint Settings");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The dynamic call resolves RevertToCache at run time, so a control type lacking that
            // method throws only when Cancel is pressed.
            if (ucConstructList != null)
                ((dynamic)ucConstructList).RevertToCache();
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        private void btnMainFile_Click(object sender, EventArgs e)
        {
            UpdateFileTextbox("Report files (*.repx)|*.repx|All files (*.*)|*.*", tbxMainReportFormat, 1);
        }

        private void btnPlusMinusReportFormat_Click(object sender, EventArgs e)
        {
            UpdateFileTextbox("Report files (*.repx)|*.repx|All files (*.*)|*.*", tbxPlusMinusReportFormat, 1);
        }

        private void btnMissingBlockDwg_Click(object sender, EventArgs e)
        {
            UpdateFileTextbox("Drawing (*.dwg)|*.dwg", tbxMissingBlockFile, 0);
        }

        private void btnFramingBlockDwg_Click(object sender, EventArgs e)
        {
            UpdateFileTextbox("Drawing (*.dwg)|*.dwg", tbxFramingBlockFile, 0);
        }

        /// <summary>
        /// filterIndex is one-based, and 0 keeps the dialog's default. With the report filter and
        /// index 1, "*.repx" is preselected. If the user cancels, the textbox keeps its old text.
        /// </summary>
        private void UpdateFileTextbox(string filter, TextBox tbx, int filterIndex)
        {
            var file = new OpenFileDialog();
            file.Filter = filter;
            if (filterIndex > 0)
            {
                file.FilterIndex = filterIndex;
            }

            if (file.ShowDialog() == DialogResult.OK)
            {
                tbx.Text = file.FileName;
            }
            file.Dispose();
        }

        private void btnValidate_Click(object sender, EventArgs e)
        {
            CheckLicense();
        }

        /// <summary>
        /// The license dialog is opened for a different feature depending on whether the restricted
        /// license is active.
        /// </summary>
        private void btnLicense_Click(object sender, EventArgs e)
        {
            if (GeneralSettings.IsMxOnlyLicense)
            {
                AlmedexLicensing.LicenseDlg(new LicenseArgs(Definitions.FEATURE_MXF_EXPORT));
            }
            else
            {
                AlmedexLicensing.LicenseDlg(new LicenseArgs(Definitions.FEATURE_CORE_ACA));
            }
        }

        private void btnMirrorBlocks_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Not implemented");
        }

        private void btnBusinessUnit_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The business unit dialog opens with the current unit already checked; the wait
            // cursor covers only its construction.
            var frm = new frmBusinessUnits(true);
            frm.CheckBusinessUnit(_activeBusinessUnit.BusinessUnitID);
            Cursor.Current = Cursors.Default;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Only the first selected unit is used. If none is selected the previous unit
                // stays, but the label is rebuilt either way.
                if (frm.SelectedUnitList.Count > 0)
                {
                    var selectedUnit = frm.SelectedUnitList.First();
                    _activeBusinessUnit = new VelnoVex.BOM.BusinessUnit(selectedUnit);
                    
                }
                BuildActiveBusinessUnitLabel();
            }
        }

        private void luActiveModelId_EditValueChanged(object sender, EventArgs e)
        {
            // Clears the red highlight that PopulateMelvofenModelDropdown sets on a failed
            // connection or a stored model not in the list.
            luActiveModelId.BackColor = SystemColors.ControlLightLight;
        }

        /// <summary>
        /// Entering the lookup refetches the model list every time before opening the popup.
        /// </summary>
        private void luActiveModelId_Enter(object sender, EventArgs e)
        {
            PopulateMelvofenModelDropdown();
            luActiveModelId.ShowPopup();
        }

        private void luActiveModelId_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            PopulateMelvofenModelDropdown();
            luActiveModelId.ShowPopup();
        }

        /// <summary>
        /// Needs both the portal URL and the auth token to be non-empty; otherwise the lookup is
        /// left as it is.
        /// </summary>
        private void PopulateMelvofenModelDropdown()
        {
            var outerCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            var prtlUrl = GeneralSettings.GetCompanySettingValue(CompanySettingsKey.WebPortalUrl);
            var apiKey = GeneralSettings.GetUserSettingValue(UserSettingsKey.AWPAuthToken);

            if (!string.IsNullOrEmpty(prtlUrl) && !string.IsNullOrEmpty(apiKey))
            {
                var testResponse = MelvofenAPI.TestConnection(prtlUrl, apiKey);

                // On a failed test the lookup loses its data source and turns red, so no stale
                // model list can be picked.
                if (!testResponse.Data)
                {
                    this.luActiveModelId.BackColor = Color.Red;
                    luActiveModelId.Properties.DataSource = null;
                    MessageBox.Show("Portal connection test failed.  Please check to see if portal is online.  If so, the Service Address might be invalid.", "Error");
                    return;
                }
                else
                {
                    // The dialog runs MelvofenModelListWork in the background; _melvofenModelList stays
                    // null if the fetch produced nothing, and the dropdown is then left unchanged.
                    var modelDlgRslts = new MelvofenRequestProgressCancelDialog("Retrieving Model List From Melvofen", MelvofenModelListWork);
                    modelDlgRslts.ShowDialog();

                    if (_melvofenModelList != null)
                    {
                        luActiveModelId.Properties.DataSource = _melvofenModelList;

                        // NameOf yields the property names as strings for the column keys. The [0]
                        // index sits inside an expression tree and is never evaluated, so an empty
                        // list does not throw here.
                        var idName = NameOf(() => _melvofenModelList[0].ModelID);
                        var descName = NameOf(() => _melvofenModelList[0].Description);
                        luActiveModelId.Properties.DisplayMember = idName;

                        // If the stored model ID is not in the fetched list, NullText shows that
                        // stored ID on a red background so the stale value stays visible.
                        var currModel = _melvofenModelList.FirstOrDefault(model => model.ModelID == GeneralSettings.GetProjectSettingValue(ProjectSettingsKey.MelvofenActiveModelID));
                                               
                        luActiveModelId.EditValue = currModel;
                        if (currModel == null)
                        {
                            luActiveModelId.Properties.NullText = GeneralSettings.GetProjectSettingValue(ProjectSettingsKey.MelvofenActiveModelID);
                            luActiveModelId.BackColor = Color.Red;
                        }
                        // PopulateColumns builds one column per property of the list items; all of
                        // them are hidden next.
                        luActiveModelId.Properties.ForceInitialize();
                        luActiveModelId.Properties.PopulateColumns();

                        // For the columns of the LookUpEdit column list...
                        foreach (LookUpColumnInfo column in luActiveModelId.Properties.Columns)
                        {
                            // Hide it.
                            column.Visible = false;
                        }

                        // Show just the model ID and description columns in this order.
                        luActiveModelId.Properties.Columns[idName].Visible = true;
                        // Removing and re-adding the description column moves it to the end, so it
                        // shows after the ID column.
                        var colDesc = luActiveModelId.Properties.Columns[descName];
                        luActiveModelId.Properties.Columns.Remove(colDesc);
                        luActiveModelId.Properties.Columns.Add(colDesc);
                        colDesc.Visible = true;
                    }
                }
            }

            Cursor.Current = outerCursor;
        }

        /// <summary>
        /// Runs as DoWork for the dialog's worker and only writes the shared field, which
        /// PopulateMelvofenModelDropdown reads after ShowDialog returns.
        /// </summary>
        private void MelvofenModelListWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            _melvofenModelList = MelvofenAPI.GetModelList();
        }

        /// <summary>
        /// Casts the lambda body to MemberExpression, so a body that is not a plain member access,
        /// such as a method call, throws InvalidCastException.
        /// </summary>
        private string NameOf<T>(Expression<Func<T>> expr)
        {
            return ((MemberExpression) expr.Body).Member.Name;
        }

        /// <summary>
        /// Users with permission skip this entirely. Otherwise every control in the tree, walked
        /// depth-first, gets Enabled set from IsEnabledByPermission.
        /// </summary>
        private void LockDownControlsBasedOnPermission()
        {
            if (_hasPermission)
                return;
            foreach (Control frmControl in this.Controls)
            {
                // WinForms disables the children of a disabled parent, so tab controls, tab pages
                // and group boxes stay enabled to keep allowed controls inside them usable.
                frmControl.Enabled = IsEnabledByPermission(frmControl);
                CheckSubControls(frmControl);
            }
        }

        private void CheckSubControls(Control ctrl)
        {
            foreach (Control subCtrl in ctrl.Controls)
            {
                subCtrl.Enabled = IsEnabledByPermission(subCtrl);
                CheckSubControls(subCtrl);
            }
        }

        /// <summary>
        /// Allowlist: only the listed container types and named controls return true; every other
        /// control is disabled.
        /// </summary>
        private bool IsEnabledByPermission(Control ctrl)
        {
            bool isEnabled = false;
            if (ctrl is TabControl || ctrl is TabPage || ctrl is GroupBox)
                isEnabled = true;
            else if (ctrl == this.btnCancel)
                isEnabled = true;
            else if (ctrl == this.btnOK)
                isEnabled = true;
            else if (ctrl == this.btnHelp)
                isEnabled = true;
            else if (ctrl == this.btnApply)
                isEnabled = true;
            else if (ctrl == this.btnWebLicense)
                isEnabled = true;
            else if (ctrl == this.cbxCollectDirectFromDB)
                isEnabled = true;
            else if (ctrl == this.tbxPlusMinusReportFormat)
                isEnabled = true;
            else if (ctrl == this.tbxMainReportFormat)
                isEnabled = true;
            else if (ctrl == this.btnBusinessUnit)
                isEnabled = true;
            else if (ctrl == this.btnMainFile)
                isEnabled = true;
            else if (ctrl == this.btnPlusMinusReportFormat)
                isEnabled = true;
            return isEnabled;
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
