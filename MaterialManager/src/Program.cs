using System;
using System.Windows.Forms;

using CynoVia.BOM.Forms;
using SyneTo.BOM;

namespace MaterialManager
{
    /// <summary>
    /// The Material Manager program: its main window over a new rollout BOM.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            frmMaterialManager form = new frmMaterialManager(new RolloutBOM(false), false);
            try
            {
                Application.Run(form);
            }
            catch (ObjectDisposedException) when (form.IsDisposed)
            {
                // The window closed itself while loading (no data could be loaded); Mono then
                // still tries to show the maximized window, where .NET ends the run.
            }
        }
    }
}
