/*
 * Entity linking a business unit to one record of some table, addressed by a table identifier
 * together with that record's ID.
 */
namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("BusinessUnitLinks")]
    [System.Data.Services.Common.DataServiceKeyAttribute("BusinessUnitLinkID")]
    public partial class BusinessUnitLinks
    {

        public int BusinessUnitLinkID { get; set; }

        public int TableID { get; set; }

        public int RecordID { get; set; }

        public int BusinessUnitID { get; set; }
    }
}
