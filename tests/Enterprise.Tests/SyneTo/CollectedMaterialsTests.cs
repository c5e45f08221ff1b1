using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Enterprise.Tests.DataAccess;
using SelraLin.EntityFramework;
using SyneTo.BOM;
using SyneTo.Tools;
using VelnoVex;
using Xunit;

namespace Enterprise.Tests.BomEngine
{
    /// <summary>Collected materials and the material tools over the stand-in's definitions.</summary>
    [Collection("DataService")]
    public class CollectedMaterialsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "syneto-" + Guid.NewGuid().ToString("N"));

        public CollectedMaterialsTests(DataServiceFixture service)
        {
            service.Connect();
            MasterData.Load(true, true);
            Directory.CreateDirectory(_folder);
        }

        public void Dispose() => Directory.Delete(_folder, true);

        private static CollectedItem Wall(CollectedItemDefinitions definition, string code, string length)
        {
            var item = new CollectedItem(definition);
            item.Properties.Add("Code", new CollectedProperty(definition.PropertyDictionary["Code"], code));
            item.Properties.Add("Length", new CollectedProperty(definition.PropertyDictionary["Length"], length));
            return item;
        }

        [Fact]
        public void CollectedItems_BecomeOneTablePerTypeWithoutDuplicatesAndRounded()
        {
            var collected = new CollectedMaterials();
            collected.LoadMaterialDefinitions();
            CollectedItemDefinitions wall = MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionary["ACA_WALL"];
            collected.CollectedItems.Add(Wall(wall, "WALL-2X4", "160.123456"));
            collected.CollectedItems.Add(Wall(wall, "WALL-2X4", "160.123456"));
            collected.CollectedItems.Add(Wall(wall, "WALL-2X4", "96"));

            collected.ConvertCollectedItemsToTables(collected.ItemDefinitions, MasterData.MasterOptionsDataSet.Tables["SolveOptions"].Copy());

            DataTable walls = collected.CollectedDataSet.Tables["Wall"];
            Assert.Equal(new[] { 160.1235m, 96m }, walls.Rows.Cast<DataRow>().Select(r => (decimal)r["Length"]));
            Assert.NotNull(collected.CollectedDataSet.Tables["ProjectParameters"]);
        }

        [Fact]
        public void ExportedCollectedXml_ImportsBackAndAppends()
        {
            DataSet walls = RolloutTests.Walls(160m, "", 96m, "GARAGE");
            string error = "";
            Assert.True(MaterialTools.ExportCollectedToXML(walls, false, "walls.xml", _folder, ref error), error);

            var target = new CollectedMaterials();
            Assert.Equal(2, target.ImportFileToDataSet(Path.Combine(_folder, "walls.xml"), ref target.CollectedDataSet, false));
            Assert.Equal(2, target.ImportFileToDataSet(Path.Combine(_folder, "walls.xml"), ref target.CollectedDataSet, false));
            Assert.Equal(96m, target.CollectedDataSet.Tables["Wall"].Rows[1]["Length"]);
        }

        [Fact]
        public void ExcelImport_ReadsTheSheetOfTheExcelDefinitionIntoItsTable()
        {
            string workbook = Path.Combine(_folder, "walls.xlsx");
            WriteWorkbook(workbook, "XL_WALL", new[] { "Wall Code", "Wall Length" }, new[] { "WALL-2X4", "120" }, new[] { "WALL-2X6", "48.5" });
            var collected = new CollectedMaterials();
            DataSet ds = collected.CollectedDataSet;
            int imported;

            Assert.True(collected.ImportExcelFileToDataSet(ref ds, workbook, true, true, out imported));

            Assert.Equal(2, imported);
            Assert.Equal(new object[] { "WALL-2X4", 120m, "WALL-2X6", 48.5m }, ds.Tables["Wall"].Rows.Cast<DataRow>().SelectMany(r => new[] { r["Code"], r["Length"] }));
        }

        [Fact]
        public void InUseChecks_FindWhereMaterialIsReferenced()
        {
            Assert.True(MaterialTools.IsComponentBeingUsed(1));
            Assert.False(MaterialTools.IsComponentBeingUsed(99));
            Assert.True(MaterialTools.IsPackageBeingUsed(2));
            Assert.True(MaterialTools.IsCalcRuleBeingUsed(1));
            Assert.False(MaterialTools.IsBOMUseUsed(1));
        }

        /// <summary>The plainest xlsx: one sheet of inline strings, numbers where they parse.</summary>
        internal static void WriteWorkbook(string file, string sheet, params string[][] rows)
        {
            Func<string, int, string> cell = (value, column) => decimal.TryParse(value, out _)
                ? string.Format("<c r=\"{0}\"><v>{1}</v></c>", (char)('A' + column), value)
                : string.Format("<c r=\"{0}\" t=\"inlineStr\"><is><t>{1}</t></is></c>", (char)('A' + column), value);
            string data = string.Concat(rows.Select((r, i) => "<row r=\"" + (i + 1) + "\">" + string.Concat(r.Select(cell)) + "</row>"));
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                Action<string, string> part = (name, xml) =>
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open())) writer.Write(xml);
                };
                const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
                part("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                part("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                part("xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"" + sheet + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                part("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                part("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>");
            }
        }
    }
}
