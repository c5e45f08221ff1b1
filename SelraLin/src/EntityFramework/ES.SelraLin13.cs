/*
 * Link entity for "OpsClusterAssignments" whose composite key is OpsName plus ClusterKey, so an
 * OpsName can appear once per cluster. Priority is a required int, and OpsClusters navigates to
 * the cluster.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OpsClusterAssignments")]
    [DataServiceKeyAttribute("OpsName", "ClusterKey")]
    public partial class OpsClusterAssignments
    {
        public string OpsName { get; set; }
        public string ClusterKey { get; set; }
        public int Priority { get; set; }
    
        public virtual OpsClusters OpsClusters { get; set; }
    }
}
