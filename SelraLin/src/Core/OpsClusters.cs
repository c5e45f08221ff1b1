/*
 * Data service entity in set OpsClusters, keyed by the string Key, with a Description and
 * collections of related OpsClusterAssignments and Orders.
 */
namespace SelraLin.Core
{
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [DataServiceKey("Key")]
	[EntitySet("OpsClusters")]
    public partial class OpsClusters
    {
        public OpsClusters()
        {
            // Both collections start empty, so they are non-null on new objects and on entities EF
            // materializes.
            this.OpsClusterAssignments = new HashSet<OpsClusterAssignments>();
            this.Orders = new HashSet<Orders>();
        }
    
    	public string Key { get; set; }
    	public string Description { get; set; }
    
        public virtual ICollection<OpsClusterAssignments> OpsClusterAssignments { get; set; }
        public virtual ICollection<Orders> Orders { get; set; }
    }
}
