/*
 * Bundles the items handed to an optimizer with the options those items may draw on.
 */
using System.Collections.Generic;

namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	public interface ITakeoffData<TTakeoffItemType> where TTakeoffItemType : ITakeoffItem
	{
		IEnumerable<ITakeoffOption> PossibleOptions { get; }
		IEnumerable<TTakeoffItemType> Items { get; }
	}
}
