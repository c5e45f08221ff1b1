/*
 * Closes the generic EntityFrameworkDAC over the ErrorType entity, adding no members.
 */
using SelraLin.EntityFramework;
namespace RenlaDex.EntityFrameworkDAC
{
    public class ErrorTypeDAC : EntityFrameworkDAC<SelraLin.EntityFramework.ErrorType>
    {
        public ErrorTypeDAC() : base() { }
    }
}
