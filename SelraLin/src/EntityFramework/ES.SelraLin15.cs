/*
 * Log row for the "OpsLog" set, keyed by OpsLogId. EventTime is a required DateTime, while
 * ProcessId is nullable, so entries can be stored without a process. The other fields are
 * free-text strings.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OpsLog")]
    [DataServiceKeyAttribute("OpsLogId")]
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
