/*
 * Describes a progress update with a text message, where the nullable Progress value may be
 * absent.
 */
namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	public struct TakeoffOptimizerProgress
	{
		public double? Progress { get; set; }
		public string Message { get; set; }
	}
}
