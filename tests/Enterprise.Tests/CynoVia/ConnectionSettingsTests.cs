using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using LANROTRODatabaseWrapper;
using MelvofenPortal;
using VelnoVex.EntityFramework;
using VelnoVex.Melvofen;
using VelnoVex.Settings;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>The connection settings dialog (frmSettingDatabaseConnection).</summary>
    [Collection("DataService")]
    public class ConnectionSettingsTests
    {
        private const string DeadAddress = "http://127.0.0.1:1/";
        private readonly DataServiceFixture _service;

        public ConnectionSettingsTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.Start(service);
        }

        [Fact]
        public void ConnectionDialog_ValidatesTheServiceShowsItsDatabaseTestsThePortalAndSavesTheSettings()
        {
            var own = BehindLicence.StartOwnService();
            string address = own.Host.BaseAddress;
            File.WriteAllText(Definitions.DIR_PATH_BLACKPOINT_HOST_SERVICE_HISTORY,
                new XElement("HostServiceAddresses", new XElement("Host", new XAttribute("Address", DeadAddress)), new XElement("Host", new XAttribute("Address", address))).ToString());
            var window = BehindLicence.OpenMainWindow();
            List<string> listed = null;
            string database = null, dead = null, test = null, refused = null;
            using (var portal = PortalServer.Start("--seed", Path.Combine(Path.GetDirectoryName(typeof(ConnectionSettingsTests).Assembly.Location), "PortalSeed.json")))
            {
                try
                {
                    Ui.OnNextModal(f =>
                    {
                        var service = Ui.Find<GridLookUpEdit>(f, "dropdownServiceAddress");
                        listed = ((List<string>)service.Properties.DataSource).ToList();
                        service.Text = DeadAddress;
                        Ui.Click(f, "Read Service Info");
                        service.Text = address;
                        Ui.Click(f, "Read Service Info");
                        database = Ui.Find<Label>(f, "lblDatabase").Text;
                        Ui.Find<ComboBox>(f, "cbSelectedPortal").SelectedItem = Definitions.PORTAL_TYPES[1];
                        Ui.Find<TextBox>(f, "tbxPortalServiceAddress").Text = portal.RootUri;
                        Ui.Find<TextBox>(f, "tbxPortalToken").Text = "portal-token";
                        Ui.Click(f, "Test Portal Settings");
                        Ui.Find<TextBox>(f, "tbxPortalServiceAddress").Text = DeadAddress;
                        Ui.Click(f, "Save and Reload Settings");
                        Ui.Find<TextBox>(f, "tbxPortalServiceAddress").Text = portal.RootUri;
                        Ui.Click(f, "Save and Reload Settings");
                    });
                    Ui.OnNextModal(m => { dead = Ui.MessageText(m); Ui.Click(m, "OK"); });
                    Ui.OnNextModal(m => { test = Ui.MessageText(m); Ui.Click(m, "OK"); });
                    Ui.OnNextModal(m => { refused = Ui.MessageText(m); Ui.Click(m, "OK"); });
                    Ui.Run(() => Ui.Click(window, "Connection"));

                    Assert.Equal(new[] { DeadAddress, address }, listed);
                    Assert.Equal("Unable to connect to Service Address: " + DeadAddress, dead);
                    Assert.EndsWith("Name:  Blackpoint", database);
                    Assert.Equal("Test was successful.\nService Version: 3.0.0\nPortal API Version: 4.1\nOData Online", test);
                    Assert.StartsWith("Invalid portal address", refused);
                    Assert.Equal(Definitions.PORTAL_TYPES[1], DatabaseServiceWrapper.GetCompanySetting(address, "SelectedPortal"));
                    Assert.Equal(portal.RootUri, DatabaseServiceWrapper.GetCompanySetting(address, "WebPortalUrl"));
                    Assert.Equal("portal-token", DatabaseServiceWrapper.GetUserSetting(address, "AWPAuthToken"));
                    // The program reaches the portal through what the dialog saved.
                    Assert.True(MelvofenAPI.TestConnection());
                    Assert.Equal(new[] { address, DeadAddress }, XDocument.Load(Definitions.DIR_PATH_BLACKPOINT_HOST_SERVICE_HISTORY).Descendants("Host").Select(h => h.Attribute("Address").Value));
                }
                finally
                {
                    Ui.Run(window.Close);
                    own.Dispose();
                    BehindLicence.Start(_service);
                }
            }
        }

        [Fact]
        public void ConnectionDialog_ClosedUnsavedAtTheStartLogsThatTheDataWasNotRefreshed()
        {
            var model = BehindLicence.LoadErrorLog("Connection dialog");
            Ui.OnNextModal(f => Ui.Click(f, "Cancel"));
            Ui.Run(() => BehindLicence.StartupStep("OpenConnectionForm"));

            Assert.Contains(new ErrorLogBC().ReadErrorLogViewModel(model), e => e.ErrorType == "Warning" && e.Description.StartsWith("MANUAL DATA REFRESH RECOMMENDED."));
        }
    }
}
