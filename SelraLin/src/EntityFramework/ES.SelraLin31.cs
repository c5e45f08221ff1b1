/*
 * Data class for "ProcessPortMappings", keyed by ProcessPortMappingsID. It records a required
 * ProcessID with a nullable PortNumber and a MachineName string.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("ProcessPortMappings")]
    [DataServiceKeyAttribute("ProcessPortMappingsID")]
    public partial class ProcessPortMappings
    {
        public int ProcessPortMappingsID { get; set; }
        public int ProcessID { get; set; }
        public Nullable<int> PortNumber { get; set; }
        public string MachineName { get; set; }
    }
}
