/*
 * Lookup entity for a BOM use, keyed by BOMUseID, holding the name column BOMUse1 and a
 * description.
 */
namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("BOMUse")]
    [System.Data.Services.Common.DataServiceKeyAttribute("BOMUseID")]
    public partial class BOMUse
    {

        public int BOMUseID { get; set; }

        public string BOMUse1 { get; set; }

        public string Description { get; set; }
    }
}
