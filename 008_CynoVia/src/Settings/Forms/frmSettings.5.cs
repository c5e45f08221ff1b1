using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using static LANROTROBlackpointGeneral.Definitions;
using SelraLin.BusinessObjects;
using VelnoVex.BusinessLogic;
using System.Windows.Forms;

namespace CynoVia.Settings.Forms
{
    public partial class frmSettings : System.Windows.Forms.Form
    {
    }
}
