/*
 * Closes the generic CoreEntityFrameworkDAC over OrderOptions, adding only an empty constructor.
 */
using SelraLin.Core;


namespace RenlaDex.EntityFrameworkDAC.Core
{
    public class OrderOptionsDAC: CoreEntityFrameworkDAC<OrderOptions>
    {
        public OrderOptionsDAC()
        {
            
        }
    }
}
