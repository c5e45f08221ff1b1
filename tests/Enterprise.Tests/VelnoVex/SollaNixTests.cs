using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Enterprise.Tests.DataAccess;
using Galnetra.WebApi.Client;
using GalnetraWebApi;
using VelnoVex;
using VelnoVex.EntityFramework;
using VelnoVex.Settings;
using VelnoVex.SollaNix;
using Xunit;

namespace Enterprise.Tests.BusinessLayer
{
    /// <summary>The SollaNix client through the Web API client against its stand-in on port 5010, the address and logon kept in the settings.</summary>
    [Collection("DataService")]
    public sealed class SollaNixTests : IDisposable
    {
        private static readonly string[] Keys = { "WMS_SERVICE_ADDRESS", "WMS_COMPANY_NUMBER", "WMS_USER_NAME", "WMS_USER_PASSWORD" };
        private readonly WebApiServer _server = WebApiServer.Start("--port", "5010", "--seed", Path.Combine(Path.GetDirectoryName(typeof(SollaNixTests).Assembly.Location), "seed.json"));

        public SollaNixTests(DataServiceFixture service)
        {
            service.Connect();
            GeneralSettings.ResetSettings();
            var settings = new CompanySettingsBC();
            var values = new[] { _server.RootUri + "api/v1", "1", "estimator", Encrypt("takeoff") };
            for (int i = 0; i < Keys.Length; i++)
                settings.Create(new SelraLin.EntityFramework.CompanySettings { SettingKey = Keys[i], SettingValue = values[i], SettingScope = "Company", SettingCategory = "SollaNix" });
            settings.SaveChanges();
        }

        public void Dispose()
        {
            var settings = new RenlaDex.EntityFrameworkDAC.CompanySettingsDAC();
            foreach (string key in Keys)
                settings.ImmediateDelete(settings.Read(s => s.SettingKey == key));
            GeneralSettings.ResetSettings();
            _server.Dispose();
        }

        [Fact]
        public void SollaNix_LogsOnAndLoadsTheTables()
        {
            Assert.Equal("\"1.0.0.0\"", SollaNixClient.GetServerVersion(_server.RootUri + "api/v1").Data);
            Assert.True(SollaNixTools.Login(true));
            var set = new DataSet();
            foreach (var table in new[] { "ModelList", "ModelOptions", "MasterOptions", "OptionCategory", "Components", "Category", "Activity", "Units" })
                Assert.True(SollaNixTools.LoadWmsData(table, set));

            Assert.Equal(new object[] { 1, "ASPEN", "Aspen two-storey" }, set.Tables["ModelList"].Rows[0].ItemArray);
            Assert.Equal("GAR3", set.Tables["ModelOptions"].Rows.Cast<DataRow>().Single()["OptionName"]);
            Assert.Equal(new[] { "GAR3", "ISLAND" }, set.Tables["MasterOptions"].Rows.Cast<DataRow>().Select(r => r["OptionName"]));
            Assert.Equal("INT", set.Tables["OptionCategory"].Rows[1]["OptionCategoryName"]);
            // Each item keeps its item group and purchasing activity.
            var plates = set.Tables["Components"].Rows.Find(2);
            Assert.Equal(new object[] { "2X6-10", 2, 1 }, new[] { plates["UPMCode"], plates["CategoryID"], plates["WmsPurchasingActivityId"] });
            Assert.Equal(3, set.Tables["Components"].Rows.Count);
            Assert.Equal("FRAMING", set.Tables["Category"].Rows.Cast<DataRow>().Single()["Category"]);
            Assert.Equal("FRM-LUM", set.Tables["Activity"].Rows[0]["Activity"]);
            Assert.Equal(new object[] { 2, "LF", null, "LF", 2 }, set.Tables["Units"].Rows[1].ItemArray.Select(v => v is DBNull ? null : v));
        }

        [Fact]
        public void SollaNix_RefusesAWrongPasswordAndReportsAnUnreachableServer()
        {
            var settings = new CompanySettingsBC();
            settings.UpdateNewValue(settings.Read("WMS_USER_PASSWORD"), Encrypt("wrong"), true);
            Assert.False(SollaNixTools.Login(true));
            Assert.False(SollaNixClient.GetServerVersion("http://127.0.0.2/api/v1").Success);
        }

        [Fact]
        public void SollaNix_UploadsTheJobAndModelRollout()
        {
            Assert.True(SollaNixTools.Login(true));
            MasterData.Load(true, true);
            // The components (and their purchasing activities) come from SollaNix.
            SollaNixTools.LoadWmsData("Components", MasterData.MasterBOMDataSet);
            MasterData.ActiveJob = SollaNixTools.GetActiveJob("J-100");
            MasterData.ActiveModel = SollaNixTools.GetActiveModel(1);
            var rollout = new DataTable("Rollout");
            foreach (var c in new[] { "ComponentID", "CollectedID", "UPMCode", "Description", "Notes", "Quantity", "Unit", "OptionString" })
                rollout.Columns.Add(c);
            rollout.Rows.Add(1, 1, "2X4-8", "2x4 stud 8 ft", "", 17, "EA", DBNull.Value);
            rollout.Rows.Add(2, 2, "2X6-10", "2x6 plate 10 ft", "Plates", 4, "EA", "GAR3");
            Assert.True(SollaNixTools.UploadJobRollout(rollout));
            Assert.True(SollaNixTools.UploadModelRollout(rollout));

            var client = new ClientManager(new HttpClient(), _server.RootUri);
            client.Logon(1, "estimator", "takeoff");
            var estimate = client.JobEstimatesClient.Get().Data.Single();
            Assert.Equal(new[] { "", "GAR3" }, estimate.Options.Select(o => o.OptionNumber));
            var plates = estimate.Options[1].EstimateDetails.Single();
            // The activity is the database's activity of the item's SollaNix purchasing activity.
            Assert.Equal(new object[] { "J-100", "2X6-10", 4.0, "Frame" }, new object[] { estimate.JobNumber, plates.ItemNumber, plates.TakeOffQuantity, plates.Activity });
            var takeoff = client.ModelTakeoffEstimatesClient.Get(1);
            Assert.Equal(new[] { 17.0, 4.0 }, takeoff.Assemblies.Select(a => a.AssemblyDetails.Single().OrderQty));
            Assert.True(takeoff.Assemblies[0].IsBaseHouse);
            // The server refuses a takeoff without a model id.
            MasterData.ActiveModel.Id = 0;
            Assert.False(SollaNixTools.UploadModelRollout(rollout));
        }

        /// <summary>The settings' form of a password, which SollaNixTools.Login decrypts.</summary>
        private static string Encrypt(string text)
        {
            using (var key = new Rfc2898DeriveBytes("", Encoding.ASCII.GetBytes("Blackpoint.Crypto.Salt")))
            using (var aes = new RijndaelManaged())
            using (var stream = new MemoryStream())
            {
                aes.Key = key.GetBytes(aes.KeySize / 8);
                stream.Write(BitConverter.GetBytes(aes.IV.Length), 0, 4);
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
