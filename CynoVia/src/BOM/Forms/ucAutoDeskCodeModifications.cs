using System.Windows.Forms;
using LANROTROBlackpointGeneral;
using DevExpress.XtraEditors.Repository;
using LANROTROBlackpointGeneral.ErrorControls;
using VelnoVex.ErrorControls;
using CynoVia.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CynoVia.BOM.Forms
{
    /// <summary>
    /// This class is to be used the configuration of the
    /// code 
    /// </summary>
    public partial class ucAutoDeskCodeModifications : DevExpress.XtraEditors.XtraUserControl
    {

    }
}
