/*
 * Closes the generic CoreEntityFrameworkDAC over Orders, adding only an empty constructor.
 */
using SelraLin.Core;


namespace RenlaDex.EntityFrameworkDAC.Core
{
    public class OrdersDAC: CoreEntityFrameworkDAC<Orders>
    {
        public OrdersDAC()
        {
            
        }
    }
}
