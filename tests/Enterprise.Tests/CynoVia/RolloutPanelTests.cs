using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CynoVia.BOM;
using CynoVia.BOM.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Enterprise.Tests.BomEngine;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using MelvofenPortal;
using SelraLin.EntityFramework;
using SyneTo.BOM;
using VelnoVex;
using VelnoVex.EntityFramework;
using VelnoVex.Settings;
using VelnoVex.Tools;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// The rollout panel (ucRollout) over walls the CAD host collected: run with options,
    /// solve, consolidation and business unit; exports, import, Excel upload files and reports.
    /// </summary>
    [Collection("DataService")]
    public class RolloutPanelTests : IDisposable
    {
        private readonly DataServiceFixture _service;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "rollout-" + Guid.NewGuid().ToString("N"));
        private frmMaterialManager _window;
        private ucRollout _rollout;

        public RolloutPanelTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.MakeProjectFolder(_folder);
            BehindLicence.Start(service);
            BehindLicence.ClearPanelArrangement();
        }

        public void Dispose()
        {
            Ui.Run(_window.Close);
            GeneralSettings.ClearProjectSettings();
            MasterData.ProjectRootDirectory = null;
            BehindLicence.Start(_service);
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Opens the main window as the CAD host does, over the walls it collected in the
        /// project (lengths and option strings), and shows the rollout panel.
        /// </summary>
        private void Open(bool applySolve, params object[] walls)
        {
            var rollout = new RolloutBOM(true) { ApplySolve = applySolve };
            rollout.CollectedObjects.CollectedDataSet = RolloutTests.Walls(walls);
            rollout.CollectedObjects.ProjectRootDirectory = _folder;
            rollout.CollectedObjects.ProjectName = "Lot12";
            rollout.CollectedObjects.CollectOptions = true;
            _window = Ui.Run(() =>
            {
                var window = new frmMaterialManager(rollout, false);
                window.Show();
                return window;
            });
            Ui.Run(() => Ui.Click(_window, "RollOut"));
            _rollout = Ui.Run(() => Ui.All<ucRollout>(_window).Single());
        }

        private string[] Rows()
        {
            GridView view = Ui.Run(() => (GridView)Ui.Find<GridControl>(_rollout, "gcRollout").MainView);
            return Ui.Run(() => Enumerable.Range(0, view.RowCount)
                .Select(r => string.Join(" ", view.GetRowCellDisplayText(r, "UPMCode"), view.GetRowCellDisplayText(r, "Quantity"), view.GetRowCellDisplayText(r, "OptionString")).Trim()).ToArray());
        }

        private string Choose(string list, string entry, params string[] fileNames)
        {
            return Ui.MessageAfter(_rollout, list, entry, fileNames.Select(f => Path.Combine(_folder, f)).ToArray());
        }

        private static void SetProjectSetting(Definitions.ProjectSettingsKey key, string value)
        {
            // The host's part: the project's setting made from its default, then set.
            GeneralSettings.GetProjectSettingValue(key);
            GeneralSettings.UpdateProjectSettingValue(key, value);
        }

        /// <summary>
        /// The 2x4 wall holds ten more nails on decks. Solving keeps only the material whose
        /// condition the chosen options meet (the walls' own options were chosen when the host
        /// collected them) and clears the option strings; consolidation adds up the rows.
        /// </summary>
        [Fact]
        public void Rollout_RunsWithTheChosenOptionsSolvedAndConsolidated()
        {
            using (BehindLicence.StartOwnService())
            {
                var conditions = new OptionStringConditionsBC();
                conditions.Create(new OptionStringConditions { ConditionID = 2, OptionString = "DECK" });
                conditions.SaveChanges();
                var subComponents = new SubComponentsBC();
                subComponents.Create(new SubComponents { ComponentID = 2, PackageID = 1, Quantity = "10", ConditionID = 2 });
                subComponents.SaveChanges();
                SetProjectSetting(Definitions.ProjectSettingsKey.CollectOptions, "True");
                Open(false, 160m, "", 96m, "GARAGE");
                Ui.Run(() => Ui.Click(_rollout, "RollOut"));
                Assert.Equal(new[] { "STUD-2X4-8 11", "STUD-2X4-8 7 GARAGE", "NAIL-16D 10 DECK", "NAIL-16D 24", "NAIL-16D 10 (DECK) AND (GARAGE)", "NAIL-16D 24 GARAGE" }, Rows());

                Ui.OnNextModal(f =>
                {
                    GridControl options = Ui.Find<GridControl>(f, "gcOptionSet");
                    var view = (GridView)options.MainView;
                    Ui.TypeIntoCell(options, Enumerable.Range(0, view.RowCount).Single(r => view.GetRowCellDisplayText(r, "OptionName") == "GARAGE"), "Select", "True");
                    Ui.Click(f, "OK");
                });
                Ui.Run(() => Ui.Click(_rollout, "Select Options     "));
                Ui.Run(() => Ui.Click(_rollout, "solve options: OFF"));
                Ui.Run(() => Ui.Click(_rollout, "Consolidate: OFF"));
                Ui.Run(() => Ui.Click(_rollout, "RollOut"));

                Assert.Equal(new[] { "GARAGE" }, _window.RollBOM.SelectedOptionsTable.Rows.Cast<DataRow>().Select(r => r["OptionName"]));
                Assert.Equal(new[] { "STUD-2X4-8 18", "NAIL-16D 48" }, Rows());
            }
        }

        [Fact]
        public void Rollout_OfASolvingHostOffersTheActiveBusinessUnit()
        {
            using (BehindLicence.StartOwnService())
            {
                Open(true, 160m, "");
                Assert.False(Ui.Run(() => Ui.All<ToolStrip>(_rollout).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text.StartsWith("solve options")).Available));

                Ui.Run(() => Ui.Click(_rollout, "Active Business Unit: Company"));
                Ui.Run(() => Ui.Click(_rollout, "Expand All"));
                Ui.Run(() => Ui.CheckRow(Ui.All<BusinessUnitTree>(_rollout).Single(), "North Division"));

                Assert.NotNull(Ui.Run(() => Ui.All<ToolStrip>(_rollout).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == "Active Business Unit: North Division")));
                Assert.Equal(2, BusinessUnitTools.GetActiveBusinessUnit());
                var stored = new CompanySettingsBC();
                stored.ReadAll();
                Assert.Equal("2", stored.UserSettingDictionary["ActiveBusinessUnit"]);
            }
        }

        [Fact]
        public void Rollout_ExportsToXmlAndImportsTheExportBack()
        {
            Open(false, 160m, "", 96m, "GARAGE");
            Ui.Run(() => Ui.Click(_rollout, "RollOut"));

            Assert.Equal("XML data exported.", Choose("Exports", "Export to XML - Direct", "direct.xml"));
            Assert.Equal("XML data exported.", Choose("Exports", "Export to XML - Expanded", "expanded.xml"));
            Assert.Equal("XML data exported.", Choose("Exports", "Export for Comparison", "compare.xml"));
            Ui.OnNextFileName(Path.Combine(_folder, "report.xml"));
            Ui.Run(() =>
            {
                Ui.Click(_rollout, "Exports");
                Ui.Click(_rollout, "Export Sample Report Data");
            });
            // Cancelling the file dialog writes nothing.
            Ui.OnNextModal(Ui.WhenReady(Ui.FolderListed, d => Ui.Click(d, "Cancel")));
            Ui.Run(() =>
            {
                Ui.Click(_rollout, "Exports");
                Ui.Click(_rollout, "Export Sample Report Data");
            });
            DataTable Read(string file, string table)
            {
                var set = new DataSet();
                set.ReadXml(Path.Combine(_folder, file));
                return set.Tables[table];
            }
            Assert.Equal(4, Read("direct.xml", "Collected").Rows.Count);
            Assert.Equal(new object[] { 1, 1, 2, 2 }, Read("expanded.xml", "Collected").Rows.Cast<DataRow>().Select(r => r["CategoryID"]));
            Assert.Equal(new[] { "11", "24", "24", "7" }, Read("compare.xml", "Collected").Rows.Cast<DataRow>().Select(r => (string)r["Quantity"]).OrderBy(q => q));
            Assert.Equal(4, Read("report.xml", "dtCollected").Rows.Count);

            // The prompt of Import Rollout offers XML files in its browse dialog.
            string[] browsed = null;
            string imported = null;
            Ui.OnNextModal(f =>
            {
                Ui.Click(f, "...");
                Ui.Find<TextBox>(f, "tbxFileName").Text = Path.Combine(_folder, "direct.xml");
                Ui.Click(f, "OK");
            });
            Ui.OnNextModal(Ui.WhenReady(Ui.FolderListed, b => { browsed = Ui.All<ComboBox>(b).Select(c => c.Text).ToArray(); Ui.Click(b, "Cancel"); }));
            Ui.OnNextModal(f => { imported = Ui.MessageText(f); f.Close(); });
            Ui.Run(() => Ui.Click(_rollout, "Import Rollout"));
            Assert.Contains("XML ", browsed);
            Assert.Equal("Imported (4) records", imported);
            Assert.Equal(4, Rows().Length);
            Assert.Equal(0, _window.RollBOM.CollectedObjects.CollectedDataSet.Tables["Wall"].Rows.Count);
        }

        [Fact]
        public void Rollout_WritesThe231And411UploadWorkbooksOfAPortalModel()
        {
            using (BehindLicence.StartOwnService())
            using (PortalServer portal = PortalServer.Start("--seed", Path.Combine(Path.GetDirectoryName(typeof(RolloutPanelTests).Assembly.Location), "PortalSeed.json")))
            {
                var settings = new CompanySettingsBC();
                settings.Create(new CompanySettings { SettingKey = "SettingsCompanyNameReplace", SettingValue = "Northfield Homes", SettingScope = "Company" });
                settings.SaveChanges();
                GeneralSettings.ResetSettings();
                GeneralSettings.UpdateCompanySettingValue(Definitions.CompanySettingsKey.WebPortalUrl, portal.RootUri, true);
                GeneralSettings.GetUserSettingValue(Definitions.UserSettingsKey.AWPAuthToken);
                GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.AWPAuthToken, "portal-token", true);
                SetProjectSetting(Definitions.ProjectSettingsKey.SettingsMelvofenModel, "True");
                SetProjectSetting(Definitions.ProjectSettingsKey.SapCode, "SAP7");
                SetProjectSetting(Definitions.ProjectSettingsKey.LMNNumber, "1234");
                string orders = Path.Combine(_folder, Definitions.ORDER_OUTPUT_FOLDER);
                Directory.CreateDirectory(orders);
                Open(false, 160m, "", 96m, "GARAGE");
                Ui.Run(() => Ui.Click(_rollout, "RollOut"));

                // The folder prompt opens on the project's order folder.
                Ui.OnNextModal(f => Ui.Click(f, "OK"));
                Assert.Equal("finished.", Choose("Exports", "Generate SAPPHIRE Build Data Excel Files"));

                XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
                string[][] Sheet(string prefix) => XDocument.Load(Directory.GetFiles(orders, prefix + "-Lot12-*.xlsx").Single()).Descendants(ss + "Row")
                    .Select(r => r.Elements(ss + "Cell").Where(c => c.Element(ss + "Data") != null).ToDictionary(c => (int)c.Attribute(ss + "Index"), c => c.Element(ss + "Data").Value))
                    .Where(c => c.ContainsKey(3) && (c[3] == "BOMPrt" || c[3] == "BOMUse"))
                    .Select(c => new[] { 5, 7, 9, 13 }.Select(i => c.ContainsKey(i) ? c[i] : "").ToArray()).ToArray();
                Assert.Equal(new[] { new[] { "1234-1", "STUD-2X4-8", "11", "" }, new[] { "1234-1", "NAIL-16D", "24", "" }, new[] { "1234-2", "STUD-2X4-8", "7", "" }, new[] { "1234-2", "NAIL-16D", "24", "" } }, Sheet("2.3.1_UploadBOMData"));
                Assert.Equal(new[] { new[] { "SAP7-1", "", "SAP7", "" }, new[] { "SAP7-2", "", "SAP7", "GARAGE" } }, Sheet("4.1.1_UploadBOMUseData"));
                Assert.Equal(new[] { "", "GARAGE" }, new BOMUseOptionStringsBC().ReadAll().Select(o => o.OptionString));
            }
        }

        [Fact]
        public void Rollout_ShowsTheChosenReportItsEditorAndTheMaterialCalcReport()
        {
            string layout = Path.Combine(_folder, "Rollout.repx");
            File.WriteAllText(layout, "<XtraReportsLayoutSerializer Name=\"Rollout\" />");
            // The user's row of the setting is made on its first read.
            GeneralSettings.GetUserSettingValue(Definitions.UserSettingsKey.RolloutReport);
            Open(false, 160m, "");
            Ui.Run(() => Ui.Click(_rollout, "RollOut"));

            Ui.OnNextFileName(layout);
            Ui.Run(() =>
            {
                Ui.Click(_rollout, "Reports");
                Ui.Click(_rollout, "Select Report Format");
            });
            Assert.Equal("Print Preview - Rollout", Choose("Reports", "Report Viewer"));
            Ui.Run(() =>
            {
                Ui.Click(_rollout, "Reports");
                Ui.Click(_rollout, "Report Editor");
            });
            DevExReportEditor editor = Ui.Run(() => Ui.OpenForm<DevExReportEditor>());
            Assert.Equal(File.ReadAllText(layout), Ui.Run(() => Ui.Find<TextBox>(editor, "tbxLayout").Text));
            Ui.Run(editor.Close);

            Assert.Equal("Material Calc Report", Choose("Reports", "Material Calc. Report", "calc.htm"));
            Assert.Contains("(160/16+1)* (1) = 11.00", File.ReadAllText(Path.Combine(_folder, "calc.htm")));
            Assert.Equal(new[] { "STUD-2X4-8 11", "NAIL-16D 24" }, Rows());
        }
    }
}
