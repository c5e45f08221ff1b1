/*
 * Status row for the "OpsStatus" set. Its data service key is the integer OpsId, not OPS_NAME.
 * LastUpdated is required, while OrderID, ProcessId and LastOrderStartDate may be null.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OpsStatus")]
    [DataServiceKeyAttribute("OpsId")]
    public partial class OpsStatus
    {
        public string OPS_NAME { get; set; }
        public string OPS_STATUS { get; set; }
        public Nullable<int> OrderID { get; set; }
        public System.DateTime LastUpdated { get; set; }
        public string OPS_VERSION { get; set; }
        public int OpsId { get; set; }
        public Nullable<int> ProcessId { get; set; }
        public Nullable<System.DateTime> LastOrderStartDate { get; set; }
    }
}
