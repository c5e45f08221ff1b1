using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the BOMPhase type
    /// </summary>
    public class BOMPhaseDAC : EntityFrameworkDAC<BOMPhase>
    {
        /// <summary>
        /// Works on the BOMPhase entity set, whose name is taken from the type.
        /// </summary>
        public BOMPhaseDAC()
            : base()
        {
        }
    }
}
