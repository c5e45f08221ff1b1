/*
 * Data service entity for the SubOrders set, keyed by the integer SubOrderID.
 */
using System.Data.Services.Common;

namespace SelraLin.Core
{
    [DataServiceKey("SubOrderID")]
    [EntitySet("SubOrders")]
    public class SubOrders
    {
        public int SubOrderID { get; set; }
        /// <summary>
        /// Nullable, as are the level and order values, so a row may leave any of them unset.
        /// </summary>
        public int? OrderID { get; set; }
        public int? SubOrderLevel { get; set; }
        public int? SubOrderOrder { get; set; }
        public string TaskType { get; set; }
        public string FileName { get; set; }
        public string Status { get; set; }

    }
}
