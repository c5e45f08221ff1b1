/*
 * Data service entity in set OrdersCustomData with a composite key of OrderID and
 * OrdersCustomFieldsID. Each pair identifies one StringValue, reachable from both the order and
 * the field through the two navigations.
 */
namespace SelraLin.Core
{
    using System.Data.Services.Common;
    
    [DataServiceKey("OrderID", "OrdersCustomFieldsID")]
	[EntitySet("OrdersCustomData")]
    public partial class OrdersCustomData
    {
    	public int OrderID { get; set; }
    	public int OrdersCustomFieldsID { get; set; }
    	public string StringValue { get; set; }
    
        public virtual Orders Orders { get; set; }
        public virtual OrdersCustomFields OrdersCustomFields { get; set; }
    }
}
