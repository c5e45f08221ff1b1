using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using Enterprise.Tests.BomEngine;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// The collected objects (ucCollected) of an order file: imported, shown per object type,
    /// exported, found in the material tree and reported on.
    /// </summary>
    [Collection("DataService")]
    public class CollectedTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "collected-" + Guid.NewGuid().ToString("N"));
        private readonly frmMaterialManager _window;
        private readonly ucCollected _collected;

        public CollectedTests(DataServiceFixture service)
        {
            BehindLicence.Start(service);
            BehindLicence.ClearPanelArrangement();
            Directory.CreateDirectory(_folder);
            // An order file of the CAD host: two walls, the second of a code no package has.
            DataSet order = RolloutTests.Walls(160m, "", 96m, "GARAGE");
            order.Tables["Wall"].Rows[1]["Code"] = "WALL-9";
            DataTable parameters = order.Tables.Add("ProjectParameters");
            parameters.Columns.Add("Key");
            parameters.Columns.Add("Value");
            parameters.Rows.Add("Lot", "12");
            order.WriteXml(Path.Combine(_folder, "walls.xml"), XmlWriteMode.WriteSchema);
            File.Copy(Path.Combine(_folder, "walls.xml"), Path.Combine(_folder, "walls.mxf"));
            CollectedMaterialsTests.WriteWorkbook(Path.Combine(_folder, "walls.xlsx"), "XL_WALL", new[] { "Wall Code", "Wall Length" }, new[] { "WALL-2X6", "48" }, new[] { "WALL-2X4", "120" });

            _window = BehindLicence.OpenMainWindow();
            Ui.Run(() => Ui.Click(_window, "Collected"));
            _collected = Ui.Run(() => Ui.All<ucCollected>(_window).Single());
        }

        public void Dispose()
        {
            Ui.Run(_window.Close);
            Directory.Delete(_folder, true);
        }

        private string Import(string entry, string file) => Ui.MessageAfter(_collected, "Import", entry, Path.Combine(_folder, file));

        private string Report(string entry, string file) => Ui.MessageAfter(_collected, "Reports", entry, Path.Combine(_folder, file));

        private GridView Grid => Ui.Run(() => (GridView)Ui.Find<GridControl>(_collected, "gcCollected").MainView);

        [Fact]
        public void Collected_ImportedOrderFileIsShownPerObjectTypeAndExportedToXml()
        {
            Assert.Equal("Successful Data Import.  3 records imported.", Import("Import Native XML - Append", "walls.xml"));
            Ui.Run(() => Ui.Choose(_collected, "Wall"));

            GridView view = Grid;
            Assert.Equal(new[] { "Code", "Length", "OptionString" }, Ui.Run(() => view.Columns.Where(c => c.Visible).Select(c => c.FieldName).ToArray()));
            Assert.Equal(new[] { "WALL-2X4", "WALL-9" }, Ui.Run(() => Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellDisplayText(r, "Code")).ToArray()));

            Assert.Equal("Data exported. 3 Records", Report("Export to XML", "export.xml"));
            var exported = new DataSet();
            exported.ReadXml(Path.Combine(_folder, "export.xml"));
            Assert.Equal(new object[] { "WALL-2X4", "WALL-9" }, exported.Tables["Wall"].Rows.Cast<DataRow>().Select(r => r["Code"]));
            Assert.Equal("12", exported.Tables["ProjectParameters"].Rows[0]["Value"]);

            Assert.Equal("Data exported. 3 Records", Report("Export for Comparison XML", "compare.xml"));
            var compared = new DataSet();
            compared.ReadXml(Path.Combine(_folder, "compare.xml"));
            Assert.Equal(new object[] { "160", "96" }, compared.Tables["Wall"].Rows.Cast<DataRow>().Select(r => r["Length"]));
        }

        /// <summary>
        /// Each import entry after an order file of two walls: XML appends or replaces; an .mxf
        /// (or .csv) file is not read (the code reads XML only) and adds nothing; the Excel sheet
        /// of the Excel definition is appended.
        /// </summary>
        [Theory]
        [InlineData("Import Native XML - Append", "walls.xml", "3 records", 4, 2)]
        [InlineData("Import Native XML - New", "walls.xml", "3 records", 2, 1)]
        [InlineData("Import Native XML - Append", "walls.mxf", "0 records", 2, 1)]
        [InlineData("Import Custom Excel Data - Append", "walls.xlsx", "2 records", 4, 1)]
        public void Collected_ImportsAppendOrReplace(string entry, string file, string imported, int walls, int parameters)
        {
            Import("Import Native XML - Append", "walls.xml");

            Assert.Equal("Successful Data Import.  " + imported + " imported.", Import(entry, file));

            DataSet collected = _collected.RollBOM.CollectedObjects.CollectedDataSet;
            Assert.Equal(walls, collected.Tables["Wall"].Rows.Count);
            Assert.Equal(parameters, collected.Tables["ProjectParameters"].Rows.Count);
        }

        [Fact]
        public void Collected_GoesToTheMaterialOrItsMissingEntryAndReportsItsCalcs()
        {
            Import("Import Native XML - Append", "walls.xml");
            Ui.Run(() => Ui.Choose(_collected, "Wall"));
            GridControl grid = Ui.Run(() => Ui.Find<GridControl>(_collected, "gcCollected"));

            Ui.Run(() => Ui.ContextMenu(grid, 0, "Go to in Material Tree"));
            TreeList tree = Ui.Run(() => Ui.All<ucDevTree>(_window).Single().treeList1);
            Assert.Equal("WALL-2X4", Ui.Run(() => tree.Selection.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single().GetValue("Code")));

            Ui.Run(() => Ui.ContextMenu(grid, 1, "Go to in Material Tree"));
            Assert.Equal(DockVisibility.Visible, Ui.Run(() => Ui.All<DockPanel>(_window).Single(p => p.Name == "Validate").Visibility));
            TreeList missing = Ui.Run(() => Ui.Find<TreeList>(Ui.All<ucValidate>(_window).Single(), "treeList1"));
            Assert.Equal("WALL-9", Ui.Run(() => missing.Nodes.Single(n => n.GetValue(0).ToString() == "Wall (AutoCAD)").Nodes.Single().GetValue(0)));

            // The calc report looks its packages up in the material tree a rollout builds.
            Ui.Run(() => Ui.Click(_window, "RollOut"));
            Ui.Run(() => Ui.Click(Ui.All<ucRollout>(_window).Single(), "RollOut"));
            string shown = null;
            Ui.OnNextFileName(Path.Combine(_folder, "calc.htm"));
            Ui.OnNextModal(f => { shown = f.Text; f.Close(); });
            Ui.Run(() => Ui.ContextMenu(grid, 0, "Material Calc Report: Wall: WALL-2X4"));
            Assert.Equal("Material Calc Report", shown);
            string report = File.ReadAllText(Path.Combine(_folder, "calc.htm"));
            Assert.Contains("Component: STUD-2X4-8 - 2x4x8 stud", report);
            Assert.Contains("(160/16+1)* (1) = 11.00", report);
            Assert.True(File.Exists(Path.Combine(_folder, "Component.bmp")));
        }
    }
}
