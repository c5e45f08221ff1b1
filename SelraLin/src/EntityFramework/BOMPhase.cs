/*
 * Lookup entity for a BOM phase, keyed by BOMPhaseID, holding the name column BOMPhase1 and a
 * description.
 */
namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("BOMPhase")]
    [System.Data.Services.Common.DataServiceKeyAttribute("BOMPhaseID")]
    public partial class BOMPhase
    {

        public int BOMPhaseID { get; set; }

        public string BOMPhase1 { get; set; }

        public string Description { get; set; }
    }
}
