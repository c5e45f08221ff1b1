/*
 * Validates the auto-labeling text-size range and then copies every value on the settings form
 * into company, user and project settings. It also saves the master data tables that child
 * controls edit, and then commits the changes. SaveSettings checks whether master model option
 * data needs reloading before it writes anything, and it uses that answer only at the very end,
 * after the settings are committed and the active business unit is set again. If validation fails,
 * the method stops early and returns false before any setting is written.
 */
using LANROTROBlackpointGeneral;
using System;
using System.Windows.Forms;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTROBlackpointGeneral.Options;
using VelnoVex;
using VelnoVex.Settings;
using VelnoVex.Tools;
using DevExpress.XtraTreeList.Nodes;

using static LANROTROBlackpointGeneral.Definitions;
using SelraLin;
using DevExpress.XtraEditors;

namespace CynoVia.Settings.Forms
{
	public partial class frmSettings : Form
	{
		/// <summary>
		/// Returns false only when the min/max text-size check fails, and true once every write,
		/// table save and reload has run; callers can use the result to decide whether to close the
		/// form.
		/// </summary>
		private bool SaveSettings()
		{
			// This runs first, while the stored settings still hold their old values, so the
			// result cannot be affected by the writes below; it is only consumed by
			// ReloadMasterModelOptionData at the end.
			bool reloadMasterModelOptionData = CheckForReloadOptions();

			// The construct lists are saved before the text-size check, so their changes persist
			// even when the method later returns false; each list is skipped when its control was
			// never created.
			if (ucConstructList != null)
				ucConstructList.Save();

			if (ucConstructMirrorList != null)
				ucConstructMirrorList.Save();


			// Validate data first
			if (!string.IsNullOrEmpty(tbxMinBoxOptionTextSize.Text) && !string.IsNullOrEmpty(tbxMaxBoxOptionTextSize.Text))
			{
				// Non-numeric text and values outside the Int32 range are rejected with a message;
				// only empty text is skipped. Equal values pass, so min 10 and max 10 is accepted
				// while min 12 and max 10 is rejected.
				int min, max;
				// The || short-circuits, so when the minimum fails to parse the maximum is never
				// parsed and both failures show the same message.
				if (!int.TryParse(tbxMinBoxOptionTextSize.Text, out min) || !int.TryParse(tbxMaxBoxOptionTextSize.Text, out max))
				{
					MessageBox.Show("Minimum and maximum text size must be whole numbers for auto-labeling operation.");
					// Focus returns to the minimum box in both failure cases, even when only the
					// maximum was bad.
					tbxMinBoxOptionTextSize.Focus();
					return false;
				}

				if (min > max)
				{
					MessageBox.Show("Minimum text size must be less than or equal to maximum for auto-labeling operation.");
					tbxMinBoxOptionTextSize.Focus();
					return false;
				}
			}

            // Save Company Settings
            GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.ConfigImagesFolder, tbxConfigImages.Text, false);

