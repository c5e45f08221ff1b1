/*
 * Closes the generic EntityFrameworkDAC over the Model entity, adding no members.
 */
using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    public class ModelDAC : EntityFrameworkDAC<SelraLin.EntityFramework.Model>
    {
        public ModelDAC() : base() { }
    }
}
