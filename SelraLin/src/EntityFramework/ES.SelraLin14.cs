/*
 * Cluster entity keyed by the string Key, with a description and links to its assignments and to
 * the Orders that reference it.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OpsClusters")]
    [DataServiceKeyAttribute("Key")]
    public partial class OpsClusters
    {
        /// <summary>
        /// Both collections start empty, so a new cluster can be filled before it is saved without
        /// null checks.
        /// </summary>
        public OpsClusters()
        {
            this.OpsClusterAssignments = new HashSet<OpsClusterAssignments>();
            this.Orders = new HashSet<Orders>();
        }
    
        public string Key { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<OpsClusterAssignments> OpsClusterAssignments { get; set; }
        public virtual ICollection<Orders> Orders { get; set; }
    }
}
