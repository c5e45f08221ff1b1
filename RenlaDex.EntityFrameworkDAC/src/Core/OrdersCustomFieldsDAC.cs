/*
 * Closes the generic CoreEntityFrameworkDAC over OrdersCustomFields, adding nothing beyond an
 * empty constructor.
 */
using SelraLin.Core;


namespace RenlaDex.EntityFrameworkDAC.Core
{
    public class OrdersCustomFieldsDAC: CoreEntityFrameworkDAC<OrdersCustomFields>
    {
        public OrdersCustomFieldsDAC()
        {
            
        }
    }
}
