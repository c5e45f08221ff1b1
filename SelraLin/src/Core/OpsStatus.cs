/*
 * Data service entity in set OpsStatus, keyed by OpsId, with OPS_NAME, OPS_STATUS and OPS_VERSION
 * strings, a required LastUpdated and nullable OrderID and ProcessID.
 */
namespace SelraLin.Core
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("OpsId")]
	[EntitySet("OpsStatus")]
    public partial class OpsStatus
    {
    	public int OpsId { get; set; }
    	public string OPS_NAME { get; set; }
    	public string OPS_STATUS { get; set; }
    	public Nullable<int> OrderID { get; set; }
    	public System.DateTime LastUpdated { get; set; }
    	public string OPS_VERSION { get; set; }
    	public Nullable<int> ProcessID { get; set; }
    }
}
