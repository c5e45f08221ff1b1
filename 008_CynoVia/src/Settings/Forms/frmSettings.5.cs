using DevExpress.XtraEditors;
using static LANROTROBlackpointGeneral.Definitions;
using System.Windows.Forms;

namespace CynoVia.Settings.Forms
{
    public partial class frmSettings : System.Windows.Forms.Form
    {
    }
}
