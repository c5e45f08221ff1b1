using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using LANROTRODatabaseWrapper;

namespace Enterprise.Tests.MaterialManager
{
    /// <summary>
    /// What the material tree, master grid and units tests share: the main window opened with no
    /// panel arrangement left by an earlier test, a panel shown through its bar item, and the rows
    /// of the data-service stand-in.
    /// </summary>
    internal static class Material
    {
        public static frmMaterialManager OpenWindow()
        {
            BehindLicence.ClearPanelArrangement();
            return BehindLicence.OpenMainWindow();
        }

        /// <summary>Closes the window; its panel arrangement is not left for the next test.</summary>
        public static void Close(Form window)
        {
            Ui.Run(window.Close);
            BehindLicence.ClearPanelArrangement();
        }

        /// <summary>
        /// Clicks the bar item and returns the control its panel shows, with the focus in it (the
        /// panel active); a panel docked on top is made tall enough to show its rows, as a user
        /// drags its edge.
        /// </summary>
        public static T Show<T>(Form window, string caption) where T : Control
        {
            return Ui.Run(() =>
            {
                Ui.Click(window, caption);
                T control = Ui.All<T>(window).Single();
                if (control.Parent.Dock == DockStyle.Top) control.Parent.Height = 400;
                Ui.All<DataGridView>(control).First().Focus();
                return control;
            });
        }

        /// <summary>The rows of the stand-in's entity set, read through the service.</summary>
        public static List<DataRow> Rows(string table)
        {
            return DatabaseServiceWrapper.GetDataTable(table).Rows.Cast<DataRow>().ToList();
        }
    }
}
