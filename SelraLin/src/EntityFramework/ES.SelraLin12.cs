/*
 * Data class for the "MonitorKillConditions" set, keyed by MonitorKillConditionsID. It stores a
 * named Condition string with an Active flag that is false unless set.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("MonitorKillConditions")]
    [DataServiceKeyAttribute("MonitorKillConditionsID")]
    public partial class MonitorKillConditions
    {
        public int MonitorKillConditionsID { get; set; }
        public bool Active { get; set; }
        public string Name { get; set; }
        public string Condition { get; set; }
    }
}
