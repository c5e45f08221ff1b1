using System;
using System.Data;
using System.IO;
using System.Linq;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using MelvofenPortal;
using Newtonsoft.Json.Linq;
using VelnoVex.Melvofen;
using VelnoVex.Melvofen.MelvofenObjects;
using VelnoVex.Settings;
using Xunit;

namespace Enterprise.Tests.BusinessLayer
{
    /// <summary>The web portal client against the portal stand-in, its address and token kept in the settings.</summary>
    [Collection("DataService")]
    public sealed class PortalTests : IDisposable
    {
        private const string Token = "portal-token";
        private readonly PortalServer _portal = PortalServer.Start("--seed", Path.Combine(Path.GetDirectoryName(typeof(PortalTests).Assembly.Location), "PortalSeed.json"));

        public PortalTests(DataServiceFixture service)
        {
            service.Connect();
            GeneralSettings.ResetSettings();
            GeneralSettings.ClearProjectSettings();
            GeneralSettings.GetCompanySettingValue(Definitions.CompanySettingsKey.WebPortalUrl);
            GeneralSettings.UpdateCompanySettingValue(Definitions.CompanySettingsKey.WebPortalUrl, _portal.RootUri, true);
            GeneralSettings.GetUserSettingValue(Definitions.UserSettingsKey.AWPAuthToken);
            GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.AWPAuthToken, Token, true);
        }

