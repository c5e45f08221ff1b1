/*
 * Data service entity in set OpsLog, keyed by OpsLogId, recording a required EventTime with type,
 * name, function, description and project strings and a nullable ProcessId.
 */
namespace SelraLin.Core
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("OpsLogId")]
	[EntitySet("OpsLog")]
    public partial class OpsLog
    {
    	public int OpsLogId { get; set; }
    	public System.DateTime EventTime { get; set; }
    	public string Type { get; set; }
    	public string OPS_NAME { get; set; }
    	public string MainFunction { get; set; }
    	public string SubFunction { get; set; }
    	public string Description { get; set; }
    	public string Project { get; set; }
    	public Nullable<int> ProcessId { get; set; }
    }
}
