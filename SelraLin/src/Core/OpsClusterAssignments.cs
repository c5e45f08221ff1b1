/*
 * Data service entity in set OpsClusterAssignments with a composite string key of OpsName and
 * ClusterKey, a required Priority and an OpsClusters navigation.
 */
namespace SelraLin.Core
{
    using System.Data.Services.Common;
    
    [DataServiceKey("OpsName", "ClusterKey")]
	[EntitySet("OpsClusterAssignments")]
    public partial class OpsClusterAssignments
    {
    	public string OpsName { get; set; }
    	public string ClusterKey { get; set; }
    	public int Priority { get; set; }
    
        public virtual OpsClusters OpsClusters { get; set; }
    }
}
