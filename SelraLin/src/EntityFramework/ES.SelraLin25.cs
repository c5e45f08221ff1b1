/*
 * Custom field definition keyed by ID, holding a Value string and the per-order values stored for
 * it.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OrdersCustomFields")]
    [DataServiceKeyAttribute("ID")]
    public partial class OrdersCustomFields
    {
        /// <summary>
        /// OrdersCustomData starts empty, so values can be attached to a new field without a null
        /// check.
        /// </summary>
        public OrdersCustomFields()
        {
            this.OrdersCustomData = new HashSet<OrdersCustomData>();
        }
    
        public int ID { get; set; }
        public string Value { get; set; }
    
        public virtual ICollection<OrdersCustomData> OrdersCustomData { get; set; }
    }
}
