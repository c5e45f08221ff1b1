/*
 * Data service entity in set OrderTasks, keyed by OrderTaskID, with a nullable OrderTypeID and
 * Priority plus Name, Description and Parameter strings.
 */
namespace SelraLin.Core
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("OrderTaskID")]
	[EntitySet("OrderTasks")]
    public partial class OrderTasks
    {
    	public int OrderTaskID { get; set; }
    	public Nullable<int> OrderTypeID { get; set; }
    	public string Name { get; set; }
    	public string Description { get; set; }
    	public Nullable<int> Priority { get; set; }
    	public string Parameter { get; set; }
    }
}
