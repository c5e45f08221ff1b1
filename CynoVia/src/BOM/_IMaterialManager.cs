/*
 * Declares contracts shared by material-manager code: an observer that receives relayed events
 * with an optional changed row and cell name, a grid column-data handler, and the relay event
 * kinds.
 */
using LANROTROBlackpointGeneral;
using System.Data;

namespace CynoVia.BOM
{
    public interface IMaterialManagerObserver
    {
        void RelayEvent(object sender, ObserverEventArgs e,
            DataRow rowChanged = null,
            string cellNameChanged = null);
    }

    interface IObjectClassColumn
    {
        void _gridView_CustomObjectClassNameUnbountData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e);
    }

    public enum RelayEventType
    {
        None = 0,
        MaterialTreeExpand = 1,
        MissingExpand = 2,
        ApplyFilterByID = 3,
        RefreshMaterialTree = 4,
    }

}
