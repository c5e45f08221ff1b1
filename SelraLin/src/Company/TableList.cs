/*
 * Data service entity in set TableList, keyed by TableID, storing a TableName string.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("TableID")]
	[EntitySet("TableList")]
    public partial class TableList
    {
    	public int TableID { get; set; }
    	public string TableName { get; set; }
    }
}
