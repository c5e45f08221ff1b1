/*
 * Data service entity in set OrderTypes, keyed by OrderTypeID, with Name, Description, a nullable
 * Priority and a required IsProcessType flag.
 */
namespace SelraLin.Core
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("OrderTypeID")]
	[EntitySet("OrderTypes")]
    public partial class OrderTypes
    {
    	public int OrderTypeID { get; set; }
    	public string Name { get; set; }
    	public string Description { get; set; }
    	public Nullable<int> Priority { get; set; }
    	public bool IsProcessType { get; set; }
    }
}
