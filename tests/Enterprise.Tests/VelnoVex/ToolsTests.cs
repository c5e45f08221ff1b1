using System.Collections;
using System.Data;
using System.Linq;
using Enterprise.Tests.DataAccess;
using LANROTRODatabaseWrapper;
using VelnoVex;
using VelnoVex.Options;
using VelnoVex.Settings;
using VelnoVex.Tools;
using Xunit;

namespace Enterprise.Tests.BusinessLayer
{
    /// <summary>Option strings, business units and the tools over the stand-in's master data.</summary>
    [Collection("DataService")]
    public class ToolsTests
    {
        public ToolsTests(DataServiceFixture service)
        {
            service.Connect();
            MasterData.Load(true, true);
        }

        [Theory]
        [InlineData("GARAGE", true)]
        [InlineData("GARAGE AND DECK", false)]
        [InlineData("GARAGE/DECK OR ALWAYS", true)]
        [InlineData("NOT (DECK OR NEVER) AND GARAGE", true)]
        [InlineData("NOT GARAGE", false)]
        [InlineData("NOT(DECK) AND GARAGE", true)]
        [InlineData("NOT(GARAGE)", false)]
        public void OptionString_SolvesAgainstTheSelectedOptions(string optionString, bool solved)
        {
            Assert.Equal(solved, (bool)OptionStringTools.SolveOptionString(optionString, new ArrayList { "GARAGE" }));
        }

        [Theory]
        [InlineData("(GARAGE OR DECK) AND NOT PATIO", true)]
        [InlineData("GARAGE AND", false)]
        [InlineData("(GARAGE OR DECK", false)]
        [InlineData("GARAGE DECK", false)]
        public void OptionString_IsValidatedByTokenOrder(string optionString, bool valid)
        {
            Assert.Equal(valid, new BlackpointOptionString(optionString).IsValidFormat);
        }

        [Fact]
        public void OptionString_SolvesAgainstSolveOptionsAndTakesTheMasterOptionCase()
        {
            MasterData.MasterOptionsDataSet.Tables["SolveOptions"].Rows.Add("DECK");
            Assert.True("deck or GARAGE".ToUpper().SolveOptionString());
            Assert.True(OptionTools.MasterOptionExists("DECK"));
            Assert.Equal("Rear deck", OptionTools.ExpandSolveOptionsDataTable().Rows.Cast<DataRow>().Single()["Description"]);
            Assert.Equal("GARAGE AND NOT DECK", new BlackpointOptionString("garage and not Deck").ReformatValue());
        }

        [Fact]
        public void BusinessUnits_ActiveUnitIsStoredPerUserAndChecksChildren()
        {
            GeneralSettings.ResetSettings();
            Assert.Equal("Company", BusinessUnitTools.GetRootBusinessUnit().Name);
            Assert.Equal("North Division", BusinessUnitTools.GetBusinessUnitChildren(1).Single().Name);
            Assert.True(BusinessUnitTools.IsBusinessUnitUnderParent(1, 2));
            Assert.False(BusinessUnitTools.IsBusinessUnitUnderParent(2, 3));

            Assert.Equal(1, BusinessUnitTools.GetActiveBusinessUnit());
            BusinessUnitTools.SetActiveBusinessUnit(2);
            GeneralSettings.ResetSettings();
            Assert.Equal(2, BusinessUnitTools.GetActiveBusinessUnit());
            BusinessUnitTools.SetActiveBusinessUnit(0);
            Assert.Equal(1, BusinessUnitTools.GetActiveBusinessUnit());
        }

        [Fact]
        public void VersionTools_TellsAMismatchAndAnUnreachableService()
        {
            GeneralSettings.GetProgramVersionInformation();
            string message;
            Assert.False(VersionTools.CheckVersionMatch(out message));
            Assert.Contains("is connecting to a newer", message);
            Assert.Equal("3.0", VersionTools.GetAutocadMajorVersionFromString(DatabaseServiceWrapper.ServiceVersion.ToString()));

            try
            {
                DatabaseServiceWrapper.SetWebServiceServer("http://127.0.0.1:1/");
                Assert.False(VersionTools.CheckVersionMatch(out message));
                Assert.StartsWith("Unable to load service version", message);
            }
            finally
            {
                DatabaseServiceWrapper.Initalize();
            }
        }
    }
}
