/*
 * Closes the generic EntityFrameworkDAC over the OrderOptions entity, adding no members.
 */
using SelraLin.EntityFramework;
namespace RenlaDex.EntityFrameworkDAC
{
    public class OrderOptionsDAC : EntityFrameworkDAC<SelraLin.EntityFramework.OrderOptions>
    {
        public OrderOptionsDAC() : base() { }
    }
}
