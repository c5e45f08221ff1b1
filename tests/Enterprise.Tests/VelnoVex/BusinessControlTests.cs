using System;
using System.Linq;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTRODatabaseWrapper;
using VelnoVex.EntityFramework;
using VelnoVex.ErrorControls;
using VelnoVex.Settings;
using Xunit;

namespace Enterprise.Tests.BusinessLayer
{
    /// <summary>Business controls over the RenlaDex.EntityFrameworkDAC DACs and the error log, against the stand-in.</summary>
    [Collection("DataService")]
    public class BusinessControlTests
    {
        private readonly DataServiceFixture _service;

        public BusinessControlTests(DataServiceFixture service)
        {
            _service = service;
            service.Connect();
        }

        [Fact]
        public void RootBC_CreatesReadsUpdatesAndDeletes()
        {
            var bc = new BOMPhaseBC();
            var phase = new SelraLin.EntityFramework.BOMPhase { BOMPhase1 = "Trim", Description = "Finish" };
            bc.Create(phase);
            Assert.True(bc.SaveChanges());
            Assert.Equal("Finish", new BOMPhaseBC().Read(phase.BOMPhaseID).Description);

            phase.Description = "Finish trim";
            bc.Update(phase);
            bc.SaveChanges();
            var reader = new BOMPhaseBC();
            reader.ReadAll();
            Assert.Equal("Finish trim", reader.BOMPhaseDictionary[phase.BOMPhaseID].Description);

            bc.Delete(phase);
            bc.SaveChanges();
            Assert.Null(new BOMPhaseBC().Read(phase.BOMPhaseID));
        }

        [Fact]
        public void CompanyBC_KeepsItsRowsUnderTheCompanyHeader()
        {
            Settings.Company = "West";
            var bc = new VelnoVex.Company.CategoryBC();
            var category = new SelraLin.Company.Category { Category1 = "Roofing" };
            bc.Create(category);
            bc.SaveChanges();
            category.Description = "Shingles";
            bc.Update(category);
            bc.SaveChanges();
            Assert.Equal("Shingles", new VelnoVex.Company.CategoryBC().Read(category.CategoryID).Description);

            Settings.Company = "Default";
            Assert.DoesNotContain(new VelnoVex.Company.CategoryBC().ReadAll(), c => c.Category1 == "Roofing");
            Settings.Company = "West";
            bc.Delete(category);
            bc.SaveChanges();
            Assert.Null(new VelnoVex.Company.CategoryBC().Read(category.CategoryID));
        }

        [Fact]
        public void CoreBC_CreatesReadsUpdatesAndDeletes()
        {
            var bc = new VelnoVex.Core.OrdersBC();
            var order = new SelraLin.Core.Orders { SourceModelName = "Lot 16" };
            bc.Create(order);
            bc.SaveChanges();
            order.NewModelName = "Lot 16 mirrored";
            bc.Update(order);
            bc.SaveChanges();
            Assert.Equal("Lot 16 mirrored", new VelnoVex.Core.OrdersBC().Read(order.OrderID).NewModelName);

            bc.Delete(order);
            bc.SaveChanges();
            Assert.DoesNotContain(new VelnoVex.Core.OrdersBC().ReadAll(), o => o.OrderID == order.OrderID);
        }

        [Fact]
        public void UserBC_GivesNoUserWhenTheNewUserIsNotStored()
        {
            DatabaseServiceWrapper.SetWebServiceServer("http://127.0.0.1:1/");
            try
            {
                Assert.Null(new UserBC().CreateOrAttach("estimator"));
            }
            finally
            {
                _service.Connect();
            }
        }

        [Fact]
        public void ErrorLog_EntriesReachTheErrorLogSetAndClearRemovesThoseOfTheModel()
        {
            GeneralSettings.ResetSettings();
            var model = new ModelBC().CreateOrAttach("Lot 16", "/projects/lot16");
            SBErrorLog.Load(model, new UserBC().CreateOrAttach(Environment.UserName), new MachineBC().CreateOrAttach(Environment.MachineName), null, "1.0");

            Assert.True(SBErrorLog.CreateEntry(eErrorType.Error, "ROLLOUT", "Run", "no packages", false));
            GeneralSettings.UpdateCompanySettingValue(LANROTROBlackpointGeneral.Definitions.CompanySettingsKey.SettingsCompanyNameReplace, "Lot 16 Homes");

            var entries = new ErrorLogBC().ReadErrorLogViewModel(model).ToList();
            Assert.Contains(entries, e => e.ErrorType == "Error" && e.MainFunction == "ROLLOUT" && e.Description == "no packages" && e.ModelName == "Lot 16");
            // A setting that is not in the store is logged with its function names in their places.
            Assert.Contains(entries, e => e.ErrorType == "CriticalLogic" && e.MainFunction == "SETTINGS" && e.SubFunction == "SAVING" && e.Description.Contains("SettingsCompanyNameReplace"));

            SBErrorLog.Clear();
            Assert.Empty(new ErrorLogBC().ReadErrorLogViewModel(model));
        }
    }
}
