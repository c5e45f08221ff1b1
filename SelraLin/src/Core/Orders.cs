/*
 * Data service entity in set Orders, keyed by OrderID. Besides source and new model names and
 * paths, it carries status and task text, nullable timestamps and counters, strings such as
 * OPS_NAME and ClusterKey, a raw ErrorLog byte array, and two navigations. Only OrderID and
 * DateCreated are non-nullable value types, so every other scalar may be null.
 */
namespace SelraLin.Core
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [DataServiceKey("OrderID")]
	[EntitySet("Orders")]
    public partial class Orders
    {
        public Orders()
        {
            // Starts the custom-data collection empty so rows can be added at once. EF also runs
            // this constructor when materializing, so loaded orders begin with an empty set.
            this.OrdersCustomData = new HashSet<OrdersCustomData>();
        }
    
    	public int OrderID { get; set; }
    	public Nullable<int> OrderTypeID { get; set; }
    	public string SourceModelName { get; set; }
    	public string SourceModelPath { get; set; }
    	public string NewModelName { get; set; }
    	public string NewModelPath { get; set; }
    	public string SendTo { get; set; }
    	public string Plotter { get; set; }
    	public string OutputFile { get; set; }
    	/// <summary>
    	/// Because this is not nullable, an Orders object created without setting it holds
    	/// DateTime.MinValue.
    	/// </summary>
    	public System.DateTime DateCreated { get; set; }
    	public Nullable<System.DateTime> DateCompleted { get; set; }
    	public Nullable<System.DateTime> LastUpdated { get; set; }
    	public Nullable<System.DateTime> OrderStartTime { get; set; }
    	public string Status { get; set; }
    	public string CurrentTask { get; set; }
    	public string OPS_NAME { get; set; }
    	public Nullable<int> ProcessAttempts { get; set; }
    	public string DatabaseName { get; set; }
    	public string OrderType { get; set; }
    	public string CallerWSAddress { get; set; }
    	public string Company { get; set; }
    	/// <summary>
    	/// Held as raw bytes. This class applies no text encoding, so readers must decode the
    	/// contents themselves.
    	/// </summary>
    	public byte[] ErrorLog { get; set; }
    	public string SourceSystem { get; set; }
    	public string TargetRefObjType { get; set; }
    	public string FileManagerWebService { get; set; }
    	/// <summary>
    	/// Three-state: true, false or null when no value is stored.
    	/// </summary>
    	public Nullable<bool> IsCoreOrder { get; set; }
    	public Nullable<int> MasterSetID { get; set; }
    	public Nullable<int> TargetRefObjRID { get; set; }
    	public Nullable<int> SourceRepDocRID { get; set; }
    	public Nullable<int> SourceRepBORelRID { get; set; }
    	public string SubmittedBy { get; set; }
    	public string OrderDescription { get; set; }
    	public string ClusterKey { get; set; }
    	public string Lot { get; set; }
    	public Nullable<int> OpsID { get; set; }
    	public Nullable<int> ProcessID { get; set; }
    	public Nullable<int> WaitTime { get; set; }
    	public Nullable<int> ProcessTime { get; set; }
    
        /// <summary>
        /// This is virtual so a proxy can lazy-load it. When the context is built with the string
        /// constructor it stays null unless included, loaded or fixed up.
        /// </summary>
        public virtual OpsClusters OpsClusters { get; set; }
        /// <summary>
        /// Holds the OrdersCustomData rows whose key includes this OrderID.
        /// </summary>
        public virtual ICollection<OrdersCustomData> OrdersCustomData { get; set; }
    }
}
