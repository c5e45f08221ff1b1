/*
 * Log row for the "ServicesLog" set, keyed by ServicesLogId, with a required EventTime. Unlike
 * OpsLog, it records UserName, MachineName and Version strings instead of a process id.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("ServicesLog")]
    [DataServiceKeyAttribute("ServicesLogId")]
    public partial class ServicesLog
    {
        public int ServicesLogId { get; set; }
        public System.DateTime EventTime { get; set; }
        public string Type { get; set; }
        public string MainFunction { get; set; }
        public string SubFunction { get; set; }
        public string Description { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public string Version { get; set; }
    }
}