        public void Dispose()
        {
            GeneralSettings.UpdateCompanySettingValue(Definitions.CompanySettingsKey.WebPortalUrl, "", true);
            GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.AWPAuthToken, "", true);
            GeneralSettings.ClearProjectSettings();
            _portal.Dispose();
        }

        [Fact]
        public void Portal_TestsTheTokenAndReadsModelsBusinessUnitsAndDetails()
        {
            Assert.True(MelvofenAPI.TestConnection(_portal.RootUri, Token).Success);
            Assert.True(MelvofenAPI.TestToken(_portal.RootUri, Token).Data);
            Assert.Equal("4.1", MelvofenAPI.GetApiVersion(_portal.RootUri, Token).Data);
            Assert.True(MelvofenAPI.TestConnection());

            Assert.Equal(new[] { "ASPEN", "CEDAR" }, MelvofenAPI.GetModelList().Select(m => m.ModelID));
            Assert.Equal("Aspen", MelvofenAPI.GetModel("Model.1.1").Name);
            Assert.Null(MelvofenAPI.GetModel("Model.9.9"));
            Assert.Equal(new[] { "CORP", "NORTH", "SOUTH" }, MelvofenAPI.GetBusinessUnitList().Select(b => b.BUnitID));
            // Detail routes take the id as their last segment.
            _portal.Store.Rows("OptValType").Add(new JObject { ["OptValTypeFullID"] = "OptValType.1.1", ["Name"] = "Color" });
            _portal.Store.Rows("OptMenuVal").Add(new JObject { ["OptMenuValFullID"] = "OptMenuVal.1.1", ["Name"] = "Red" });
            Assert.Equal("Color", MelvofenAPI.GetOptionValueType("OptValType.1.1").Name);
            Assert.Equal("Red", MelvofenAPI.GetOptionMenuValue("OptMenuVal.1.1").Name);
        }

        [Fact]
        public void Portal_RefusesABadTokenAndAnswersNothingWhenUnreachable()
        {
            var refused = MelvofenAPI.TestConnection(_portal.RootUri, "wrong");
            Assert.False(refused.Success);
            Assert.StartsWith("Unauthorized", refused.Message);
            Assert.False(MelvofenAPI.TestToken(_portal.RootUri, "wrong").Data);
            Assert.False(MelvofenAPI.TestConnection("http://127.0.0.1:1/", Token).Success);
            GeneralSettings.UpdateUserSettingValue(Definitions.UserSettingsKey.AWPAuthToken, "wrong", true);
            Assert.False(MelvofenAPI.TestConnection());
            Assert.Empty(MelvofenAPI.GetModelList());
            Assert.False(MelvofenDataLoader.LoadMelvofenData("BusinessUnits", new DataSet()));
        }

        [Fact]
        public void Portal_TakesBomUsesAndTheCollectedObjects()
        {
            var use = new BOMUse { BOMID = "WALL-2X4", BUnitID = "NORTH", ModelID = "ASPEN", Condition = "GAR3", Quantity = 17, Description = "Studs" };
            Assert.Equal("1 BOM uses added, 0 updated", MelvofenAPI.SetBOMUse(use));
            var stored = MelvofenAPI.GetBOMUseList().Single();
            Assert.Equal(17, stored.Quantity);
            Assert.Equal("Studs", MelvofenAPI.GetBOMUse(stored.BOMUseFullID).Description);

            // The collected objects go as the data set's XML with its schema, as ucCollected writes them.
            var collected = new DataSet("Collected");
            collected.Tables.Add("Wall").Columns.Add("Code");
            collected.Tables["Wall"].Rows.Add("W1");
            collected.Tables["Wall"].Rows.Add("W2");
            var xml = new StringWriter();
            collected.WriteXml(xml, XmlWriteMode.WriteSchema);
            Assert.Equal("2 CAD objects imported into release Release.1.1", MelvofenAPI.SetCadObject(xml.ToString(), "Release.1.1"));
            var imported = new DataSet();
            imported.ReadXml(new StringReader((string)_portal.Store.Rows("CadObjects").Single()["Xml"]));
            Assert.Equal("W2", imported.Tables["Wall"].Rows[1]["Code"]);
        }

        [Fact]
        public void DataLoader_FillsTheOptionTablesFromThePortal()
        {
            var set = new DataSet();
            // A second root with no units under it.
            _portal.Store.Rows("BUnit").Add(new JObject { ["BUnitID"] = "WEST", ["BUnitRID"] = "BUnit.1.4", ["Name"] = "West", ["Parent"] = "" });
            Assert.True(MelvofenDataLoader.LoadMelvofenData("BusinessUnits", set));
            Assert.True(MelvofenDataLoader.LoadMelvofenData("OptionCategory", set));
            Assert.True(MelvofenDataLoader.LoadMelvofenData("OptionLocation", set));
            // The project's settings: its model on the portal and the model whose options it takes.
            GeneralSettings.AddProjectSetting(new SelraLin.EntityFramework.CompanySettings { SettingKey = "ActiveModelID", SettingValue = "Model.1.1" });
            GeneralSettings.AddProjectSetting(new SelraLin.EntityFramework.CompanySettings { SettingKey = "ActiveLevelCode", SettingValue = "ASPEN" });
            Assert.True(MelvofenDataLoader.LoadMelvofenData("MasterOptions", set));

            Assert.Equal(new object[] { 3, "South Division", 2, 1 }, set.Tables["BusinessUnits"].Rows.Find(3).ItemArray);
            Assert.Equal(new object[] { 4, "West", 1, 0 }, set.Tables["BusinessUnits"].Rows.Find(4).ItemArray);
            Assert.Equal("Interior", set.Tables["OptionCategory"].Rows.Find("INT")["OptionCategoryName"]);
            Assert.Equal("Kitchen", set.Tables["OptionLocation"].Rows.Find("KIT")["OptionLocationName"]);
            // "ISLAND:Large" replaces the bare ISLAND option.
            var options = set.Tables["MasterOptions"];
            Assert.Equal(new[] { "GAR3", "ISLAND:Large" }, options.Rows.Cast<DataRow>().Select(r => (string)r["OptionName"]));
            Assert.Equal("Large", options.Rows.Find(2)["OptionValue"]);
            Assert.Equal("Kitchen", options.Rows.Find(2)["OptionLocationName"]);
        }

        [Fact]
        public void OData_UploadsAnImageToTheRecordItMade()
        {
            string portal = _portal.RootUri.TrimEnd('/');
            Assert.False(new OData(portal, "wrong").IsValid);
            var odata = new OData(portal, Token);
            Assert.True(odata.IsValid);
            Assert.Equal(new[] { "1ST", "2ND" }, odata.GetModelFlrs("ASPEN").Select(f => f.ModelFlrID));

            int rid = odata.PostOptCfgImgs(new OptCfgImgs { ModelFlrRID = 1, Name = "GAR3", FileName = "gar3.png" }, new byte[] { 1, 2, 3 });
            Assert.Equal("gar3.png", (string)_portal.Store.Rows("OptCfgImgs").Single()["FileName"]);
            Assert.Equal(new byte[] { 1, 2, 3 }, _portal.Store.Media("OptCfgImgs", rid.ToString(), "Image"));
        }
    }
}
