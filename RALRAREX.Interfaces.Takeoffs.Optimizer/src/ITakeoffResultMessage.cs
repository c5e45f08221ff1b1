using System.Collections.Generic;

namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	/// <summary>
	/// Declared order is not a ranking of importance: Debug sits after Info.
	/// </summary>
	public enum TakeoffResultMessageSeverity
	{
		/// <summary>
		/// Inform a customer about non-critical information that may be
		/// helpful for them to know.  Example: item picked based on 
		/// availability date, not cheapest.
		/// </summary>
		Info,

		/// <summary>
		/// Inform a customer about non-critical information that probably 
		/// won't help the customer.
		/// </summary>
		Debug,

		/// <summary>
		/// Inform a customer that the takeoff was able to produce a final
		/// result, but some item quantities might have been higher than
		/// expected, or some items were substituted for other options.
		/// </summary>
		Warning,

		/// <summary>
		/// Inform a customer that the takeoff could not produce a final
		/// result.
		/// </summary>
		Error
	}

	public interface ITakeoffResultMessage
	{
		TakeoffResultMessageSeverity Severity { get; }
		/// <summary>
		/// Several components can share one message.
		/// </summary>
		IEnumerable<string> CausedByComponentID { get; }
		string Message { get; }
	}
}
