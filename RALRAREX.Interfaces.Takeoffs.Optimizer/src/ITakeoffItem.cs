/*
 * Describes one input item by its two identifiers, an option string and a numeric quantity.
 */
namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	public interface ITakeoffItem
	{
		string ItemID { get; }
		string UniqueCode { get; }
		string OptionString { get; }
		double Quantity { get; }
	}
}
