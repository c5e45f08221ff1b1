using System.Collections;
using System.Data;
using System.Linq;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using Xunit;

namespace Enterprise.Tests.General
{
    /// <summary>The general library's rules that the rollout, option strings and master data rest on.</summary>
    public class GeneralLibraryTests
    {
        [Fact]
        public void Evaluator_EvaluatesCalcRuleArithmetic()
        {
            Assert.Equal(18.5, Evaluator.EvalToDouble("(2+3)*4 - 1.5", out bool success), 6);
            Assert.True(success);
        }

        [Theory]
        [InlineData("")]
        [InlineData("2*")]
        [InlineData("Length*2")]
        public void Evaluator_ReportsWhatCannotBeEvaluated(string formula)
        {
            Assert.Equal(0, Evaluator.EvalToDouble(formula, out bool success));
            Assert.False(success);
        }

        [Fact]
        public void Evaluator_PackagingAndOptionStringForms()
        {
            double packaging = 1;
            Assert.True(Evaluator.EvalToDouble(ref packaging, "", false, false, true));
            Assert.Equal(1, packaging);
            Assert.False(Evaluator.EvalToDouble(ref packaging, "0", false, false, true));
            Assert.True(Evaluator.EvalToDouble(ref packaging, "12", false, false, true));
            Assert.Equal(12, packaging);

            bool solved = false;
            Assert.Equal(1, Evaluator.EvalToInteger("1 * 0 + 1", ref solved));
            Assert.True(solved);
            Assert.Equal(0, Evaluator.EvalToInteger("(1 + 0) * 0", ref solved));
        }

        [Fact]
        public void Evaluator_IsValidRule_KnowsOnlyTheObjectsParameters()
        {
            DataTable parameters = new DataTable();
            parameters.Columns.Add("Name");
            parameters.Columns.Add("NameLength", typeof(int));
            parameters.Columns.Add("Value");
            parameters.Rows.Add("Length", 6, "1");
            parameters.Rows.Add("Length@ACA_WALL", 15, "1");
            parameters.Rows.Add("LevelHeight", 11, "");
            DataView view = new DataView(parameters) { Sort = "NameLength DESC" };

            Assert.True(Evaluator.IsValidRule("Length@ACA_WALL*Length/144 + LevelHeight", view));
            Assert.False(Evaluator.IsValidRule("Height*2", view));
        }

        [Fact]
        public void DataTableJoin_KeepsEveryLeftRowAndAddsTheRightColumns()
        {
            DataTable rollout = new DataTable();
            rollout.Columns.Add("UPMCode");
            rollout.Columns.Add("Category");
            rollout.Columns.Add("Description");
            rollout.Rows.Add("STUD", "Framing", "2x4 stud");
            rollout.Rows.Add("GLUE", "Other", "Glue");
            DataTable category = new DataTable("Category");
            category.Columns.Add("Category");
            category.Columns.Add("Description");
            category.Rows.Add("Framing", "Framing lumber");

            DataTable joined = DatabaseTools.DataTableJoin(rollout, category, "Category", "Category");

            Assert.Equal(new[] { "UPMCode", "Category", "Description", "Category_Category", "Category_Description" }, joined.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "2x4 stud", "Framing lumber" }, new[] { joined.Rows[0]["Description"], joined.Rows[0]["Category_Description"] });
            Assert.Equal(System.DBNull.Value, joined.Rows[1]["Category_Description"]);
        }

        [Fact]
        public void DataTableJoinLINQ_ComparesKeysOfDifferentTypesAsT()
        {
            DataTable options = new DataTable();
            options.Columns.Add("OptionName");
            options.Columns.Add("OptionCategoryID", typeof(int));
            options.Rows.Add("GARAGE", 7);
            DataTable categories = new DataTable();
            categories.Columns.Add("IDCol");
            categories.Columns.Add("Name");
            categories.Rows.Add("7", "Exterior");

            DataTable joined = DatabaseTools.DataTableJoinLINQ<string>(options, categories, "OptionCategoryID", "IDCol");

            Assert.Equal("Exterior", joined.Rows[0]["Name"]);
        }

        [Fact]
        public void FindDataRowAndRemoveDuplicates_WorkOnOptionNames()
        {
            DataSet ds = new DataSet();
            DataTable options = ds.Tables.Add("ModelOptions");
            options.Columns.Add("OptionName");
            options.Rows.Add("GARAGE");
            options.Rows.Add("Deck");
            options.Rows.Add("GARAGE");

            Assert.Equal("Deck", DatabaseTools.FindDataRow(options, "OptionName", "DECK", true)["OptionName"]);
            Assert.Null(DatabaseTools.FindDataRow(options, "OptionName", "DECK", false));
            Assert.Equal(new[] { "GARAGE" }, DatabaseTools.RemoveDataSetDuplicates(ds, "ModelOptions", "OptionName"));
            Assert.Equal(2, options.Rows.Count);
        }

        [Fact]
        public void RolloutRowRules_MergeOnEqualFieldsAndCopyWithNewIds()
        {
            DataTable rollout = new DataTable();
            GeneralDatabaseTools.AddDataColumn(ref rollout, "CollectedID", "System.Int32", true, true, true);
            GeneralDatabaseTools.AddDataColumn(ref rollout, "OptionString", "System.String", false, false, false);
            DataRow a = rollout.Rows.Add(null, "GARAGE");
            DataRow b = rollout.Rows.Add(null, "GARAGE");
            DataRow copy = DataSetTools.CopyDataRow(ref rollout, a);

            Assert.NotEqual(a["CollectedID"], copy["CollectedID"]);
            Assert.Equal("GARAGE", copy["OptionString"]);
            Assert.True(GeneralMaterialTools.CheckIfTwoRowsShouldMerge(a, b, new SortedList { { "OptionString", "GARAGE" } }));
            Assert.False(GeneralMaterialTools.CheckIfTwoRowsShouldMerge(a, b, new SortedList { { "OptionString", "DECK" } }));
        }
    }
}