            // Save Extension Settings
            GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.ExtOptAutoFolder, txtExtOptAutoFolder.Text, false);
            GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.ExtOptAutoOptionPoint, txtExtOptAutoOptionPoint.Text, false);
            GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.ExtOptAutoBasePoint, txtExtOptAutoBasePoint.Text, false);

            // Save User Settings
            GeneralSettings.UpdateUserSettingValue(UserSettingsKey.Messaging, ((int)(eErrorType)luMessaging.EditValue).ToString(), false);
			// All company and user writes pass false as the last argument, while the project
			// writes take no such argument.
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.DecimalPlaces, cbxDecimalPlaces.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.CollectDirectFromDB, cbxCollectDirectFromDB.Checked.ToString(), false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.EnableBlockOverride, cbxEnableBlockOverride.Checked.ToString(), false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OverrideBlockField, tbxOverrideBlockField.Text, false);
			GeneralSettings.UpdateUserSettingValue(UserSettingsKey.MainReportFormat, tbxMainReportFormat.Text, false);
			GeneralSettings.UpdateUserSettingValue(UserSettingsKey.PlusMinusReportFormat, tbxPlusMinusReportFormat.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.BreakOutOptionCodes, cbxBreakOutOptionCodes.Checked.ToString(), false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimLayer, tbxAutoDimLayer.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimStyle, tbxAutoDimStyle.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimBaseOffset, tbxAutoDimBaseOffset.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimWallOffset, tbxAutoDimWallOffset.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimOverallOffset, tbxAutoDimOverallOffset.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimBlockName, tbxAutoDimBlockName.Text, false);
            GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.FoundationDiagonalBlockName, tbxFoundationDiagonalBlockName.Text, false);
            GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimInteriorBlockName, tbxAutoDimInteriorBlockName.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimInteriorIgnoreLimit, tbxAutoDimInteriorIgnoreLimit.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimOpeningBlockName, tbxAutoDimOpeningBlockName.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoDimBlockLayer, tbxAutoDimBlockLayer.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.SkipDuplicateDim, cbxSkipDuplicateDim.Checked.ToString(), false);
			GeneralSettings.UpdateUserSettingValue(UserSettingsKey.DefaultOrderCluster, cbxDefaultOrderCluster.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OptionLayer, tbxOptionLayer.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OptionInfoLayer, tbxOptionInfoLayer.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OptionInfoStyle, tbxOptionInfoStyle.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.BasePointBlockName, tbxBasePointBlockName.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OptionPointBlockName, tbxOptionPointBlockName.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OptionInfoTextSize, tbxOptionInfoTextSize.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OptionInfoTextStyle, tbxOptionInfoTextStyle.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.GhostOptionLayer, tbxGhostOptionLayer.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.IgnoreZ, cbxIgnoreZ.Checked.ToString(), false);
			GeneralSettings.UpdateUserSettingValue(UserSettingsKey.Tooltips, cbxEnableTooltips.Checked.ToString(), false);
			// Mirror code and roof-style cloning go to project settings, not company settings, so
			// they follow the current project.
			GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.MirrorCode, luMirrorCode.EditValue.ToString());
			GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.CloneRoofStyles, cbxCloneRoofStyles.Checked.ToString());
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.CloneRoofStyleFormat, tbxCloneRoofStyleFormat.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.MastersetUpdateSheetTime, cbxMastersetUpdateSheetTime.Checked.ToString(), false);
			// The sizes are stored as the raw box text, so an empty box, which the check above
			// lets through, is saved as empty text.
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.MinBoxOptionTextSize, tbxMinBoxOptionTextSize.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.MaxBoxOptionTextSize, tbxMaxBoxOptionTextSize.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.BoxOptionLayer, tbxBoxOptionLayer.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoLabelBoxOptionDefault, cbxAutoLabelDefault.Checked.ToString(), false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoLabelBoxOptionDelta, cbxAutoLabelDelta.Checked.ToString(), false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.AutoLabelBoxOptionHandle, cbxAutoLabelHandle.Checked.ToString(), false);

			// CODE is the fallback: text that matches no case, such as an empty combo box, leaves
			// labelType as CODE.
			BoxOptionLabel.Type labelType = BoxOptionLabel.Type.CODE;
			string selectedDescription = cbxBoxOptionAutoLabelDescription.Text.ToString();

			// The match is exact and case-sensitive against the display strings, so "code" or text
			// with a trailing space falls back to CODE.
			switch (selectedDescription)
			{
				case "Code":
					labelType = BoxOptionLabel.Type.CODE;
					break;
				case "Description":
					labelType = BoxOptionLabel.Type.DESC;
					break;
				case "Code above Description":
					labelType = BoxOptionLabel.Type.CODE_ABOVE_DESC;
					break;
				case "Description above Code":
					labelType = BoxOptionLabel.Type.DESC_ABOVE_CODE;
					break;
			}

			// Stored upper-cased, so CODE_ABOVE_DESC is written as "CODE_ABOVE_DESC"
			// regardless of the enum name's casing.
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.BoxOptionLabelDescriptionType, labelType.ToString().ToUpper(), false);

			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.JoinWallsBlock, tbxJoinWallsBlock.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.JoinWallsTol, tbxJoinWallsTol.Text, false);
			// When the option-set control does not exist, DefaultCodeSet is not written and keeps
			// its earlier project value.
			if (ucOptionSetSources1 != null)
			{
				GeneralSettings.UpdateProjectSettingValue(ProjectSettingsKey.DefaultCodeSet, ucOptionSetSources1.cbxOptionSetSource.Checked.ToString());
			}

			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.MissingBlockFile, tbxMissingBlockFile.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.FramingBlockFile, tbxFramingBlockFile.Text, false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.OPSWriteZipFiles, cbxOPSWriteZipFiles.Checked.ToString(), false);
			GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.WebTrafficCopServiceInterval, tbxWebTrafficCopServiceInterval.Text, false);

			// The deep-bind level is taken from the child control's GetValue and is only written
			// when that control exists.
			if (ucDeepBindSheetSettings1 != null)
				GeneralSettings.UpdateCompanySettingValue(CompanySettingsKey.DefaultDeepBindLevel, ucDeepBindSheetSettings1.GetValue());

			if (ucAutoDeskCodeModifications1 != null)
			{
                if (ucAutoDeskCodeModifications1.IsChanged)
                {
                    // When IsChanged is set but the grid has no data source, nothing is written,
                    // yet the flag below is still cleared.
                    if (ucAutoDeskCodeModifications1.CodeModificationsGridControl.DataSource != null)
                    {
                        // The grid's data source is cast straight to DataTable, so this branch
                        // assumes the grid is bound to a table, not a view or list.
                        var codeMods = (System.Data.DataTable)ucAutoDeskCodeModifications1.CodeModificationsGridControl.DataSource;
                        // A copy is added because a DataTable can belong to only one DataSet; Copy
                        // keeps the source table's name, so the later save by "CustomCollectCodes"
                        // relies on the grid's table having that name.
                        System.Data.DataTable ds = codeMods.Copy();

                        // The old table is removed first because a DataSet rejects a second table
                        // with the same name.
                        MasterData.MasterBOMDataSet.Tables.Remove("CustomCollectCodes");
                        MasterData.MasterBOMDataSet.Tables.Add(ds);
                        MasterData.SaveTable("CustomCollectCodes");
                    }
					// Clearing the flag stops the next save from rewriting the table unless the
					// user edits the grid again.
					ucAutoDeskCodeModifications1.IsChanged = false;
               }
            }

			// OptionSetSources is saved on every call, whether or not the option-set control
			// exists.
			MasterData.SaveTable("OptionSetSources");

			// if this is true, then there are custom data sources to save - not just the the global
			if (ucOptionSetSources1 != null && ucOptionSetSources1.cbxOptionSetSource.Checked && GeneralSettings.GetProjectSettingValue<bool>(ProjectSettingsKey.DefaultCodeSet))
			{
				// DefaultCodeSet was written from this same checkbox earlier in this method, so
				// both parts of the condition read the current choice.
				ucOptionSetSources1.SaveMultipleOptionSetSources();
			}
			if (ucOpsClusters1 != null)
			{
				// Cluster assignments are saved only when the clusters control was created.
				ucOpsClusters1.SaveOpsClusterAssignments();
			}

			// Project settings are saved before SaveSettingChanges, and both happen after all the
			// Update calls above.
			SaveProjectSettings();
			GeneralSettings.SaveSettingChanges();

			// The active business unit is set again from the form's stored unit after the settings
			// are committed.
			BusinessUnitTools.SetActiveBusinessUnit(_activeBusinessUnit.BusinessUnitID);

			// The reload decision uses the value captured at the start, before any setting
			// changed.
			ReloadMasterModelOptionData(reloadMasterModelOptionData);
			return true;
		}
	}
}
