using System.IO;
using RenlaDex.XMLDAC;
using SelraLin.XML;
using Xunit;

namespace Enterprise.Tests.DataAccess
{
    /// <summary>The XML DACs, each over its own file.</summary>
    public class XmlDacTests
    {
        [Fact]
        public void ConstructAndBlacklistDacs_KeepTheirOwnFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var constructs = new BOMCollectConstructsDAC(Path.Combine(folder, "constructs.xml"), "MasterBOMDataSet");
            constructs.ReadAll();
            constructs.Create(new BOMCollectConstruct(true, "Frame", "Main", "Rough", MirrorMode.None));
            constructs.SaveChanges();

            var blacklist = new BOMCollectConstructsBlacklistDAC(Path.Combine(folder, "blacklist.xml"), "MasterBOMDataSet");
            Assert.Empty(blacklist.ReadAll().Data);
            blacklist.Create(new BOMCollectConstruct(false, "Skip", "", "", MirrorMode.None));
            blacklist.SaveChanges();

            var reread = new BOMCollectConstructsDAC(Path.Combine(folder, "constructs.xml"), "MasterBOMDataSet").ReadAll(true);
            Assert.True(reread);
            Assert.Equal("Frame", Assert.Single(reread.Data).Construct);
            Assert.Equal("Skip", Assert.Single(new BOMCollectConstructsBlacklistDAC(Path.Combine(folder, "blacklist.xml"), "MasterBOMDataSet").ReadAll(true).Data).Construct);
        }

        [Fact]
        public void OpsMonitorSettingsDac_ReportsAMissingFile()
        {
            var result = new OpsMonitorSettingsDAC(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), "OpsMonitorSettings").ReadAll(true);
            Assert.False(result);
            Assert.Contains("does not exist", result.Message);
        }
    }
}
