/*
 * Value of one custom field for one order. The composite key of OrderID and OrdersCustomFieldsID
 * allows a single StringValue per order and field, with navigations to both.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OrdersCustomData")]
    [DataServiceKeyAttribute("OrderID", "OrdersCustomFieldsID")]
    public partial class OrdersCustomData
    {
        public int OrderID { get; set; }
        public int OrdersCustomFieldsID { get; set; }
        public string StringValue { get; set; }
    
        public virtual Orders Orders { get; set; }
        public virtual OrdersCustomFields OrdersCustomFields { get; set; }
    }
}
