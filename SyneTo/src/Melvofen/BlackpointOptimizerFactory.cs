/*
 * Exposed through MEF under the name Blackpoint, this builds the Blackpoint optimizer for whatever
 * item type is requested.
 */
using RALRAREX.Interfaces.Takeoffs.Optimizer;
using System.ComponentModel.Composition;

namespace SyneTo.Melvofen
{
    [Export(typeof(ITakeoffOptimizerFactory))]
    [ExportMetadata("Name", "Blackpoint")]
    public class BlackpointOptimizerFactory : ITakeoffOptimizerFactory
    {
        public ITakeoffOptimizer<TTakeoffItemType> GetOptimizer<TTakeoffItemType>() 
            where TTakeoffItemType : ITakeoffItem
        {
            // Each call returns a fresh instance; none is cached.
            return new BlackpointOptimizer<TTakeoffItemType>();
        }
    }
}
