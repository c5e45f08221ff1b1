using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using DevExpress.XtraTreeList;
using Enterprise.Tests.DataAccess;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// The master table grids opened from the main window's System Data menu: rows added,
    /// edited, printed and deleted through BaseMaterialGrid and saved through MasterData, and the
    /// rules some grids add (in-use checks before a delete, the default unit, business units).
    /// </summary>
    [Collection("DataService")]
    public class MasterGridTests
    {
        private readonly DataServiceFixture _service;

        public MasterGridTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.Start(service);
        }

        /// <summary>Clicks another row, so the edited row is posted.</summary>
        private static void LeaveRow(BaseMaterialGrid grid)
        {
            grid.GridView.FocusedRowHandle = grid.GridView.FocusedRowHandle == 0 ? 1 : 0;
        }

        private static int RowOf(BaseMaterialGrid grid, string column, string text)
        {
            return Enumerable.Range(0, grid.GridView.RowCount).Single(i => grid.GridView.GetRowCellDisplayText(i, column) == text);
        }

        /// <summary>
        /// The shared BaseMaterialGrid path, on each grid that adds no rule of its own: Add Row, a
        /// value typed into the new row and the row left is saved; the print preview shows it;
        /// Delete Selected Rows, confirmed, deletes it.
        /// </summary>
        [Theory]
        [InlineData("Locations", typeof(ucLocationGrid), "Location", "Location", "Garage")]
        [InlineData("BOM Uses", typeof(ucBomUseGrid), "BOMUse", "BOMUse", "Optional")]
        [InlineData("BOM Phases", typeof(ucBomPhaseGrid), "BOMPhase", "BOMPhase", "Finish")]
        [InlineData("Calc Rules", typeof(ucCalcRulesGrid), "CalcRules", "Formula", "Length/24+1")]
        [InlineData("Option Conditions", typeof(ucOptionRulesGrid), "OptionStringConditions", "OptionString", "DECK")]
        public void MasterGrid_RowsAreAddedSavedPrintedAndDeleted(string caption, Type type, string table, string column, string value)
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    var grid = Material.Show<BaseMaterialGrid>(window, caption);
                    Assert.IsType(type, grid);
                    Ui.Run(() => Ui.Click(grid, "Add Row"));
                    Ui.Run(() => Ui.TypeIntoCell(grid, grid.GridView.FocusedRowHandle, column, value));
                    Ui.Run(() => LeaveRow(grid));
                    Assert.Single(Material.Rows(table), r => r[column].Equals(value));

                    string printed = null;
                    Ui.OnNextModal(f => { printed = Ui.All<TextBox>(f).Single().Text; f.Close(); });
                    Ui.Run(() => Ui.ChooseFromMenu(grid, value, "Print Preview"));
                    Assert.Contains(value, printed);

                    string asked = null;
                    Ui.OnNextModal(f => { asked = Ui.MessageText(f); Ui.Click(f, "Yes"); });
                    Ui.Run(() =>
                    {
                        Ui.ClickCell(grid, RowOf(grid, column, value), column);
                        Ui.Click(grid, "Delete Selected Rows");
                    });
                    Assert.Equal("Delete 1 rows?", asked);
                    Assert.DoesNotContain(Material.Rows(table), r => r[column].Equals(value));
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        /// <summary>A component or package still used in a package is kept when its row is deleted from the context menu.</summary>
        [Theory]
        [InlineData("Components", "Components", "UPMCode", "STUD-2X4-8", "Can not delete Component because it is in used in a package. Component ID= 1")]
        [InlineData("Packages", "PackageInfo", "AutodeskCode", "WALL-CORNER", "Can not delete package because it is in used in a subpackage. Package ID= 2")]
        public void ComponentAndPackageGrids_KeepRowsInUse(string caption, string table, string column, string code, string refusal)
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    var grid = Material.Show<BaseMaterialGrid>(window, caption);
                    string told = null;
                    Ui.OnNextModal(f => Ui.Click(f, "Yes"));
                    Ui.OnNextModal(f => { told = Ui.MessageText(f); Ui.Click(f, "OK"); });
                    Ui.Run(() =>
                    {
                        Ui.ClickCell(grid, RowOf(grid, column, code), column);
                        Ui.ChooseFromMenu(grid, code, "Delete Selected Rows");
                    });
                    Assert.Equal(refusal, told);
                    Assert.Single(Material.Rows(table), r => r[column].Equals(code));
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        /// <summary>A category that a component uses is kept: the service refuses the delete and the grid reloads it.</summary>
        [Fact]
        public void CategoryGrid_KeepsACategoryComponentsUse()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    var grid = Material.Show<ucCategoryGrid>(window, "Categories");
                    Ui.OnNextModal(f => Ui.Click(f, "Yes"));
                    Ui.Run(() =>
                    {
                        Ui.ClickCell(grid, RowOf(grid, "Category", "Hardware"), "Category");
                        Ui.ChooseFromMenu(grid, "Hardware", "Delete Selected Rows");
                    });
                    Assert.Single(Material.Rows("Category"), r => r["Category"].Equals("Hardware"));
                    Ui.Run(() => RowOf(grid, "Category", "Hardware"));
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        [Fact]
        public void ComponentGrid_NewComponentWithoutUnitIsSavedAsEach()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    var grid = Material.Show<ucComponentGrid>(window, "Components");
                    Ui.Run(() => Ui.ChooseFromMenu(grid, "STUD-2X4-8", "Add Row"));
                    Ui.Run(() => Ui.TypeIntoCell(grid, -1, "UPMCode", "HDR-2X10"));
                    Ui.Run(() => LeaveRow(grid));
                    Assert.Equal(1, Material.Rows("Components").Single(r => r["UPMCode"].Equals("HDR-2X10"))["Unit"]);
                    Assert.Equal("ea", Ui.Run(() => grid.GridView.GetRowCellDisplayText(RowOf(grid, "UPMCode", "HDR-2X10"), "Unit")));
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        [Fact]
        public void ActivityAndCategoryGrids_ACategoryOffersOnlyItsOwnActivitiesAsItsDefault()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    var activities = Material.Show<CynoVia.BOM.ucActivityGrid>(window, "Activities");
                    Ui.Run(() => Ui.Click(activities, "Add Row"));
                    int added = Ui.Run(() => activities.GridView.FocusedRowHandle);
                    Ui.Run(() => Ui.TypeIntoCell(activities, added, "Activity", "Fasten"));
                    Ui.Run(() => Ui.TypeIntoCell(activities, added, "Description", "Fastening"));
                    Ui.Run(() => Ui.TypeIntoCell(activities, added, "CategoryID", "2"));
                    Ui.Run(() => LeaveRow(activities));
                    Assert.Equal(2, Material.Rows("Activity").Single(r => r["Activity"].Equals("Fasten"))["CategoryID"]);
                    Assert.Equal("Hardware", Ui.Run(() => activities.GridView.GetRowCellDisplayText(RowOf(activities, "Activity", "Fasten"), "Synced_Category_CategoryID")));

                    var categories = Material.Show<ucCategoryGrid>(window, "Categories");
                    object[] Offered(string category) => Ui.Run(() => ((DataGridViewComboBoxCell)Ui.All<DataGridView>(categories).First()
                        .Rows[RowOf(categories, "Category", category)].Cells["DefaultActivityID"]).Items.Cast<object>().Skip(1).ToArray());
                    Assert.Equal(new object[] { "Framing" }, Offered("Framing"));
                    Assert.Equal(new object[] { "Fastening" }, Offered("Hardware"));
                    Ui.Run(() => Ui.TypeIntoCell(categories, RowOf(categories, "Category", "Hardware"), "DefaultActivityID", "Fastening"));
                    Ui.Run(() => LeaveRow(categories));
                    Assert.Equal(2, Material.Rows("Category").Single(r => r["Category"].Equals("Hardware"))["DefaultActivityID"]);
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }

        [Fact]
        public void ActivityUseGrid_BusinessUnitsCheckedForARowAreSavedAsItsLinks()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    var grid = Material.Show<ucActivityUseGrid>(window, "Activity Uses");
                    Ui.OnNextModal(f =>
                    {
                        Ui.All<TreeList>(f).Single().FindNodeByFieldValue("Name", "North Division").Checked = true;
                        Ui.Click(f, "OK");
                    });
                    Ui.Run(() =>
                    {
                        Ui.ClickCell(grid, 0, "BusinessUnitAssigned");
                        Application.DoEvents();
                    });
                    Assert.Equal("North Division", Ui.Run(() => grid.GridView.GetRowCellDisplayText(0, "BusinessUnitText")));
                    DataRow link = Material.Rows("BusinessUnitLinks").Single();
                    Assert.Equal(new object[] { 5, 1, 2 }, new[] { link["TableID"], link["RecordID"], link["BusinessUnitID"] });
                }
                finally
                {
                    Material.Close(window);
                    BehindLicence.Start(_service);
                }
            }
        }
    }
}
