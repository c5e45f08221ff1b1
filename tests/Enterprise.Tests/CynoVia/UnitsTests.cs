using System.Linq;
using CynoVia.BOM.Forms;
using DevExpress.Data;
using Enterprise.Tests.DataAccess;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>The units grid (ucUnits) opened from the main window: units added, edited and deleted unless components use them.</summary>
    [Collection("DataService")]
    public class UnitsTests
    {
        private readonly DataServiceFixture _service;

        public UnitsTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.Start(service);
        }

        [Fact]
        public void Units_AreAddedAndEdited_TheUnitSelectedInTheSortedGridIsDeletedUnlessComponentsUseIt()
        {
            using (BehindLicence.StartOwnService())
            {
                var window = Material.OpenWindow();
                try
                {
                    var grid = Material.Show<ucUnits>(window, "Units");
                    Ui.Run(() => Ui.ChooseFromMenu(grid, "EA", "Add Unit"));
                    Assert.Equal(5, Material.Rows("Units").Count);
                    Ui.Run(() => Ui.TypeIntoCell(grid, -1, "Name", "BF"));
                    Ui.Run(() => grid.GridView.FocusedRowHandle = 0);
                    Assert.Single(Material.Rows("Units"), r => r["Name"].Equals("BF"));

                    Ui.Run(() => grid.GridView.Columns["Name"].SortOrder = ColumnSortOrder.Descending);
                    string asked = null;
                    Ui.OnNextModal(f => { asked = Ui.MessageText(f); Ui.Click(f, "Yes"); });
                    Ui.Run(() => Ui.ChooseFromMenu(grid, "SF", "Delete Selected Unit"));
                    Assert.Equal("Delete 1 rows?", asked);
                    Assert.Equal(new[] { "BF", "EA", "LF", "PC" }, Material.Rows("Units").Select(r => (string)r["Name"]).OrderBy(n => n).ToArray());

                    // PC is the unit of every seed component: the service refuses the delete.
                    string told = null;
                    Ui.OnNextModal(f => Ui.Click(f, "Yes"));
                    Ui.OnNextModal(f => { told = Ui.MessageText(f); Ui.Click(f, "OK"); });
                    Ui.Run(() => Ui.ChooseFromMenu(grid, "PC", "Delete Selected Unit"));
                    Assert.StartsWith("This unit is in use and cannot be deleted.", told);
                    Assert.Single(Material.Rows("Units"), r => r["Name"].Equals("PC"));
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
