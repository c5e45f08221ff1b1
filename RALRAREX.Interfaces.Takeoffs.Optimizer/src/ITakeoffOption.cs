/*
 * Describes a selectable option by ID, name, availability text and an effective-to-expiration date
 * range, all settable.
 */
using System;

namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	public interface ITakeoffOption
	{
		string ID { get; set; }
		string Name { get; set; }
		DateTime EffectiveDate { get; set; }
		DateTime ExpirationDate { get; set; }
		string Availability { get; set; }
	}
}
