/*
 * Closes the generic EntityFrameworkDAC over the SubOrders entity, adding no members.
 */
using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    public class SubOrdersDAC : EntityFrameworkDAC<SelraLin.EntityFramework.SubOrders>
    {
        public SubOrdersDAC() : base() { }
    }
}
