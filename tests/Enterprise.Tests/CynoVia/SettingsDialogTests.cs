using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CynoVia.Settings.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTRODatabaseWrapper;
using VelnoVex;
using VelnoVex.EntityFramework;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>The settings dialog (frmSettings) and its AutoDesk code modifications grid.</summary>
    [Collection("DataService")]
    public class SettingsDialogTests
    {
        private readonly DataServiceFixture _service;

        public SettingsDialogTests(DataServiceFixture service)
        {
            _service = service;
        }

        [Fact]
        public void SettingsDialog_FromTheMainWindow_SavesWhatTheUserChangesToTheCompanyAndUserSettings()
        {
            using (var own = BehindLicence.StartOwnService())
            {
                var window = BehindLicence.OpenMainWindow();
                try
                {
                    Ui.OnNextModal(f =>
                    {
                        Ui.Find<TextBox>(f, "tbxMainReportFormat").Text = "/reports/main.repx";
                        Ui.Find<ComboBox>(f, "cbxDecimalPlaces").SelectedItem = "3";
                        Ui.Find<CheckBox>(f, "cbxCollectDirectFromDB").Checked = true;
                        Ui.Find<LookUpEdit>(f, "luMessaging").EditValue = eErrorType.Error;
                        Ui.Find<CheckBox>(f, "cbxEnableTooltips").Checked = false;
                        Ui.Find<TextBox>(f, "tbxCloneRoofStyleFormat").Text = "{Style} copy";
                        Ui.Find<TextBox>(f, "txtExtOptAutoFolder").Text = "/options";
                        Ui.Click(f, "OK");
                    });
                    Ui.Run(() => Ui.Click(window, "Settings"));
                }
                finally
                {
                    Ui.Run(window.Close);
                    BehindLicence.Start(_service);
                }

                string address = own.Host.BaseAddress;
                Assert.Equal("3", DatabaseServiceWrapper.GetCompanySetting(address, "DecimalPlaces"));
                Assert.Equal("True", DatabaseServiceWrapper.GetCompanySetting(address, "CollectDirectFromDB"));
                Assert.Equal("{Style} copy", DatabaseServiceWrapper.GetCompanySetting(address, "CloneRoofStyleFormat"));
                Assert.Equal("/options", DatabaseServiceWrapper.GetCompanySetting(address, "ExtOptAutoFolder"));
                Assert.Equal("/reports/main.repx", DatabaseServiceWrapper.GetUserSetting(address, "MainReportFormat"));
                Assert.Equal("False", DatabaseServiceWrapper.GetUserSetting(address, "Tooltips"));
                Assert.Equal(((int)eErrorType.Error).ToString(), DatabaseServiceWrapper.GetUserSetting(address, "Messaging"));
            }
        }

        /// <summary>
        /// Every tab, as the CAD host shows them: each value changed and saved comes back when the
        /// dialog opens again, and a code modification reaches the CustomCollectCodes set.
        /// </summary>
        [Fact]
        public void SettingsDialog_EverySettingOnEveryTabComesBackAsSaved()
        {
            using (BehindLicence.StartOwnService())
            {
                MasterData.RootProgram = MasterData.RootProgramType.ACA;
                Dictionary<string, object> saved = null, shown = null;
                List<SelraLin.EntityFramework.CustomCollectCodes> stored;
                try
                {
                    Ui.OnNextModal(f =>
                    {
                        foreach (TextBox box in Ui.All<TextBox>(f).Where(t => t.Name != "tbxLicenseInfo"))
                            box.Text = box.Name == "tbxMinBoxOptionTextSize" ? "7" : box.Name == "tbxMaxBoxOptionTextSize" ? "9" : box.Name + " value";
                        // The portal is off, so its box is neither read nor offered.
                        foreach (CheckBox check in Ui.All<CheckBox>(f).Where(c => c.Name != "cbxUseWebPortal"))
                            check.Checked = !check.Checked;
                        Ui.Find<ComboBox>(f, "cbxDecimalPlaces").SelectedItem = "3";
                        Ui.Find<ComboBox>(f, "cbxBoxOptionAutoLabelDescription").SelectedItem = "Description above Code";
                        Ui.Find<LookUpEdit>(f, "luMessaging").EditValue = eErrorType.Warning;
                        Ui.Find<LookUpEdit>(f, "luMirrorCode").EditValue = "GARAGE";
                        Ui.Find<TabControl>(f, "tabctrlSettings").SelectedTab = Ui.Find<TabPage>(f, "tabPageBOM");
                        Ui.Find<TabControl>(f, "tabctrlBOM").SelectedTab = Ui.Find<TabPage>(f, "tpCollect");
                        var codes = Ui.Find<GridControl>(f, "gcCodeModifications");
                        Ui.TypeIntoCell(codes, -1, "StyleFilter", "Brick*");
                        Ui.TypeIntoCell(codes, -2, "CodeFormat", "{Code}-{Style}");
                        saved = Values(f);
                        Ui.Click(f, "OK");
                    });
                    Ui.Run(() => new frmSettings(true, null, null, null, null, null, null).ShowDialog());
                    Ui.OnNextModal(f => { shown = Values(f); f.Close(); });
                    Ui.Run(() => new frmSettings(true, null, null, null, null, null, null).ShowDialog());
                    stored = new CustomCollectCodesBC().ReadAll().ToList();
                }
                finally
                {
                    BehindLicence.Start(_service);
                }

                Assert.Equal(saved, shown);
                Assert.Equal("Description above Code", shown["cbxBoxOptionAutoLabelDescription"]);
                Assert.Contains(stored, c => c.StyleFilter == "Brick*" && c.CodeFormat == "{Code}-{Style}");
            }
        }

        private static Dictionary<string, object> Values(Form form)
        {
            return Ui.All<TextBox>(form).Select(c => new KeyValuePair<string, object>(c.Name, c.Text))
                .Concat(Ui.All<CheckBox>(form).Select(c => new KeyValuePair<string, object>(c.Name, c.Checked)))
                .Concat(Ui.All<ComboBox>(form).Where(c => c.Name.Length > 0).Select(c => new KeyValuePair<string, object>(c.Name, c.Text)))
                .Concat(Ui.All<LookUpEdit>(form).Select(c => new KeyValuePair<string, object>(c.Name, c.EditValue)))
                .ToDictionary(p => p.Key, p => p.Value);
        }
    }
}
