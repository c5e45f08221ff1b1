/*
 * Loads saved settings from three scopes (project, company and user) into the settings form's
 * controls, using GeneralSettings getters that return either raw text or a typed value through the
 * generic overloads. Most values are copied one-to-one into text boxes, check boxes or lookup
 * editors. A few values are parsed or mapped first: the box-option label type becomes a combo
 * caption, the web-portal flag depends on the selected portal, and the messaging level is shown in
 * a list limited to three error types. All steps run inside one try block, so the first failure
 * stops the rest and is reported through the error log.
 */
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CynoVia.Settings.Forms
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Fills each control from storage in a fixed order inside one try block. If any getter,
        /// conversion or control assignment throws, every later control keeps the value it already
        /// had. The exception is then logged and shown instead of being thrown to the caller.
        /// </summary>
        private void SetForm()
        {
            try
            {
                // Project-scope values depend on the open project. Company-scope and user-scope
                // values are read the same way, through the matching getter for each scope.
                this.tbxCollectExcelFileName.Text = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.CollectFile);
                this.cbxCollectExcelWithModel.Checked = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue<bool>(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.CollectFormatWithModel);
                this.tbxConfigImages.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.ConfigImagesFolder);
                // The stored integer is used directly as a combo index, so it must fall within the
                // item list. For example, with four items only 0 to 3 are valid. A WinForms
                // ComboBox throws ArgumentOutOfRangeException for other values, which skips every
                // remaining line.
                this.cbxDecimalPlaces.SelectedIndex = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<int>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.DecimalPlaces);
                this.cbxCollectDirectFromDB.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.CollectDirectFromDB);
                this.cbxEnableBlockOverride.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.EnableBlockOverride);
                this.tbxOverrideBlockField.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OverrideBlockField);
                this.tbxMainReportFormat.Text = VelnoVex.Settings.GeneralSettings.GetUserSettingValue(LANROTROBlackpointGeneral.Definitions.UserSettingsKey.MainReportFormat);
                this.tbxPlusMinusReportFormat.Text = VelnoVex.Settings.GeneralSettings.GetUserSettingValue(LANROTROBlackpointGeneral.Definitions.UserSettingsKey.PlusMinusReportFormat);
                this.cbxBreakOutOptionCodes.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.BreakOutOptionCodes);
                // The lookup editor receives the stored text as its edit value, not an item index.
                this.luMirrorCode.EditValue = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.MirrorCode);
                this.tbxAutoDimLayer.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimLayer);
                this.tbxAutoDimStyle.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimStyle);
                this.tbxAutoDimBaseOffset.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimBaseOffset);
                this.tbxAutoDimWallOffset.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimWallOffset);
                this.tbxAutoDimOverallOffset.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimOverallOffset);
                this.tbxAutoDimBlockName.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimBlockName);
                this.tbxFoundationDiagonalBlockName.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.FoundationDiagonalBlockName);
                this.tbxAutoDimInteriorBlockName.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimInteriorBlockName);
                this.tbxAutoDimInteriorIgnoreLimit.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimInteriorIgnoreLimit);
                this.tbxAutoDimOpeningBlockName.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimOpeningBlockName);
                this.tbxAutoDimBlockLayer.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoDimBlockLayer);
                // Convert.ToBoolean on a string accepts "True" or "False" in any letter case and
                // returns false for null. Any other text throws FormatException, which ends
                // loading here.
                this.cbxSkipDuplicateDim.Checked = Convert.ToBoolean(VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.SkipDuplicateDim));
                this.cbxEnableTooltips.Checked = VelnoVex.Settings.GeneralSettings.GetUserSettingValue<bool>(LANROTROBlackpointGeneral.Definitions.UserSettingsKey.Tooltips);

                //Options
                this.tbxOptionLayer.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OptionLayer);
                this.tbxOptionInfoLayer.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OptionInfoLayer);
                this.tbxOptionInfoStyle.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OptionInfoStyle);
                this.tbxBasePointBlockName.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.BasePointBlockName);
                this.tbxOptionPointBlockName.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OptionPointBlockName);
                this.tbxOptionInfoTextSize.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OptionInfoTextSize);
                this.tbxOptionInfoTextStyle.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OptionInfoTextStyle);
                this.tbxGhostOptionLayer.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.GhostOptionLayer);
                // This uses the same string-to-bool conversion as the duplicate-dimension flag, so
                // only true/false text or null is accepted.
                this.cbxIgnoreZ.Checked = Convert.ToBoolean(VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.IgnoreZ));

                //Roof Styles
                this.cbxCloneRoofStyles.Checked = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue<bool>(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.CloneRoofStyles);
                this.tbxCloneRoofStyleFormat.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.CloneRoofStyleFormat);
                this.cbxMastersetUpdateSheetTime.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.MastersetUpdateSheetTime);

                //OptionSetSource
                if ((dynamic)this.ucOptionSetSources1 != null)
                {
                    ((dynamic)this.ucOptionSetSources1).cbxOptionSetSource.Checked = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue<bool>(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.DefaultCodeSet);
                }

                //Box Options
                LANROTROBlackpointGeneral.Options.BoxOptionLabel.Type labelMethod = LANROTROBlackpointGeneral.Options.BoxOptionLabel.Type.CODE_ABOVE_DESC;
                // The stored text is upper-cased before the case-sensitive parse, so "desc"
                // becomes "DESC" and maps to the description-only type. On a failed parse,
                // Enum.TryParse writes the enum's default value into labelMethod, replacing the
                // preset, and that value is what the switch sees.
                Enum.TryParse(VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.BoxOptionLabelDescriptionType).ToString().ToUpper(), out labelMethod);
                // Each recognised type sets the combo caption to its display text. Any other value
                // goes to the default branch and leaves the caption as it was.
                switch (labelMethod)
                {
                    case LANROTROBlackpointGeneral.Options.BoxOptionLabel.Type.CODE: cbxBoxOptionAutoLabelDescription.Text = "Code"; break; //Codes only
                    case LANROTROBlackpointGeneral.Options.BoxOptionLabel.Type.DESC: cbxBoxOptionAutoLabelDescription.Text = "Description"; break; //Descriptions only
                    case LANROTROBlackpointGeneral.Options.BoxOptionLabel.Type.CODE_ABOVE_DESC: cbxBoxOptionAutoLabelDescription.Text = "Code above Description"; break; //Codes above descriptions
                    case LANROTROBlackpointGeneral.Options.BoxOptionLabel.Type.DESC_ABOVE_CODE: cbxBoxOptionAutoLabelDescription.Text = "Description above Code"; break; //Descriptions above codes
                    default: break;
                }
                this.tbxMinBoxOptionTextSize.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.MinBoxOptionTextSize);
                this.tbxMaxBoxOptionTextSize.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.MaxBoxOptionTextSize);
                this.tbxBoxOptionLayer.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.BoxOptionLayer);
                this.cbxAutoLabelDefault.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoLabelBoxOptionDefault);
                this.cbxAutoLabelDelta.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoLabelBoxOptionDelta);
                this.cbxAutoLabelHandle.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.AutoLabelBoxOptionHandle);

                //Join Walls
                this.tbxJoinWallsBlock.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.JoinWallsBlock);
                this.tbxJoinWallsTol.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.JoinWallsTol);

                //Machine Code Creation files
                this.tbxMissingBlockFile.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.MissingBlockFile);
                this.tbxFramingBlockFile.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.FramingBlockFile);
                this.cbxOPSWriteZipFiles.Checked = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue<bool>(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.OPSWriteZipFiles);

                this.tbxWebTrafficCopServiceInterval.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.WebTrafficCopServiceInterval);
                // Web portal controls are enabled only when the selected portal matches this name
                // exactly, ignoring case; any other portal disables both controls.
                bool blnUseWebPortalVisible = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.SelectedPortal).Equals("Sapphire Build", StringComparison.InvariantCultureIgnoreCase);
                // A single chained assignment enables or disables the model lookup and the portal
                // check box together, so the two controls always share the same state.
                this.luActiveModelId.Enabled = this.cbxUseWebPortal.Enabled = blnUseWebPortalVisible;

                // NullText shows the stored active model ID in the lookup whenever no item is
                // selected. This lets the saved value appear even before a data source is bound.
                this.luActiveModelId.Properties.NullText = VelnoVex.Settings.GeneralSettings.GetProjectSettingValue(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.MelvofenActiveModelID);

                // The portal flag is read only for the matching portal. Otherwise the check box
                // stays disabled and keeps its existing checked state.
                if (blnUseWebPortalVisible)
                {
                    //Set WebPortal
                    bool.TryParse(VelnoVex.Settings.GeneralSettings.GetProjectSettingValue(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.UseWebPortal), out blnUseWebPortalVisible);
                    this.cbxUseWebPortal.Checked = blnUseWebPortalVisible;
                }

                this.txtExtOptAutoFolder.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.ExtOptAutoFolder);
                this.txtExtOptAutoOptionPoint.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.ExtOptAutoOptionPoint);
                this.txtExtOptAutoBasePoint.Text = VelnoVex.Settings.GeneralSettings.GetCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.ExtOptAutoBasePoint);

                //Set Messaging Level
                int intLevel = VelnoVex.Settings.GeneralSettings.GetUserSettingValue<int>(LANROTROBlackpointGeneral.Definitions.UserSettingsKey.Messaging);

                //Create Bound List
                List<LANROTROBlackpointGeneral.ErrorControls.eErrorType> errorLevels = ((LANROTROBlackpointGeneral.ErrorControls.eErrorType[])Enum.GetValues(typeof(LANROTROBlackpointGeneral.ErrorControls.eErrorType))).Cast<LANROTROBlackpointGeneral.ErrorControls.eErrorType>().ToList();
                // The loop walks backwards so that RemoveAt does not shift the items still to be
                // checked. Walking forwards would skip the entry after each removal.
                for (int i = errorLevels.Count - 1; i >= 0; i--)
                {
                    // Only Error, Warning and Message stay in the list. For example, if the enum
                    // held five members, the other two would be removed and the lookup would offer
                    // exactly three choices.
                    if (errorLevels[i] != LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error
                        && errorLevels[i] != LANROTROBlackpointGeneral.ErrorControls.eErrorType.Warning
                        && errorLevels[i] != LANROTROBlackpointGeneral.ErrorControls.eErrorType.Message)
                    {
                        errorLevels.RemoveAt(i);
                    }
                }

                // The filtered enum list is bound as the data source, and hiding the header leaves
                // a plain single-column pick list.
                this.luMessaging.Properties.DataSource = errorLevels;
                this.luMessaging.Properties.ShowHeader = false;
                // The integer is cast to the enum without any range check. For example, a stored 2
                // selects whichever member has the value 2, and nothing confirms that this member
                // is one of the three kept above.
                this.luMessaging.EditValue = (LANROTROBlackpointGeneral.ErrorControls.eErrorType)intLevel;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends here as an Error entry. The entry uses
                // fixed source and action labels, and its message is the exception text after a
                // line break.
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Settings Form", "Load Settings",
                    string.Format("Error loading settings\n{0}", ex.Message));
            }
        }
    }
}
