using System.Collections.Generic;
using System.Data;
using System.Linq;
using Enterprise.Tests.DataAccess;
using LANROTRODatabaseWrapper;
using LANROTRODatabaseWrapper.BlackpointWebService;
using Xunit;

namespace Enterprise.Tests.DatabaseWrapper
{
    /// <summary>The wrapper's table calls against the data-service stand-in.</summary>
    [Collection("DataService")]
    public class DatabaseServiceWrapperTests
    {
        private readonly DataServiceFixture _service;

        public DatabaseServiceWrapperTests(DataServiceFixture service)
        {
            _service = service;
            _service.Connect();
        }

        private static DataRow NewRow(DataTable table, params object[] columnsAndValues)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            }
            table.Rows.Add(row);
            return row;
        }

        [Fact]
        public void UpdateTable_SendsAddedChangedAndDeletedRows()
        {
            DataTable units = DatabaseServiceWrapper.GetDataTable("Units");
            Assert.Equal("ID", units.PrimaryKey.Single().ColumnName);
            DataRow added = NewRow(units, "Name", "BF");
            units.Rows.Find(2)["Description"] = "Lineal feet";
            units.Rows.Find(1).Delete();

            DatabaseServiceWrapper.UpdateTable(units);

            int newId = (int)added["ID"];
            DataTable reread = DatabaseServiceWrapper.GetDataTable("Units");
            Assert.Equal("BF", reread.Rows.Find(newId)["Name"]);
            Assert.Equal("Lineal feet", reread.Rows.Find(2)["Description"]);
            Assert.Null(reread.Rows.Find(1));
        }

        [Fact]
        public void InsertUpdateAndCleanoutCalls_WriteAndRemoveAPackageTree()
        {
            DataTable packages = DatabaseServiceWrapper.GetDataTable("PackageInfo").Clone();
            DataRow package = NewRow(packages, "PackageDescription", "Header", "ParentObjectClassID", 1);
            int packageId = DatabaseServiceWrapper.InsertUpdatePackageRow(ref packages);
            Assert.Equal(packageId, package["PackageID"]);
            package["PackageDescription"] = "Header wall";
            Assert.Equal(packageId, DatabaseServiceWrapper.InsertUpdatePackageRow(ref packages));

            DataTable links = DatabaseServiceWrapper.GetDataTable("SubPackages").Clone();
            NewRow(links, "PackageID", packageId, "MiniPackageID", 3, "Quantity", "1");
            int linkId = DatabaseServiceWrapper.InsertUpdateSubPackageRow(ref links);
            DataTable subs = DatabaseServiceWrapper.GetDataTable("SubComponents").Clone();
            NewRow(subs, "ComponentID", 2, "PackageID", packageId, "Quantity", "4");
            int subId = DatabaseServiceWrapper.InsertUpdateSubComponentRow(ref subs);
            DataTable data = DatabaseServiceWrapper.GetDataTable("SubComponentsCustomData").Clone();
            NewRow(data, "SubComponentID", subId, "SubComponentsCustomFieldsID", 1, "StringValue", "x");
            Assert.Equal(subId, DatabaseServiceWrapper.InsertUpdateSubComponentsCustomDataRow(data));

            Assert.Equal("Header wall", DatabaseServiceWrapper.GetDataTable("PackageInfo").Rows.Find(packageId)["PackageDescription"]);
            Assert.True(DatabaseServiceWrapper.DeleteSubPackage(linkId, 3));
            Assert.False(DatabaseServiceWrapper.DeleteSubPackage(linkId, 3));
            Assert.True(DatabaseServiceWrapper.CleanoutPackage(packageId));
            Assert.Null(DatabaseServiceWrapper.GetDataTable("PackageInfo").Rows.Find(packageId));
            Assert.Empty(DatabaseServiceWrapper.GetDataTable("SubComponents").Select("PackageID = " + packageId));
            Assert.Empty(DatabaseServiceWrapper.GetDataTable("SubComponentsCustomData").Select("SubComponentID = " + subId));
        }

        [Fact]
        public void CleanoutComponent_RemovesItsSubComponents()
        {
            DataTable components = DatabaseServiceWrapper.GetDataTable("Components").Clone();
            NewRow(components, "UPMCode", "HDR-2X10", "Unit", 2);
            int componentId = DatabaseServiceWrapper.InsertUpdateComponentRow(ref components);
            DataTable subs = DatabaseServiceWrapper.GetDataTable("SubComponents").Clone();
            NewRow(subs, "ComponentID", componentId, "PackageID", 1, "Quantity", "2");
            DatabaseServiceWrapper.InsertUpdateSubComponentRow(ref subs);

            Assert.True(DatabaseServiceWrapper.CleanoutComponent(componentId));
            Assert.Null(DatabaseServiceWrapper.GetDataTable("Components").Rows.Find(componentId));
            Assert.Empty(DatabaseServiceWrapper.GetDataTable("SubComponents").Select("ComponentID = " + componentId));
        }

        [Fact]
        public void BusinessUnitLinksAndOptionStrings_AreReplacedAndNumbered()
        {
            Assert.True(DatabaseServiceWrapper.InsertUpdateBusinessUnits("Components", 3, new List<int> { 1, 2 }));
            Assert.True(DatabaseServiceWrapper.InsertUpdateBusinessUnits("Components", 3, new List<int> { 2 }));
            DataRow link = Assert.Single(DatabaseServiceWrapper.FillBusinessUnitDataSet().Tables["BusinessUnitLinks"].Select("TableID = 2 AND RecordID = 3"));
            Assert.Equal(2, link["BusinessUnitID"]);

            var first = DatabaseServiceWrapper.UpdateBOMUseOptionStringsData(new List<BomUseOptionStringDataComposite>
                { new BomUseOptionStringDataComposite { OptionString = "GARAGE", BusinessUnitId = 1 } });
            var again = DatabaseServiceWrapper.UpdateBOMUseOptionStringsData(new List<BomUseOptionStringDataComposite>
                { new BomUseOptionStringDataComposite { OptionString = "GARAGE", BusinessUnitId = 1 }, new BomUseOptionStringDataComposite { OptionString = "GARAGE", BusinessUnitId = 2 } });
            Assert.True(first[0].Id > 0);
            Assert.Equal(first[0].Id, again[0].Id);
            Assert.NotEqual(again[0].Id, again[1].Id);
        }

        [Fact]
        public void GetFilteredMaterialData_TakesMatchingPackagesWithTheirNestedOnes()
        {
            DataTable filter = new DataTable();
            filter.Columns.Add("AutodeskCode");
            filter.Columns.Add("objectTypeId", typeof(int));
            filter.Rows.Add("WALL-2X4", 1);

            DataSet ds = DatabaseServiceWrapper.GetFilteredMaterialData(filter);

            Assert.Equal(new[] { "SubPackages", "PackageInfo", "SubComponents", "Components" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal(new[] { 1, 2 }, ds.Tables[1].Rows.Cast<DataRow>().Select(r => (int)r["PackageID"]).OrderBy(i => i));
            Assert.Equal(new[] { 1, 2 }, ds.Tables[3].Rows.Cast<DataRow>().Select(r => (int)r["ComponentID"]).OrderBy(i => i));
        }

        [Fact]
        public void ServiceChecks_TellAGoodServiceFromAWrongAddress()
        {
            DatabaseServiceWrapper.ValidateServiceConnection(_service.Host.BaseAddress, out bool valid, out string access, out string version);
            Assert.True(valid);
            Assert.Equal("GOOD", access);
            Assert.Equal("3.0.0", version);
            DatabaseServiceWrapper.ValidateServiceConnection(_service.Host.BaseAddress + "missing", out valid, out access, out version);
            Assert.False(valid);

            string database = "", server = "", status = "";
            DatabaseServiceWrapper.ServiceDatabaseInfo(ref database, ref server, ref status);
            Assert.Equal(("Blackpoint", "GOOD"), (database, status));
            Assert.Equal(new System.Version(3, 0, 0), DatabaseServiceWrapper.ServiceVersion);
            Assert.True(DatabaseServiceWrapper.IsClientTablePresent("Components"));
            Assert.False(DatabaseServiceWrapper.IsClientTablePresent("Location"));
            Assert.Equal("False", DatabaseServiceWrapper.GetCompanySetting(_service.Host.BaseAddress, "CompanyHasUsers"));
        }

        [Fact]
        public void WithoutAnAddress_NothingIsSent()
        {
            Settings.WebServiceAddress = null;
            DatabaseServiceWrapper.Initalize();

            Assert.Null(DatabaseServiceWrapper.EntityFrameworkDataServiceAddress);
            Assert.Null(DatabaseServiceWrapper.ServiceVersion);
            Assert.Empty(DatabaseServiceWrapper.GetDataTable("Units").Columns);
            DataTable packages = new DataTable("PackageInfo");
            Assert.Equal(-1, DatabaseServiceWrapper.InsertUpdatePackageRow(ref packages));
        }
    }
}
