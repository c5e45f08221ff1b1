/*
 * Closes the generic EntityFrameworkDAC over the OrdersCustomData entity, adding no own members.
 */
using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    public class OrdersCustomDataDAC : EntityFrameworkDAC<SelraLin.EntityFramework.OrdersCustomData>
    {
        public OrdersCustomDataDAC() : base() { }
    }
}
