/*
 * Data service entity in set BusinessUnitLinks, keyed by BusinessUnitLinkID, holding three
 * required integers: TableID, RecordID and BusinessUnitID.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("BusinessUnitLinkID")]
	[EntitySet("BusinessUnitLinks")]
    public partial class BusinessUnitLinks
    {
    	public int BusinessUnitLinkID { get; set; }
    	public int TableID { get; set; }
    	public int RecordID { get; set; }
    	public int BusinessUnitID { get; set; }
    }
}
