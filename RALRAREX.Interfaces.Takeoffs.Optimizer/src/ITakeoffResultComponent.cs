/*
 * Describes one output line: the component item, its option string and quantity, and strings
 * naming the items that caused it.
 */
using System.Collections.Generic;

namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	public interface ITakeoffResultComponent<TTakeoffItemType>
	{
		IEnumerable<string> CausedByItems { get; }
		TTakeoffItemType Component { get; }
		string OptionString { get; set; }
		double Quantity { get; set; }
	}
}
