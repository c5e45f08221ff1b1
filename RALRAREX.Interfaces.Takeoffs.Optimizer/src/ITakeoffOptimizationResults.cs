/*
 * Describes what an optimizer returns: result components, separate messages, and a success flag
 * that is not derived from the messages.
 */
using System.Collections.Generic;

namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	public interface ITakeoffOptimizationResults<TTakeoffItemType>
	{
		IEnumerable<ITakeoffResultComponent<TTakeoffItemType>> Results { get; }
		IEnumerable<ITakeoffResultMessage> Messages { get; }
		bool DidSucceed { get; }
	}
}
