using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    /// <summary>
    /// Represents functions that are accesable through EntityFramework for the BOMUseOptionStrings type
    /// </summary>
    public class BOMUseOptionStringsDAC : EntityFrameworkDAC<BOMUseOptionStrings>
    {
        /// <summary>
        /// Works on the BOMUseOptionStrings entity set, whose name is taken from the type.
        /// </summary>
        public BOMUseOptionStringsDAC()
            : base()
        {
        }
    }
}
