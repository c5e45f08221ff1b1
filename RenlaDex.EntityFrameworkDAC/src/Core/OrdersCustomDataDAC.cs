/*
 * Closes the generic CoreEntityFrameworkDAC over OrdersCustomData, adding only an empty
 * constructor.
 */
using SelraLin.Core;


namespace RenlaDex.EntityFrameworkDAC.Core
{
    public class OrdersCustomDataDAC: CoreEntityFrameworkDAC<OrdersCustomData>
    {
        public OrdersCustomDataDAC()
        {
            
        }
    }
}
