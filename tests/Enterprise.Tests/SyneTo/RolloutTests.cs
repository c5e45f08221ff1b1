using System.Collections;
using System.Data;
using System.Linq;
using Enterprise.Tests.DataAccess;
using SyneTo.BOM;
using SyneTo.Tools;
using VelnoVex;
using VelnoVex.Tools;
using Xunit;

namespace Enterprise.Tests.BomEngine
{
    /// <summary>
    /// The rollout of walls made here against the stand-in's material: package WALL-2X4 holds
    /// studs at calc rule Length/16+1 and, through a nested package, 24 nails.
    /// </summary>
    [Collection("DataService")]
    public class RolloutTests
    {
        public RolloutTests(DataServiceFixture service)
        {
            service.Connect();
            MasterData.Load(true, true);
        }

        internal static DataSet Walls(params object[] lengthsAndOptions)
        {
            var ds = new DataSet();
            DataTable wall = ds.Tables.Add("Wall");
            wall.Columns.Add("ID", typeof(int));
            wall.Columns.Add("Code");
            wall.Columns.Add("ParentObjectClassId", typeof(int));
            wall.Columns.Add("Length", typeof(decimal));
            wall.Columns.Add("OptionString");
            for (int i = 0; i < lengthsAndOptions.Length; i += 2)
            {
                wall.Rows.Add(i / 2 + 1, "WALL-2X4", 1, lengthsAndOptions[i], lengthsAndOptions[i + 1]);
            }
            return ds;
        }

        private static decimal Quantity(DataTable rollout, string upmCode)
        {
            return rollout.Select("UPMCode = '" + upmCode + "'").Sum(r => (decimal)r["Quantity"]);
        }

        [Fact]
        public void RunRollout_GivesTheQuantitiesTheCalcRulesImply()
        {
            var rollout = new RolloutBOM(true);
            var result = rollout.RunRollout(Walls(160m, "", 96m, ""), false);

            Assert.DoesNotContain(result.Data, e => e.ErrorType <= LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error);
            DataRow studs = rollout.RolloutDataTable.Select("UPMCode = 'STUD-2X4-8'").Single();
            Assert.Equal(18m, studs["Quantity"]);           // 160/16+1 + 96/16+1
            Assert.Equal("18", studs["QuantityString"]);
            Assert.Equal("Framing", studs["Category"]);
            Assert.Equal("Frame", studs["Activity"]);
            Assert.Equal(48m, Quantity(rollout.RolloutDataTable, "NAIL-16D"));
            Assert.Equal("Company", studs["BusinessUnit"]);

            DataTable report = rollout.GenerateDataForReport().Tables["dtCollected"];
            DataRow reported = report.Select("UPMCode = 'STUD-2X4-8'").Single();
            Assert.Equal(new object[] { 1, 1 }, new[] { reported["CategoryID"], reported["ActivityID"] });
        }

        [Fact]
        public void RunRollout_ReportsStockLengthLumberItCannotPlan()
        {
            var components = new RenlaDex.EntityFrameworkDAC.ComponentsDAC();
            var board = new SelraLin.EntityFramework.Components { UPMCode = "PLATE-2X4-16", Description = "2x4x16 plate", Unit = 4, CategoryID = 1, StockLength = 192 };
            components.ImmediateCreate(board);
            var subComponents = new RenlaDex.EntityFrameworkDAC.SubComponentsDAC();
            var plate = new SelraLin.EntityFramework.SubComponents { ComponentID = board.ComponentID, PackageID = 1, Quantity = "1", IsStockLength = true };
            subComponents.ImmediateCreate(plate);
            try
            {
                // The walls have no Style column, which the lumber planner reads.
                var result = new RolloutBOM(true).RunRollout(Walls(160m, ""), false);
                Assert.Contains(result.Data, e => e.SubFunction == "LumberStockLengthRollout");
            }
            finally
            {
                subComponents.Delete(plate);
                subComponents.SaveChanges();
                components.Delete(board);
                components.SaveChanges();
            }
        }

        [Fact]
        public void ProcessObjectsForCalcs_KeepsOneRowPerCollectedObject()
        {
            var rollout = new RolloutBOM(true);
            rollout.CollectedObjects.CollectedDataSet = Walls(160m, "", 96m, "");
            rollout.ProcessObjectsForCalcs();

            Assert.Equal(new[] { 11m, 7m }, rollout.RolloutDataTable.Select("UPMCode = 'STUD-2X4-8'", "ObjectDataTableRowID").Select(r => (decimal)r["Quantity"]));
        }

        [Theory]
        [InlineData(11, "GARAGE", "DECK")]
        [InlineData(0, "DECK", "PATIO")]
        [InlineData(0)]
        public void RolloutOptimization_SplitsOrsIntoRowsThatSolveToTheSameQuantity(int studs, params string[] selected)
        {
            var rollout = new RolloutBOM(true);
            rollout.RunRollout(Walls(160m, "(GARAGE OR DECK) AND NOT PATIO"), false);
            DataTable table = rollout.RolloutDataTable;
            MaterialTools.RolloutOptimization(ref table, true, false);

            Assert.DoesNotContain(table.Rows.Cast<DataRow>(), r => r["OptionString"].ToString().Contains(" OR "));
            Assert.Equal(studs, table.Select("UPMCode = 'STUD-2X4-8'")
                .Where(r => OptionStringTools.SolveOptionString(r["OptionString"].ToString(), new ArrayList(selected)))
                .Sum(r => (decimal)r["Quantity"]));
        }

        [Fact]
        public void RolloutOptimization_KeepsARowThatExcludesTwoValuesOfOneSelection()
        {
            var rollout = new RolloutBOM(true);
            rollout.RunRollout(Walls(160m, "NOT Color:Red AND NOT Color:Blue"), false);
            DataTable table = rollout.RolloutDataTable;
            MaterialTools.RolloutOptimization(ref table, true, false);

            Assert.Equal(11m, Quantity(table, "STUD-2X4-8"));
        }

        [Fact]
        public void CalcRules_OfferOnlyTheRulesTheObjectsPropertiesCanEvaluate()
        {
            DataTable rules = MasterData.MasterBOMDataSet.Tables["CalcRules"].Clone();
            rules.Rows.Add(1, "Length/16+1", "Studs");
            rules.Rows.Add(2, "Width*2", "Two per width");
            rules.Rows.Add(3, "Length@Wall/2", "Half the host wall");
            string invalid = null;

            DataTable forWall = CalcRuleTools.GetObjectFilteredCalcRuleTable(rules, 2, "Wall", new CollectedMaterials(), false, ref invalid);
            Assert.Equal(new[] { "Length/16+1 --> {Studs}" }, forWall.Rows.Cast<DataRow>().Select(r => r["DisplayText"]));
            Assert.Equal("Width*2 --> {CANNOT BE EVALUATED!}", invalid);

            DataTable forDoor = CalcRuleTools.GetObjectFilteredCalcRuleTable(rules, 0, "Door", new CollectedMaterials(), false, ref invalid);
            Assert.Equal(new[] { "Length@Wall/2 --> {Half the host wall}" }, forDoor.Rows.Cast<DataRow>().Select(r => r["DisplayText"]));
        }
    }
}
