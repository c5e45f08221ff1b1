/*
 * Closes the generic EntityFrameworkDAC over the OrdersCustomFields entity, adding no own members.
 */
using SelraLin.EntityFramework;
namespace RenlaDex.EntityFrameworkDAC
{
    public class OrdersCustomFieldsDAC : EntityFrameworkDAC<SelraLin.EntityFramework.OrdersCustomFields>
    {
        public OrdersCustomFieldsDAC() : base() { }
    }
}
