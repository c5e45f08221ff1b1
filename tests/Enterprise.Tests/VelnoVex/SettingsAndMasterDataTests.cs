using System;
using System.Data;
using System.IO;
using System.Linq;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using VelnoVex;
using VelnoVex.Settings;
using Xunit;

namespace Enterprise.Tests.BusinessLayer
{
    /// <summary>GeneralSettings and MasterData against the data-service stand-in.</summary>
    [Collection("DataService")]
    public class SettingsAndMasterDataTests
    {
        public SettingsAndMasterDataTests(DataServiceFixture service)
        {
            service.Connect();
        }

        [Fact]
        public void GeneralSettings_CompanyAndUserValuesAreSavedAndProjectValuesKeptInMemory()
        {
            GeneralSettings.ResetSettings();
            Assert.NotNull(GeneralSettings.ActiveUserId);
            Assert.Equal("4", GeneralSettings.GetCompanySettingValue(Definitions.CompanySettingsKey.General_Decimal_Precision));
            // A user key without a row of its own takes the company's DEFAULT_USER_ value.
            Assert.Equal(9, GeneralSettings.GetUserSettingValue<int>(Definitions.UserSettingsKey.LogLevel));
            Assert.Equal(0, GeneralSettings.GetProjectSettingValue<int>(Definitions.ProjectSettingsKey.ActiveModelID));

            GeneralSettings.UpdateCompanySettingValue(Definitions.CompanySettingsKey.General_Decimal_Precision, "3", true);
            GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.LogLevel, "7", true);
            GeneralSettings.UpdateProjectSettingValue(Definitions.ProjectSettingsKey.ActiveModelID, "12");
            GeneralSettings.ResetSettings();

            Assert.Equal("3", GeneralSettings.GetCompanySettingValue(Definitions.CompanySettingsKey.General_Decimal_Precision));
            Assert.Equal("7", GeneralSettings.GetUserSettingValue(Definitions.UserSettingsKey.LogLevel));
            Assert.Equal("12", MasterData.ActiveModelID);
            GeneralSettings.UpdateCompanySettingValue(Definitions.CompanySettingsKey.General_Decimal_Precision, "4", true);
            GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.LogLevel, "9", true);
            GeneralSettings.UpdateProjectSettingValue(Definitions.ProjectSettingsKey.ActiveModelID, "0");
        }

        [Fact]
        public void GeneralSettings_ServiceAddressIsSavedToAndLoadedFromTheAppDataFile()
        {
            string file = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "BlackpointSettings.xml");
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            string address = LANROTRODatabaseWrapper.Settings.WebServiceAddress;
            try
            {
                Assert.True(GeneralSettings.SaveWebServiceAddressToAppData());
                LANROTRODatabaseWrapper.Settings.WebServiceAddress = "http://127.0.0.1:1/";
                Assert.True(GeneralSettings.LoadWebServiceAddressFromAppData());
                Assert.Equal(address, LANROTRODatabaseWrapper.Settings.WebServiceAddress);
            }
            finally
            {
                LANROTRODatabaseWrapper.Settings.WebServiceAddress = address;
                if (kept == null) File.Delete(file); else File.WriteAllText(file, kept);
            }
        }

        [Fact]
        public void MasterData_LoadsChangedRowsSavedThroughSaveTable()
        {
            // Loading the master data leaves the security data loaded before it.
            Assert.True(MasterData.LoadSecurityData());
            DataTable users = MasterData.SecurityDataSet.Tables["SecurityUsers"];
            DataRow user = users.NewRow();
            user["UserID"] = 1;
            user["WindowsUserName"] = "estimator";
            users.Rows.Add(user);
            Assert.True(MasterData.Load(true, true));
            Assert.Equal(1, users.Rows.Count);
            DataTable category = MasterData.MasterBOMDataSet.Tables["Category"];
            Assert.Equal("Framing", category.Rows.Find(1)["Category"]);
            Assert.Equal("Frame", MasterData.GetDataTable("Activity").Rows.Find(1)["Activity"]);

            category.Rows.Find(2)["Description"] = "Nails and connectors";
            DataRow added = category.Rows.Add(null, "Sheathing", "Panels");
            // Reloading another table of the set keeps these edits pending.
            MasterData.LoadTable("Activity");
            MasterData.SaveTable("Category");
            MasterData.LoadTable("Category");

            category = MasterData.MasterBOMDataSet.Tables["Category"];
            Assert.Equal("Nails and connectors", category.Rows.Find(2)["Description"]);
            Assert.Equal("Sheathing", category.Select("Description = 'Panels'")[0]["Category"]);
            category.Select("Description = 'Panels'")[0].Delete();
            category.Rows.Find(2)["Description"] = "Fasteners and connectors";
            MasterData.SaveTable("Category");
        }

        [Fact]
        public void MasterData_ModelOptionsFromTheProjectFileKeepOnlyMasterOptions()
        {
            string project = Path.Combine(Path.GetTempPath(), "velnovex-project-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(project);
            File.WriteAllText(Path.Combine(project, Definitions.FILENAME_MODELOPTIONS),
                "<ModelOptionSet><ModelOptions><OptionName>GARAGE</OptionName></ModelOptions>" +
                "<ModelOptions><OptionName>PATIO</OptionName></ModelOptions>" +
                "<ModelOptions><OptionName>PORCH</OptionName></ModelOptions></ModelOptionSet>");
            try
            {
                MasterData.ProjectRootDirectory = project;
                Assert.True(MasterData.Load(false, true));
                DataTable modelOptions = MasterData.MasterOptionsDataSet.Tables["ModelOptions"];
                Assert.Equal(new object[] { "GARAGE" }, modelOptions.Rows.Cast<DataRow>().Select(r => r["OptionName"]));
                Assert.Equal(1, MasterData.MasterOptionsDataSet.Tables["ExtendedModelOptions"].Rows[0]["MasterOptionsID"]);
            }
            finally
            {
                MasterData.ProjectRootDirectory = null;
                Directory.Delete(project, true);
            }
        }
    }
}
