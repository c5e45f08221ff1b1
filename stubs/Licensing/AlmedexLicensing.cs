// Stands in for the licence dialog library that CynoVia's Settings/Forms/frmSettings.Buttons.cs imports
// (not served by any registry). Its dialog activates nothing: it says that no licence can be activated.
using System.Windows.Forms;

namespace LormeNixLicensing
{
    /// <summary>
    /// The licence dialog.
    /// </summary>
    public static class AlmedexLicensing
    {
        /// <summary>
        /// Shows the licence dialog for a module. No licence can be activated here.
        /// </summary>
        /// <param name="args">The module to activate.</param>
        public static void LicenseDlg(LicenseArgs args)
        {
            MessageBox.Show(string.Format("No licence can be activated for module {0}.", args.Module),
                "Licence", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// The module whose licence is asked for (the same arguments as the licence checks take).
    /// </summary>
    public class LicenseArgs : MiTekLicensing.LicenseArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseArgs"/> class.
        /// </summary>
        /// <param name="module">The module code.</param>
        public LicenseArgs(int module)
            : base(module)
        {
        }
    }
}
