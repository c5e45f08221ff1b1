/*
 * Flat read row for the "OrdersWebView" set. It has the same columns as Orders except ModelID,
 * with no navigation properties or constructor.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OrdersWebView")]
    [DataServiceKeyAttribute("OrderID", "DateCreated")]
    public partial class OrdersWebView
    {
        /// <summary>
        /// Orders is keyed by OrderID alone, but this view's key also names DateCreated. Both must
        /// be set to address a row through the data service, and renaming either requires updating
        /// the key attribute.
        /// </summary>
        public int OrderID { get; set; }
        public Nullable<int> OrderTypeID { get; set; }
        public string SourceModelName { get; set; }
        public string SourceModelPath { get; set; }
        public string NewModelName { get; set; }
        public string NewModelPath { get; set; }
        public string SendTo { get; set; }
        /// <summary>
        /// DateCreated is required here, as in Orders, while OrderProcessorsWebView makes it
        /// nullable. A value that is never set reads as DateTime.MinValue rather than null.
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
        public string ClusterKey { get; set; }
        /// <summary>
        /// OpsId and ProcessId are nullable, so a row can show null for both. Code reading them
        /// must check HasValue before use.
        /// </summary>
        public Nullable<int> OpsId { get; set; }
        public Nullable<int> ProcessId { get; set; }
        public Nullable<System.DateTime> RunAfterTime { get; set; }
        public Nullable<int> WaitTime { get; set; }
        public Nullable<int> ProcessTime { get; set; }
        public Nullable<int> TimeSinceCheckIn { get; set; }
    }
}
