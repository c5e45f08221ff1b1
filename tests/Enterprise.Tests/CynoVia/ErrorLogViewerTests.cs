using System.Linq;
using System.Windows.Forms;
using CynoVia.ErrorControls.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral.ErrorControls;
using VelnoVex.EntityFramework;
using VelnoVex.ErrorControls;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>The error log viewer (frmErrorLog).</summary>
    [Collection("DataService")]
    public class ErrorLogViewerTests
    {
        public ErrorLogViewerTests(DataServiceFixture service)
        {
            BehindLicence.Start(service);
        }

        [Fact]
        public void ErrorLog_FromTheMainWindow_ShowsTheEntriesOfTheModelPrintsThemAndClearsThem()
        {
            var model = BehindLicence.LoadErrorLog("Error log viewer");
            Assert.True(SBErrorLog.CreateEntry(eErrorType.Error, "ROLLOUT", "Run", "no package for WALL-9", false));
            Assert.True(SBErrorLog.CreateEntry(eErrorType.Warning, "SETTINGS", "Load", "defaults used", false));
            var window = BehindLicence.OpenMainWindow();
            try
            {
                Ui.Run(() => Ui.Click(window, "Error Log"));
                frmErrorLog log = Ui.Run(() => Ui.OpenForm<frmErrorLog>());
                GridView view = Ui.Run(() => (GridView)Ui.Find<GridControl>(log, "gcErrorLog").MainView);
                Ui.WaitUntil(() => view.DataSource != null);
                Assert.Equal("Error Log: Error log viewer", Ui.Run(() => log.Text));
                Assert.Equal(new[] { "defaults used", "no package for WALL-9" }, Ui.Run(() => Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellDisplayText(r, "Description")).OrderBy(d => d).ToArray()));

                string printed = null;
                Ui.OnNextModal(f => { printed = Ui.All<TextBox>(f).Single().Text; f.Close(); });
                Ui.Run(() => Ui.Click(log, "Print"));
                Assert.Contains("no package for WALL-9", printed);

                Ui.Run(() => Ui.Click(log, "Clear"));
                Ui.WaitUntil(() => view.RowCount == 0);
                Assert.Empty(new ErrorLogBC().ReadErrorLogViewModel(model));
                Ui.Run(() => Ui.Click(log, "OK"));
                Assert.True(log.IsDisposed);
            }
            finally
            {
                Ui.Run(window.Close);
            }
        }
    }
}
