using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Enterprise.Tests.BomEngine;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral;
using SelraLin.EntityFramework;
using VelnoVex;
using VelnoVex.EntityFramework;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// The validation panel (ucValidate) on a stand-in of the test's own: collected codes no
    /// package has, the ignore list, an empty package and a component no package uses.
    /// </summary>
    [Collection("DataService")]
    public class ValidationTests : IDisposable
    {
        private readonly DataServiceFixture _service;
        private readonly DataServiceFixture _own;
        private readonly frmMaterialManager _window;
        private readonly ucValidate _validate;

        public ValidationTests(DataServiceFixture service)
        {
            _service = service;
            _own = BehindLicence.StartOwnService();
            var packages = new PackageInfoBC();
            packages.Create(new PackageInfo { PackageID = 4, PackageDescription = "Empty", ParentObjectClassID = 1, AutodeskCode = "EMPTY-1", PackageType = 3 });
            packages.SaveChanges();
            var components = new ComponentsBC();
            components.Create(new Components { ComponentID = 4, UPMCode = "ORPHAN-1", Description = "Unused", Unit = 4, CategoryID = 2 });
            components.SaveChanges();
            MasterData.Load(true, true);
            BehindLicence.ClearPanelArrangement();

            _window = BehindLicence.OpenMainWindow();
            // Walls the CAD host collected: a code with a package, and two without one.
            _window.RollBOM.CollectedObjects.CollectedDataSet = RolloutTests.Walls(160m, "", 96m, "GARAGE", 40m, "");
            _window.RollBOM.CollectedObjects.CollectedDataSet.Tables["Wall"].Rows[1]["Code"] = "WALL-9";
            _window.RollBOM.CollectedObjects.CollectedDataSet.Tables["Wall"].Rows[2]["Code"] = "wall-8";
            Ui.Run(() => Ui.Click(_window, "Material Tree"));
            Ui.Run(() => Ui.Click(_window, "Validation"));
            _validate = Ui.Run(() => Ui.All<ucValidate>(_window).Single());
            // The user pulls the panel taller, so the lists show their rows.
            Ui.Run(() => _validate.Parent.Height = 600);
        }

        public void Dispose()
        {
            Ui.Run(_window.Close);
            _own.Dispose();
            BehindLicence.Start(_service);
        }

        private TreeListNode MissingWalls()
        {
            Ui.Run(() => Ui.Click(_validate, "Missing"));
            TreeList missing = Ui.Run(() => Ui.Find<TreeList>(_validate, "treeList1"));
            TreeListNode walls = Ui.Run(() => missing.Nodes.Single(n => n.GetValue(0).ToString() == "Wall (AutoCAD)"));
            Ui.Run(() => walls.Expanded = true);
            return walls;
        }

        private static string[] Codes(TreeListNode heading) => Ui.Run(() => heading.Nodes.Select(n => n.GetValue(0).ToString()).ToArray());

        private string[] Column(string grid, string field) => Ui.Run(() =>
        {
            var view = (GridView)Ui.Find<GridControl>(_validate, grid).MainView;
            return Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellDisplayText(r, field)).ToArray();
        });

        [Fact]
        public void Validation_CreatesPackagesForMissingCodesOrIgnoresThem()
        {
            Assert.Equal(new[] { "WALL-8", "WALL-9" }, Codes(MissingWalls()));

            Ui.Run(() => Ui.CheckRow(Ui.Find<TreeList>(_validate, "treeList1"), "WALL-9"));
            Ui.Run(() => Ui.Click(_validate, "Create Packages and Components"));
            Assert.Equal(new[] { "WALL-8" }, Codes(MissingWalls()));
            PackageInfo package = new PackageInfoBC().ReadAll().Single(p => p.AutodeskCode == "WALL-9");
            Assert.Equal(new int?[] { 1, 3 }, new int?[] { package.ParentObjectClassID, package.PackageType });
            Components component = new ComponentsBC().ReadAll().Single(c => c.UPMCode == "WALL-9");
            Assert.Single(new SubComponentsBC().ReadAll(), s => s.PackageID == package.PackageID && s.ComponentID == component.ComponentID);
            // The new package is shown under its object class in the material tree.
            TreeList tree = Ui.Run(() => Ui.All<ucDevTree>(_window).Single().treeList1);
            Assert.Contains("WALL-9", Ui.Run(() => tree.Nodes.Single(n => n.GetValue("Code").ToString() == "Wall").Nodes.Select(n => n.GetValue("Code").ToString()).ToArray()));

            Ui.Run(() => Ui.CheckRow(Ui.Find<TreeList>(_validate, "treeList1"), "WALL-8"));
            Ui.Run(() => Ui.Click(_validate, "Ignore Selected Objects"));
            Assert.Empty(Codes(MissingWalls()));
            Assert.Single(new IgnoreMissingMaterialsBC().ReadAll(), i => i.AutodeskCode == "WALL-8" && i.ObjectClassID == 1);

            Ui.Run(() => Ui.Click(_validate, "Ignored"));
            GridControl ignored = Ui.Run(() => Ui.Find<GridControl>(_validate, "gcIgnore"));
            Assert.Equal(new[] { "WALL-8" }, Column("gcIgnore", "AutodeskCode"));
            string asked = null;
            Ui.OnNextModal(f => { asked = Ui.MessageText(f); Ui.Click(f, "Yes"); });
            Ui.Run(() => Ui.ContextMenu(ignored, 0, "Delete Selected Rows"));
            Assert.Equal("Delete 1 rows?", asked);
            Assert.Empty(new IgnoreMissingMaterialsBC().ReadAll());
            Assert.Equal(new[] { "WALL-8" }, Codes(MissingWalls()));
        }

        [Fact]
        public void Validation_DeletesEmptyPackagesAndUnlinkedComponents()
        {
            Ui.Run(() => Ui.Click(_validate, "Empty Packages"));
            Assert.Equal(new[] { "EMPTY-1" }, Column("gcEmptyPackages", "AutodeskCode"));
            Ui.Run(() => Ui.ClickRow(Ui.Find<GridControl>(_validate, "gcEmptyPackages"), 0));
            Ui.Run(() => Ui.Click(_validate, "Delete Empty Packages"));
            Assert.DoesNotContain(new PackageInfoBC().ReadAll(), p => p.AutodeskCode == "EMPTY-1");
            Assert.Empty(Column("gcEmptyPackages", "AutodeskCode"));

            Ui.Run(() => Ui.Click(_validate, "Unlinked Components"));
            Assert.Equal(new[] { "ORPHAN-1" }, Column("gcUnattachedComponents", "UPMCode"));
            Assert.Equal(new[] { "Hardware / Fasteners and connectors" }, Column("gcUnattachedComponents", "ConcatCategory"));
            Ui.Run(() => Ui.ClickRow(Ui.Find<GridControl>(_validate, "gcUnattachedComponents"), 0));
            Ui.Run(() => Ui.Click(_validate, "Delete Selected Unlinked Components"));
            Assert.DoesNotContain(new ComponentsBC().ReadAll(), c => c.UPMCode == "ORPHAN-1");
            Assert.Empty(Column("gcUnattachedComponents", "UPMCode"));
        }

        /// <summary>
        /// Another user removed the empty package; after Refresh Data the list shown before still
        /// names it, and deleting it passes over the package the data no longer has.
        /// </summary>
        [Fact]
        public void Validation_DeletingAnEmptyPackageRemovedMeanwhileLeavesTheRest()
        {
            Ui.Run(() => Ui.Click(_validate, "Empty Packages"));
            var packages = new PackageInfoBC();
            packages.Delete(packages.ReadAll().Single(p => p.AutodeskCode == "EMPTY-1"));
            packages.SaveChanges();
            Ui.OnNextModal(f => Ui.Click(f, "Yes"));
            Ui.Run(() => Ui.Click(_window, "Refresh Data"));

            Ui.Run(() => Ui.ClickRow(Ui.Find<GridControl>(_validate, "gcEmptyPackages"), 0));
            Ui.Run(() => Ui.Click(_validate, "Delete Empty Packages"));

            Assert.Empty(Column("gcEmptyPackages", "AutodeskCode"));
            Assert.Equal(new[] { "WALL-2X4", "WALL-CORNER", "DOOR-INT" }, new PackageInfoBC().ReadAll().Select(p => p.AutodeskCode));
        }
    }
}
