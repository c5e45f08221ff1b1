using System;
using System.IO;
using System.Linq;
using System.Threading;
using LANROTROBlackpointGeneral;
using LANROTRODatabaseWrapper;
using RenlaDex.EntityFrameworkDAC;
using SelraLin.EntityFramework;
using Xunit;

namespace Enterprise.Tests.DataAccess
{
    /// <summary>The RenlaDex.EntityFrameworkDAC DACs against the data-service stand-in.</summary>
    [Collection("DataService")]
    public class EntityFrameworkDacTests
    {
        public EntityFrameworkDacTests(DataServiceFixture service) => service.Connect();

        [Fact]
        public void EntityDac_CreatesReadsUpdatesAndDeletes()
        {
            var dac = new UnitsDAC();
            dac.Create(new Units { Name = "CY", Description = "Cubic yards" });
            dac.Create(new Units { Name = "GAL" });
            Assert.True(dac.SaveChanges());
            Assert.Equal(2, new UnitsDAC().ReadAll(u => u.Name == "CY" || u.Name == "GAL").Count());

            var reader = new UnitsDAC();
            Units cubic = reader.Read(u => u.Name == "CY");
            cubic.Description = "Cubic yard";
            reader.ImmediateUpdate(cubic);
            Assert.Equal("Cubic yard", new UnitsDAC().Read(u => u.ID == cubic.ID).Description);

            reader.ImmediateDelete(cubic);
            Assert.Null(new UnitsDAC().Read(u => u.ID == cubic.ID));
        }

        [Fact]
        public void EntityDac_LoadsNavigationProperty()
        {
            var dac = new SubComponentsDAC();
            SubComponents sub = dac.Read(s => s.SubComponentID == 1);
            dac.LoadProperty(sub, "ChildComponent");
            Assert.Equal("STUD-2X4-8", sub.ChildComponent.UPMCode);
        }

        [Fact]
        public void EntityDac_SaveOfMissingRow_FailsWithTheServiceMessage()
        {
            var dac = new UnitsDAC();
            dac.Update(new Units { ID = 9999, Name = "none" });
            Result result = dac.SaveChanges();
            Assert.False(result);
            Assert.StartsWith("EntityFramework:", result.Message);
        }

        [Fact]
        public void CompanyDacs_KeepOneStorePerCompanyHeader()
        {
            Settings.Company = "North";
            new RenlaDex.EntityFrameworkDAC.Company.UnitsDAC().ImmediateCreate(new SelraLin.Company.Units { Name = "NORTH-ONLY" });
            Assert.NotNull(new RenlaDex.EntityFrameworkDAC.Company.UnitsDAC().Read(u => u.Name == "NORTH-ONLY"));

            Settings.Company = "South";
            Assert.Null(new RenlaDex.EntityFrameworkDAC.Company.UnitsDAC().Read(u => u.Name == "NORTH-ONLY"));
            Assert.Equal(2, new RenlaDex.EntityFrameworkDAC.Company.UnitsDAC().ReadAll().Count());
        }

        [Fact]
        public void CompanyDac_LogsARefusedRequestToTheErrorLog()
        {
            string log = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "ErrorLog.txt");
            int before = File.Exists(log) ? File.ReadLines(log).Count() : 0;
            new RenlaDex.EntityFrameworkDAC.Company.UnitsDAC().ImmediateUpdate(new SelraLin.Company.Units { ID = 9999, Name = "none" });
            Assert.Contains(File.ReadLines(log).Skip(before), line => line.Contains("\tError\tENTITYFRAMEWORKDAC\tCreatErrorLogEntry\t"));
        }

        [Fact]
        public void EntityDac_LogsARefusedAsynchronousSave()
        {
            string log = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "ErrorLog.txt");
            int before = File.Exists(log) ? File.ReadLines(log).Count() : 0;
            var dac = new UnitsDAC();
            dac.Update(new Units { ID = 9999, Name = "none" });
            Assert.True(dac.SaveChangesAsync());
            Assert.True(SpinWait.SpinUntil(() => File.Exists(log) && File.ReadLines(log).Skip(before).Any(line => line.Contains("\tError\tENTITYFRAMEWORKDAC\tSaveChangesAsync\t")), 10000));
        }

        [Fact]
        public void CoreDac_CreatesAndReads()
        {
            new RenlaDex.EntityFrameworkDAC.Core.OpsClustersDAC().ImmediateCreate(new SelraLin.Core.OpsClusters { Key = "NIGHT", Description = "Night runs" });
            Assert.Equal("Night runs", new RenlaDex.EntityFrameworkDAC.Core.OpsClustersDAC().Read(c => c.Key == "NIGHT").Description);
        }

        [Fact]
        public void StoredProcedures_ReportVersionsAndDeleteErrorLogOfModel()
        {
            var dac = new ErrorLogDAC();
            dac.Create(new ErrorLog { ModelID = 77, ErrorTypeID = 3, ErrorTime = DateTime.UtcNow, Description = "a" });
            dac.Create(new ErrorLog { ModelID = 77, ErrorTypeID = 3, ErrorTime = DateTime.UtcNow, Description = "b" });
            dac.SaveChanges();
            var procedures = new StoredProceduresDAC();

            Assert.Equal("3.0.0", procedures.GetCoreDatabaseVersion());
            Assert.Equal("3.0.0", procedures.GetCoreDatabaseVersionApparent());
            Assert.Equal(2, procedures.DeleteErrorLogForModel(77));
            Assert.Empty(new ErrorLogDAC().ReadAll(e => e.ModelID == 77));
        }
    }
}
