using System.IO;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using DevExpress.XtraBars.Docking;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using VelnoVex;
using VelnoVex.EntityFramework;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>The main window (frmMaterialManager): panels, layouts, refresh, help and about.</summary>
    [Collection("DataService")]
    public class MainWindowTests
    {
        private readonly DataServiceFixture _service;

        public MainWindowTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.Start(service);
        }

        private static DockPanel Panel(Form window, string name) => Ui.All<DockPanel>(window).SingleOrDefault(p => p.Name == name);

        [Fact]
        public void MainWindow_PanelsShowAndHideComeBackOnTheNextStartAndTheirArrangementResets()
        {
            string arrangement = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "materialmanagersettings.xml");
            File.Delete(arrangement);
            var window = BehindLicence.OpenMainWindow();
            Ui.Run(() => Ui.Click(window, "Components"));
            Ui.Run(() => Ui.Click(window, "Material Tree"));
            Ui.Run(() => Ui.Click(window, "Option Conditions"));
            Assert.Equal(DockVisibility.Visible, Ui.Run(() => Panel(window, "Components").Visibility));
            Assert.IsType<ucComponentGrid>(Ui.Run(() => Panel(window, "Components").Controls.OfType<ucComponentGrid>().Single()));
            Assert.Equal(DockingStyle.Left, Ui.Run(() => Panel(window, "MasterTree").Dock));
            Ui.Run(() => Ui.Click(window, "Components"));
            Assert.Equal(DockVisibility.AutoHide, Ui.Run(() => Panel(window, "Components").Visibility));
            Ui.Run(window.Close);

            window = BehindLicence.OpenMainWindow();
            try
            {
                Assert.Equal(new[] { "Components", "MasterTree", "Option Rules" }, Ui.Run(() => Ui.All<DockPanel>(window).Select(p => p.Name).OrderBy(n => n).ToArray()));
                Assert.Single(Ui.Run(() => Panel(window, "MasterTree").Controls.OfType<ucDevTree>().ToList()));
                Assert.Single(Ui.Run(() => Panel(window, "Option Rules").Controls.OfType<ucOptionRulesGrid>().ToList()));

                Ui.OnNextModal(f => Ui.Click(f, "Yes"));
                Ui.Run(() => Ui.Click(window, "Reset Panel Arrangement"));
                Assert.Empty(Ui.Run(() => Ui.All<DockPanel>(window).ToList()));
                Assert.False(File.Exists(arrangement));
            }
            finally
            {
                Ui.Run(window.Close);
            }
        }

        [Fact]
        public void MainWindow_RefreshAsksThenReloadsTheDataGridLayoutsResetAndHelpAndAboutAnswer()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = BehindLicence.OpenMainWindow();
                try
                {
                    Ui.Run(() => Ui.Click(window, "Categories"));
                    var bc = new CategoryBC();
                    var category = bc.Read(2);
                    category.Description = "Nails, screws and connectors";
                    bc.Update(category);
                    bc.SaveChanges();

                    string asked = null;
                    Ui.OnNextModal(f => { asked = Ui.MessageText(f); Ui.Click(f, "Yes"); });
                    Ui.Run(() => Ui.Click(window, "Refresh Data"));
                    Assert.Equal("Refresh Material Manager?", asked);
                    Assert.Equal("Nails, screws and connectors", MasterData.MasterBOMDataSet.Tables["Category"].Rows.Find(2)["Description"]);
                    string layout = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "Layout_MaterialManager_Categories.xml");
                    Assert.True(File.Exists(layout));
                    var loaded = MasterData.MasterBOMDataSet;
                    Ui.OnNextModal(f => { asked = Ui.MessageText(f); Ui.Click(f, "No"); });
                    Ui.Run(() => Ui.PressKey(window, Keys.F5));
                    Assert.Same(loaded, MasterData.MasterBOMDataSet);

                    Ui.OnNextModal(f => Ui.Click(f, "Yes"));
                    Ui.Run(() => Ui.Click(window, "Reset All Grid Layouts"));
                    Assert.False(File.Exists(layout));

                    string help = null, about = null;
                    Ui.OnNextModal(f => { help = Ui.MessageText(f); Ui.Click(f, "OK"); });
                    Ui.Run(() => Ui.Click(window, "Help"));
                    Ui.OnNextModal(f => { about = f.Text; f.Close(); });
                    Ui.Run(() => Ui.Click(window, "About"));
                    Assert.Equal("Material Manager Interface", help);
                    Assert.Equal("About CynoVia", about);
                }
                finally
                {
                    Ui.Run(window.Close);
                    BehindLicence.Start(_service);
                }
            }
        }
    }
}
