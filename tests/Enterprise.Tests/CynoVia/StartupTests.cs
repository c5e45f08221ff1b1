using System;
using System.IO;
using CynoVia;
using CynoVia.BOM.Forms;
using DevExpress.XtraEditors;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using LANROTRODatabaseWrapper;
using SyneTo.BOM;
using VelnoVex;
using VelnoVex.Settings;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>The Material Manager's start — the licence check, and the start behind it.</summary>
    [Collection("DataService")]
    public class StartupTests
    {
        private readonly DataServiceFixture _service;

        public StartupTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.Start(service);
        }

        [Fact]
        public void Start_TheLicenceIsRefusedSoNothingBehindItRunsAndTheMainWindowClosesItself()
        {
            Assert.True(GeneralSettings.SaveWebServiceAddressToAppData());
            // A new start: no address and nothing loaded.
            Settings.WebServiceAddress = null;
            DatabaseServiceWrapper.Initalize();
            MasterData.MasterBOMDataSet = null;
            try
            {
                // No dialog opens (an unanswered one fails the run) and the stored address is not read.
                Ui.Run(Startup.StartupStuff);
                Assert.False(GeneralSettings.IsValidLicense);
                Assert.Null(Settings.WebServiceAddress);

                frmMaterialManager window = Ui.Run(() =>
                {
                    MasterData.RootProgram = MasterData.RootProgramType.STANDALONE;
                    var form = new frmMaterialManager(new RolloutBOM(false), false);
                    try { form.Show(); }
                    catch (ObjectDisposedException) when (form.IsDisposed) { }
                    return form;
                });
                Assert.True(window.IsDisposed);
                Assert.False(MasterData.IsValidDataLoaded);
            }
            finally
            {
                BehindLicence.Start(_service);
            }
        }

        [Fact]
        public void Start_BehindTheLicence_TheStoredAddressIsUsedTheDataLoadedAndTheAboutBoxShown()
        {
            Assert.True(GeneralSettings.SaveWebServiceAddressToAppData());
            Settings.WebServiceAddress = null;
            MasterData.MasterBOMDataSet = null;
            string about = null;
            Ui.OnNextModal(f => about = f.Text); // it closes itself
            Ui.Run(BehindLicence.StartupAfterLicence);

            Assert.Equal(_service.Host.BaseAddress, Settings.WebServiceAddress);
            Assert.True(MasterData.IsValidDataLoaded);
            Assert.Equal("Framing", MasterData.MasterBOMDataSet.Tables["Category"].Rows.Find(1)["Category"]);
            Assert.Equal("About CynoVia", about);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("http://127.0.0.1:1/")]
        public void Start_BehindTheLicence_WithNoStoredAddressOrADeadOneTheUserConnectsInTheDialogAndTheDataLoads(string stored)
        {
            string settingsFile = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "BlackpointSettings.xml");
            File.Delete(settingsFile);
            if (stored != null)
            {
                Settings.WebServiceAddress = stored;
                Assert.True(GeneralSettings.SaveWebServiceAddressToAppData());
            }
            MasterData.MasterBOMDataSet = null;
            Ui.OnNextModal(f =>
            {
                Ui.Find<GridLookUpEdit>(f, "dropdownServiceAddress").Text = _service.Host.BaseAddress;
                Ui.Click(f, "Read Service Info");
                Ui.Click(f, "Save and Reload Settings");
            });
            Ui.OnNextModal(f => f.Close());
            Ui.Run(BehindLicence.StartupAfterLicence);

            Assert.True(MasterData.IsValidDataLoaded);
            Assert.Equal("Framing", MasterData.MasterBOMDataSet.Tables["Category"].Rows.Find(1)["Category"]);
            Settings.WebServiceAddress = null;
            Assert.True(GeneralSettings.LoadWebServiceAddressFromAppData());
            Assert.Equal(_service.Host.BaseAddress, Settings.WebServiceAddress);
        }
    }
}
