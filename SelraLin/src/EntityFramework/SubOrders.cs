/*
 * Records one sub-order within an order, with a nullable order link, level and position, plus text
 * task type, file name and status; it has no navigation properties.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services.Common;
    
    [EntitySet("SubOrders")]
    [DataServiceKey("SubOrderID")]
    public class SubOrders
    {
        public int SubOrderID { get; set; }
        public Nullable<int> OrderID { get; set; }
        public Nullable<int> SubOrderLevel { get; set; }
        public Nullable<int> SubOrderOrder { get; set; }
        public string TaskType { get; set; }
        public string FileName { get; set; }
        public string Status { get; set; }
    }
}
