/*
 * Data service entity in set OrdersCustomFields, keyed by ID, naming a custom order field in
 * Value, with a collection of the OrdersCustomData rows for that field.
 */
namespace SelraLin.Core
{
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [DataServiceKey("ID")]
	[EntitySet("OrdersCustomFields")]
    public partial class OrdersCustomFields
    {
        public OrdersCustomFields()
        {
            // Starts empty, so the collection is non-null both on new objects and on entities EF
            // builds.
            this.OrdersCustomData = new HashSet<OrdersCustomData>();
        }
    
    	public int ID { get; set; }
    	public string Value { get; set; }
    
        public virtual ICollection<OrdersCustomData> OrdersCustomData { get; set; }
    }
}
