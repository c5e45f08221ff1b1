using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using DevExpress.XtraBars.Docking;
using Enterprise.Tests.DataAccess;
using VelnoVex;
using Xunit;
using Xunit.Abstractions;

namespace Enterprise.Tests.MaterialManager
{
    [Collection("DataService")]
    public class ScratchTests
    {
        private readonly ITestOutputHelper _out;
        public ScratchTests(DataServiceFixture service, ITestOutputHelper output) { _out = output; BehindLicence.Start(service); Directory.CreateDirectory(LANROTROBlackpointGeneral.Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER); }

        static string Dump(Control c, int depth = 0)
        {
            string s = new string(' ', depth * 2) + c.GetType().Name + " '" + c.Name + "' [" + c.Text + "] v=" + c.Visible + "\n";
            if (c is ToolStrip ts) foreach (ToolStripItem i in ts.Items) s += new string(' ', depth * 2 + 2) + "item " + i.GetType().Name + " [" + i.Text + "] avail=" + i.Available + "\n";
            foreach (Control k in c.Controls) s += Dump(k, depth + 1);
            return s;
        }

        static void Answer(string file) { Ui.OnNextModal(f => { Ui.Find<TextBox>(f, "tbxFileName").Text = file; Ui.Click(f, "OK"); }); }
        static string log = "";
        static void Msg() { Ui.OnNextModal(f => { log += "MSG: " + Ui.MessageText(f) + "\n"; f.Close(); }); }

        static string TreeDump(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, int d = 0)
        {
            string r = "";
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode n in nodes)
            {
                var b = n as BlackpointTreeNode;
                r += new string(' ', 2 * d) + (b != null ? b.NodeType + " " : "") + n.GetValue("Code") + " | " + n.GetValue("Description") + " exp=" + n.Expanded + " sel=" + n.Selected + "\n";
                r += TreeDump(n.Nodes, d + 1);
            }
            return r;
        }

        [Fact]
        public void Scratch()
        {
            string dir = "/tmp/mm/data"; Directory.CreateDirectory(dir);
            var ds = Enterprise.Tests.BomEngine.RolloutTests.Walls(160m, "", 96m, "GARAGE");
            ds.Tables[0].Rows[1]["Code"] = "WALL-9";
            var pp = ds.Tables.Add("ProjectParameters"); pp.Columns.Add("Key"); pp.Columns.Add("Value"); pp.Rows.Add("Lot", "12");
            ds.WriteXml(dir + "/walls.xml", XmlWriteMode.WriteSchema);
            var window = BehindLicence.OpenMainWindow();
            var t0 = DateTime.Now;
            try
            {
                Ui.Run(() => Ui.Click(window, "Collected"));
                var uc = Ui.Run(() => Ui.All<ucCollected>(window).Single());
                Answer(dir + "/walls.xml"); Msg();
                Ui.Run(() => { Ui.Click(uc, "Import"); Ui.Click(uc, "Import Native XML - Append"); });
                var combo = Ui.Run(() => Ui.All<ToolStrip>(uc).SelectMany(t => t.Items.OfType<ToolStripComboBox>()).Single());
                Ui.Run(() => { combo.ComboBox.DroppedDown = true; combo.SelectedItem = "Wall"; combo.ComboBox.DroppedDown = false; });
                log += "t " + (DateTime.Now - t0) + "\n";
                Ui.Run(() => Ui.ContextMenu(Ui.Find<DevExpress.XtraGrid.GridControl>(uc, "gcCollected"), 0, "Go to in Material Tree"));
                log += "t " + (DateTime.Now - t0) + "\n";
                var tree = Ui.Run(() => Ui.All<ucDevTree>(window).Single().treeList1);
                log += Ui.Run(() => TreeDump(tree.Nodes));
                log += Ui.Run(() => string.Join(",", Ui.All<DockPanel>(window).Select(p => p.Name))) + "\n";
                Ui.Run(() => Ui.Click(window, "RollOut"));
                var ro = Ui.Run(() => Ui.All<ucRollout>(window).Single());
                Ui.Run(() => Ui.Click(ro, "RollOut"));
                log += "rollout rows " + uc.RollBOM.RolloutDataTable.Rows.Count + "\n";
                Answer(dir + "/calc.htm");
                Ui.OnNextModal(f => { log += "modal " + f.Text + "\n"; f.Close(); });
                Ui.Run(() => Ui.ContextMenu(Ui.Find<DevExpress.XtraGrid.GridControl>(uc, "gcCollected"), 0, "Material Calc Report: Wall: WALL-2X4"));
                log += File.ReadAllText(dir + "/calc.htm");
            }
            finally { Ui.Run(window.Close); File.WriteAllText("/tmp/mm/out.txt", log); }
        }
    }
}
