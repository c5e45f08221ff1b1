/*
 * Closes the generic CoreEntityFrameworkDAC over SubOrders, adding only an empty constructor.
 */
using SelraLin.Core;


namespace RenlaDex.EntityFrameworkDAC.Core
{
    public class SubOrdersDAC: CoreEntityFrameworkDAC<SubOrders>
    {
        public SubOrdersDAC()
        {
            
        }
    }
}
