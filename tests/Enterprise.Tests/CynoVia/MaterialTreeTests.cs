using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Enterprise.Tests.DataAccess;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// The material tree (ucDevTree, BlackpointTreeList) opened from the main window: object
    /// classes, their packages and components, the editors of packages and components, the
    /// context menu's add, edit, delete and purge, drops, the filter and the print preview.
    /// </summary>
    [Collection("DataService")]
    public class MaterialTreeTests
    {
        private readonly DataServiceFixture _service;

        public MaterialTreeTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.Start(service);
        }

        private static TreeListNode Node(BlackpointTreeList tree, string code) => tree.FindNode(n => n.GetDisplayText("Code") == code);

        private static string[] Codes(TreeListNode node) => node.Nodes.Select(n => n.GetDisplayText("Code")).ToArray();

        /// <summary>Opens the tree with the Wall class and its package WALL-2X4 expanded.</summary>
        private static BlackpointTreeList OpenTree(Form window)
        {
            BlackpointTreeList tree = Material.Show<ucDevTree>(window, "Material Tree").treeList1;
            Ui.Run(() => Node(tree, "Wall").Expanded = true);
            Ui.Run(() => Node(tree, "WALL-2X4").Expanded = true);
            return tree;
        }

        [Fact]
        public void MaterialTree_ShowsClassesPackagesAndComponents_PackagesAreAddedEditedAndPurged()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    BlackpointTreeList tree = OpenTree(window);
                    Assert.Equal(new[] { "Wall", "Door", "Window" }, Ui.Run(() => tree.Nodes.Select(n => n.GetDisplayText("Code")).ToArray()));
                    Assert.Equal(new[] { "WALL-CORNER", "STUD-2X4-8" }, Ui.Run(() => Codes(Node(tree, "WALL-2X4"))));

                    Ui.Run(() => Ui.ChooseFromMenu(tree, "WALL-2X4", "Add Package"));
                    Ui.Run(() =>
                    {
                        var editor = Ui.OpenForm<frmPackageData>();
                        Ui.Find<TextBox>(editor, "tbxCode").Text = "WALL-HEADER";
                        Ui.Find<TextBox>(editor, "tbxDescription").Text = "Header";
                        Ui.Find<TextBox>(editor, "tbxQuantity").Text = "2";
                        Ui.Click(editor, "OK");
                    });
                    DataRow header = Material.Rows("PackageInfo").Single(r => r["AutodeskCode"].Equals("WALL-HEADER"));
                    Assert.Equal((int)BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS, header["PackageType"]);
                    DataRow link = Material.Rows("SubPackages").Single(r => r["MiniPackageID"].Equals(header["PackageID"]));
                    Assert.Equal(new object[] { 1, "2" }, new[] { link["PackageID"], link["Quantity"] });
                    DataRow unit = Material.Rows("BusinessUnitLinks").Single();
                    Assert.Equal(new[] { 3, link["SubPackageID"] }, new[] { unit["TableID"], unit["RecordID"] });
                    Assert.Equal(new[] { "WALL-CORNER", "WALL-HEADER", "STUD-2X4-8" }, Ui.Run(() => Codes(Node(tree, "WALL-2X4"))));

                    Ui.OnNextModal(f =>
                    {
                        Ui.Find<TextBox>(f, "tbxDescription").Text = "Corner posts";
                        Ui.Click(f, "OK");
                    });
                    Ui.Run(() => Ui.ChooseFromMenu(tree, "WALL-CORNER", "Edit Package"));
                    Assert.Equal("Corner posts", Material.Rows("PackageInfo").Single(r => r["PackageID"].Equals(2))["PackageDescription"]);
                    Assert.Equal("Corner posts", Ui.Run(() => Node(tree, "WALL-CORNER").GetDisplayText("Description")));

                    string asked = null;
                    Ui.OnNextModal(f => { asked = Ui.MessageText(f); Ui.Click(f, "Yes"); });
                    Ui.Run(() => Ui.ChooseFromMenu(tree, "WALL-HEADER", "Purge"));
                    Assert.Equal("Would you like to PURGE Package \"WALL-HEADER\"?", asked);
                    Assert.DoesNotContain(Material.Rows("PackageInfo"), r => r["AutodeskCode"].Equals("WALL-HEADER"));
                    Assert.DoesNotContain(Material.Rows("SubPackages"), r => r["MiniPackageID"].Equals(header["PackageID"]));
                    Assert.Null(Ui.Run(() => Node(tree, "WALL-HEADER")));
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        [Fact]
        public void MaterialTree_ComponentsAreAddedEditedDeletedAndDroppedFromTheComponentGrid()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    BlackpointTreeList tree = OpenTree(window);
                    Ui.Run(() => Ui.ChooseFromMenu(tree, "WALL-2X4", "Add Component"));
                    Ui.Run(() =>
                    {
                        var editor = Ui.OpenForm<frmComponentData>();
                        var component = Ui.All<ComboBox>(Ui.Find<LookUpEdit>(editor, "luComponent")).Single();
                        component.SelectedIndex = component.Items.IndexOf("NAIL-16D");
                        Ui.Find<TextBox>(editor, "tbxQuantity").Text = "30";
                        Ui.Click(editor, "OK");
                    });
                    DataRow nails = Material.Rows("SubComponents").Single(r => r["PackageID"].Equals(1) && r["ComponentID"].Equals(2));
                    Assert.Equal("30", nails["Quantity"]);
                    Assert.Equal(new[] { "WALL-CORNER", "STUD-2X4-8", "NAIL-16D" }, Ui.Run(() => Codes(Node(tree, "WALL-2X4"))));

                    Ui.OnNextModal(f =>
                    {
                        Ui.Find<TextBox>(f, "tbxQuantity").Text = "16";
                        Ui.Click(f, "OK");
                    });
                    Ui.Run(() => Ui.ChooseFromMenu(tree, "STUD-2X4-8", "Edit Component"));
                    Assert.Equal("16", Material.Rows("SubComponents").Single(r => r["SubComponentID"].Equals(1))["Quantity"]);

                    Ui.Run(() => Ui.ChooseFromMenu(tree, "NAIL-16D", "Delete"));
                    Assert.DoesNotContain(Material.Rows("SubComponents"), r => r["SubComponentID"].Equals(nails["SubComponentID"]));
                    Assert.Equal(new[] { "WALL-CORNER", "STUD-2X4-8" }, Ui.Run(() => Codes(Node(tree, "WALL-2X4"))));

                    var grid = Material.Show<ucComponentGrid>(window, "Components");
                    DataRow door = Ui.Run(() => Enumerable.Range(0, grid.GridView.RowCount).Select(grid.GridView.GetDataRow).Single(r => r["UPMCode"].Equals("DOOR-2868")));
                    Ui.Run(() => Ui.Drop(tree, door, "WALL-CORNER"));
                    Assert.Single(Material.Rows("SubComponents"), r => r["PackageID"].Equals(2) && r["ComponentID"].Equals(3));
                    Assert.Equal(new[] { "NAIL-16D", "DOOR-2868" }, Ui.Run(() => Codes(Node(tree, "WALL-CORNER"))));
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        /// <summary>Drops the tree refuses: nothing is written and the tree stays as it was.</summary>
        [Theory]
        [InlineData("STUD-2X4-8", "Wall")]          // a component straight under an object class
        [InlineData("WALL-2X4", "WALL-CORNER")]     // a root package onto a package nested in it
        [InlineData("WALL-2X4", "Door")]            // a root package into another object class
        public void MaterialTree_RefusesDropsThatBreakTheStructure(string dragged, string target)
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    BlackpointTreeList tree = OpenTree(window);
                    string before = string.Join("|", new[] { "PackageInfo", "SubPackages", "SubComponents" }.SelectMany(Material.Rows).Select(r => string.Join(",", r.ItemArray)));
                    TreeListNode node = Ui.Run(() => Node(tree, dragged));
                    TreeListNode parent = node.ParentNode;
                    Ui.Run(() => tree.FocusedNode = node);
                    Ui.Run(() => Ui.Drop(tree, node, target));
                    Assert.Equal(before, string.Join("|", new[] { "PackageInfo", "SubPackages", "SubComponents" }.SelectMany(Material.Rows).Select(r => string.Join(",", r.ItemArray))));
                    Assert.Same(parent, Ui.Run(() => node.ParentNode));
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        /// <summary>A package or component link's "Apply Filter to Material Tree" leaves its nodes shown, which the print preview lists.</summary>
        [Theory]
        [InlineData("Package Links", "SubPackageID", "Wall corner", new[] { "Wall", "WALL-2X4", "WALL-CORNER" })]
        [InlineData("Component Links", "SubComponentID", "2x4x8 stud", new[] { "Wall", "WALL-2X4", "STUD-2X4-8" })]
        public void MaterialTree_IsFilteredFromALinkAndPrinted(string caption, string idColumn, string rowText, string[] shown)
        {
            var window = Material.OpenWindow();
            try
            {
                BlackpointTreeList tree = OpenTree(window);
                var links = Material.Show<BaseMaterialGrid>(window, caption);
                string asked = null;
                Ui.OnNextModal(f => { asked = Ui.MessageText(f); Ui.Click(f, "Yes"); });
                Ui.Run(() =>
                {
                    Ui.ClickCell(links, 0, idColumn);
                    Ui.ChooseFromMenu(links, rowText, "Apply Filter to Material Tree");
                });
                Assert.StartsWith("Expand Material Tree before applying filter?", asked);

                string printed = null;
                Ui.OnNextModal(f => { printed = Ui.All<TextBox>(f).Single().Text; f.Close(); });
                Ui.Run(() => Ui.ChooseFromMenu(tree, shown.Last(), "Print Preview"));
                string[] lines = printed.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(l => l.Split('\t')[0].Trim()).ToArray();
                Assert.Equal(shown, lines);
            }
            finally
            {
                Material.Close(window);
            }
        }
    }
}
