/*
 * Read-side row for the "OrderProcessorsWebView" set. It combines processor fields such as
 * OPS_NAME, OPS_STATUS and OPS_VERSION with order fields like Status, CurrentTask and timing
 * counts. It has no navigation properties and no logic.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OrderProcessorsWebView")]
    [DataServiceKeyAttribute("OPS_NAME", "OpsId", "LastUpdated")]
    public partial class OrderProcessorsWebView
    {
        /// <summary>
        /// The key is the composite of OPS_NAME, OpsId and LastUpdated, so all three must be set to
        /// address a row. Renaming any of them requires updating the key attribute.
        /// </summary>
        public string OPS_NAME { get; set; }
        public int OpsId { get; set; }
        public Nullable<int> ProcessId { get; set; }
        public string OPS_STATUS { get; set; }
        public string OPS_VERSION { get; set; }
        public System.DateTime LastUpdated { get; set; }
        public Nullable<int> OrderTypeID { get; set; }
        public string SourceModelName { get; set; }
        public string SourceModelPath { get; set; }
        public string NewModelName { get; set; }
        public string NewModelPath { get; set; }
        public string SendTo { get; set; }
        /// <summary>
        /// Unlike Orders, DateCreated is nullable here, so readers must handle a missing creation
        /// time.
        /// </summary>
        public Nullable<System.DateTime> DateCreated { get; set; }
        public Nullable<System.DateTime> DateCompleted { get; set; }
        public Nullable<System.DateTime> Expr1 { get; set; }
        public Nullable<System.DateTime> OrderStartTime { get; set; }
        public string Status { get; set; }
        public string CurrentTask { get; set; }
        public Nullable<int> ProcessAttempts { get; set; }
        public string OrderType { get; set; }
        public string SubmittedBy { get; set; }
        public string OrderDescription { get; set; }
        public Nullable<int> ProcessTime { get; set; }
        public Nullable<int> WaitTime { get; set; }
        public Nullable<int> MasterSetID { get; set; }
        public Nullable<System.DateTime> OrderLastUpdated { get; set; }
        /// <summary>
        /// OrderID is nullable, so a processor row may carry no order.
        /// </summary>
        public Nullable<int> OrderID { get; set; }
    }
}
