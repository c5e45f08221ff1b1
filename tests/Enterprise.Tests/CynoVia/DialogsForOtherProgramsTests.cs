using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using CynoVia.FilterExpressionBuilder;
using CynoVia.Forms;
using CynoVia.Melvofen.Utilities;
using CynoVia.Options.Forms;
using CynoVia.Toolbox.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Enterprise.Tests.BomEngine;
using Enterprise.Tests.DataAccess;
using LANROTROBlackpointGeneral.ErrorControls;
using SyneTo.BOM;
using VelnoVex;
using Xunit;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// The dialogs and controls CynoVia makes for the CAD host and other programs, each opened on
    /// a form of the test's own as such a host does: the option-string editor of a BaseGrid, the
    /// option-set control, the filter expression builder, the report form, the progress dialog,
    /// the tray icon and the Win32 window hooks.
    /// </summary>
    [Collection("DataService")]
    public class DialogsForOtherProgramsTests : IDisposable
    {
        private readonly DataServiceFixture _service;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dialogs-" + Guid.NewGuid().ToString("N"));
        private Form _host;

        public DialogsForOtherProgramsTests(DataServiceFixture service)
        {
            _service = service;
            BehindLicence.MakeProjectFolder(_folder);
            BehindLicence.Start(service);
            BehindLicence.ClearPanelArrangement();
        }

        public void Dispose()
        {
            if (_host != null) Ui.Run(_host.Close);
            MasterData.ProjectRootDirectory = null;
            BehindLicence.Start(_service);
            Directory.Delete(_folder, true);
        }

        /// <summary>Shows the control on a form of the host's.</summary>
        private T Host<T>(T control) where T : Control
        {
            Ui.Run(() =>
            {
                _host = new Form { Width = 800, Height = 500 };
                control.Dock = DockStyle.Fill;
                _host.Controls.Add(control);
                _host.Show();
            });
            return control;
        }

        /// <summary>
        /// A BaseGrid bound to rows with an option string: clicking the option-string cell opens
        /// the editor on it; the string typed there is checked against the model's options and
        /// OK writes it back.
        /// </summary>
        [Theory]
        [InlineData("GARAGE AND NOT DECK", true)]
        [InlineData("GARAGE AND", false)]
        [InlineData("POOL", false)]
        public void OptionStringEditor_FromAGridCellTakesOnlyValidStrings(string typed, bool valid)
        {
            var walls = new DataTable("Walls");
            walls.Columns.Add("Code");
            walls.Columns.Add("OptionString");
            walls.Rows.Add("WALL-2X4", "GARAGE");
            BaseGrid grid = Host(new BaseGrid());
            Ui.Run(() => grid.BindGridViewToDataTable(walls));

            string opened = null;
            bool canConfirm = false;
            // The editor loads its options in the background, under a progress window.
            Ui.OnNextModal(Ui.WhenReady(f => !Application.OpenForms.OfType<frmProgress>().Any(), f =>
            {
                TextBoxBase text = Ui.Find<TextBoxBase>(f, "tbxOptString");
                opened = text.Text;
                text.Text = typed;
                canConfirm = Ui.Find<Button>(f, "btnOK").Enabled;
                Ui.Click(f, canConfirm ? "OK" : "Cancel");
            }));
            Ui.Run(() =>
            {
                DataGridView view = Ui.All<DataGridView>(grid).First();
                view.CurrentCell = view.Rows[0].Cells["OptionString"];
            });

            Assert.Equal("GARAGE", opened);
            Assert.Equal(valid, canConfirm);
            Assert.Equal(valid ? typed : "GARAGE", walls.Rows[0]["OptionString"]);
        }

        [Fact]
        public void OptionSetControl_ShowsTheSolvedSetOfAResultAndUnchecksAll()
        {
            var solved = new DataTable("SolveOptions");
            solved.Columns.Add("OptionName");
            solved.Rows.Add("DECK");
            var control = new ucOptionSet();
            control.LoadTablesRemote(MasterData.MasterOptionsDataSet.Tables["ModelOptions"], solved);
            Host(control);
            Ui.Run(control.ReadSolveOptionsXML);
            string[] Checked() => Ui.Run(() => Enumerable.Range(0, control.gvOptionSet.RowCount)
                .Where(r => true.Equals(control.gvOptionSet.GetRowCellValue(r, "Select"))).Select(r => control.gvOptionSet.GetRowCellDisplayText(r, "OptionName")).ToArray());
            Assert.Equal(new[] { "DECK" }, Checked());

            Ui.Run(() => Ui.ContextMenu(control.gcOptionSet, 0, "Uncheck All Options"));
            Assert.Empty(Checked());
        }

        [Fact]
        public void FilterExpressionBuilder_NamesTheFieldsByIdUnderTheirCaptions()
        {
            var builder = Host(new ucFilterExpressionBuilder());
            Ui.Run(() => builder.SetFilterColumnsCollection(new[] { new CustomFilterOperand("Length", "Wall length", typeof(decimal)), new CustomFilterOperand("Code", typeof(string)) }));
            ListBox fields = Ui.Run(() => Ui.All<ListBox>(builder).Single());
            Assert.Equal(new[] { "Wall length", "Code" }, Ui.Run(() => fields.Items.Cast<string>().ToArray()));

            Ui.Run(() =>
            {
                fields.SelectedIndex = 0;
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fields, new object[] { EventArgs.Empty });
                TextBox filter = Ui.All<TextBox>(builder).Single();
                filter.SelectionStart = filter.TextLength;
                filter.SelectedText = " > 96";
            });

            string expression = Ui.Run(() => builder.FilterExpression);
            Assert.Equal("[Length] > 96", expression);
            Assert.Equal(new object[] { 160m }, new DataView(RolloutTests.Walls(160m, "", 96m, "").Tables["Wall"], expression, null, DataViewRowState.CurrentRows).ToTable().Rows.Cast<DataRow>().Select(r => r["Length"]));
        }

        [Fact]
        public void ReportForm_ShowsTheRolloutInTheReportsDataSetsWithItsParameters()
        {
            var rollout = new RolloutBOM(true);
            rollout.RunRollout(RolloutTests.Walls(160m, ""), false);
            rollout.CollectedObjects.ProjectName = "Lot12";
            rollout.CollectedObjects.ProjectRootDirectory = _folder;
            string layout = Path.Combine(_folder, "Main.rdlc");
            File.WriteAllText(layout, "<Report />");

            string header = null;
            string[] dataSets = null;
            DataTable collected = null;
            Ui.OnNextModal(f =>
            {
                header = Ui.All<Label>(f).Single().Text;
                TabControl tabs = Ui.All<TabControl>(f).Single();
                dataSets = tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                collected = (DataTable)Ui.All<DataGridView>(tabs.TabPages[0]).Single().DataSource;
                f.Close();
            });
            Ui.Run(() => new frmReport(rollout, rollout.CollectedObjects, layout).ShowDialog());

            Assert.Equal(layout + "\r\nProjectName = Lot12; BusinessUnitName = Company; BusinessUnitId = 1", header);
            Assert.Equal(new[] { "BOMCollected", "SolvedOptions", "LumberCutList", "Boards", "BoardParts" }, dataSets);
            Assert.Equal(new object[] { "STUD-2X4-8", "NAIL-16D" }, collected.Rows.Cast<DataRow>().Select(r => r["UPMCode"]));
        }

        /// <summary>
        /// The progress dialog runs the host's work in the background, shows the status the work
        /// reports, takes a cancel request while the work runs, and closes itself when it ends.
        /// </summary>
        [Fact]
        public void ProgressCancelDialog_RunsTheWorkShowsItsStatusAndClosesWhenItEnds()
        {
            var cancelAsked = new ManualResetEventSlim();
            MelvofenRequestProgressCancelDialog dialog = null;
            dialog = new MelvofenRequestProgressCancelDialog("Export To Web", "Exporting Bom Uses", () =>
            {
                dialog.ProgressText = "2 BOM uses sent";
                cancelAsked.Wait(TimeSpan.FromSeconds(30));
            });
            string status = null, pending = null;
            Ui.OnNextModal(Ui.WhenReady(f => Ui.Find<Label>(f, "lblProgress").Text == "2 BOM uses sent", f =>
            {
                status = f.Text + ": " + Ui.Find<Label>(f, "lblProgress").Text;
                Ui.Click(f, "Cancel");
                pending = Ui.Find<Label>(f, "lblProgress").Text;
                cancelAsked.Set();
            }));
            Ui.Run(() => dialog.ShowDialog());

            Assert.Equal("Export To Web: 2 BOM uses sent", status);
            Assert.Equal("Cancellation Pending...", pending);
            Assert.False(Ui.Run(() => dialog.Visible));
        }

        [Fact]
        public void TrayIcon_ShowsAnErrorNoticeWhoseClickRunsTheHostsHandler()
        {
            var notifyIcon = typeof(CynoVia.TrayIcon.TrayIcon).GetField("_notifyIcon", BindingFlags.NonPublic | BindingFlags.Static);
            int clicked = 0;
            Ui.Run(() =>
            {
                CynoVia.TrayIcon.TrayIcon.Create();
                CynoVia.TrayIcon.TrayIcon.Notify((s, e) => clicked++, eErrorType.Error, "", "Save", "Write", "disk full");
            });
            NotifyIcon icon = (NotifyIcon)notifyIcon.GetValue(null);
            try
            {
                Assert.Equal(new[] { "Error : Save - Write", "disk full" }, new[] { icon.BalloonTipTitle, icon.BalloonTipText });
                Ui.Run(() => typeof(NotifyIcon).GetMethod("OnBalloonTipClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { EventArgs.Empty }));
                Assert.Equal(1, clicked);

                // A plain notice drops the error's handler.
                Ui.Run(() => CynoVia.TrayIcon.TrayIcon.Notify("Rollout finished", "Material Manager"));
                Ui.Run(() => typeof(NotifyIcon).GetMethod("OnBalloonTipClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { EventArgs.Empty }));
                Assert.Equal(1, clicked);
            }
            finally
            {
                Ui.Run(CynoVia.TrayIcon.TrayIcon.Dispose);
                notifyIcon.SetValue(null, null);
            }
        }
    }
}
