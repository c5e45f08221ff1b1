/*
 * Order entity for the "Orders" set, keyed by OrderID. It holds source and target model names and
 * paths, status and task fields, scheduling times and processing counters. It links to its error
 * log entries, its custom data values and an OpsClusters row.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("Orders")]
    [DataServiceKeyAttribute("OrderID")]
    public partial class Orders
    {
        /// <summary>
        /// Starting both collections empty lets a new order collect errors and custom values before
        /// it is saved.
        /// </summary>
        public Orders()
        {
            this.ErrorLog = new HashSet<ErrorLog>();
            this.OrdersCustomData = new HashSet<OrdersCustomData>();
        }
    
        public int OrderID { get; set; }
        public Nullable<int> OrderTypeID { get; set; }
        public string SourceModelName { get; set; }
        public string SourceModelPath { get; set; }
        public string NewModelName { get; set; }
        public string NewModelPath { get; set; }
        public string SendTo { get; set; }
        /// <summary>
        /// DateCreated is the only required DateTime. Every other time, including DateCompleted and
        /// RunAfterTime, is nullable and reads null until set.
        /// </summary>
        public System.DateTime DateCreated { get; set; }
        public Nullable<System.DateTime> DateCompleted { get; set; }
        public Nullable<System.DateTime> LastUpdated { get; set; }
        public Nullable<System.DateTime> OrderStartTime { get; set; }
        public string Status { get; set; }
        public string CurrentTask { get; set; }
        public string OPS_NAME { get; set; }
        public Nullable<int> ProcessAttempts { get; set; }
        public string OrderType { get; set; }
        public string SubmittedBy { get; set; }
        public string OrderDescription { get; set; }
        public Nullable<int> MasterSetID { get; set; }
        public string SourceSystem { get; set; }
        public Nullable<int> SourceRepDocRID { get; set; }
        public Nullable<int> SourceRepBORelRID { get; set; }
        public string TargetRefObjType { get; set; }
        public Nullable<int> TargetRefObjRID { get; set; }
        public string Lot { get; set; }
        /// <summary>
        /// ClusterKey is a string, matching the string Key type of OpsClusters.
        /// </summary>
        public string ClusterKey { get; set; }
        public Nullable<int> OpsId { get; set; }
        public Nullable<int> ProcessId { get; set; }
        public Nullable<System.DateTime> RunAfterTime { get; set; }
        public Nullable<int> WaitTime { get; set; }
        public Nullable<int> ProcessTime { get; set; }
        public Nullable<int> TimeSinceCheckIn { get; set; }
        public Nullable<int> ModelID { get; set; }
    
        /// <summary>
        /// OrdersCustomData rows are keyed by OrderID plus the field id, so each custom field holds
        /// at most one value per order.
        /// </summary>
        public virtual ICollection<ErrorLog> ErrorLog { get; set; }
        public virtual OpsClusters OpsClusters { get; set; }
        public virtual ICollection<OrdersCustomData> OrdersCustomData { get; set; }
    }
}
