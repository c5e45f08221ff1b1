/*
 * Closes the generic EntityFrameworkDAC over the Orders entity, adding no members.
 */
using SelraLin.EntityFramework;
namespace RenlaDex.EntityFrameworkDAC
{
    public class OrdersDAC : EntityFrameworkDAC<SelraLin.EntityFramework.Orders>
    {
        public OrdersDAC() : base() { }
    }
}
