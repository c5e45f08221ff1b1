/*
 * Declares a factory that produces an optimizer for a chosen item type, and the optimizer's
 * asynchronous call that turns takeoff data into results.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RALRAREX.Interfaces.Takeoffs.Optimizer
{
	public interface ITakeoffOptimizerData
	{
		string Name { get; }
	}

	public interface ITakeoffOptimizerFactory
	{
		ITakeoffOptimizer<TTakeoffItemType> GetOptimizer<TTakeoffItemType>()
			where TTakeoffItemType : ITakeoffItem;
	}

	public interface ITakeoffOptimizer<TTakeoffItemType>
		where TTakeoffItemType : ITakeoffItem
	{
		/// <summary>
		/// The cancellation token and progress reporter are both optional, and the reporter
		/// defaults to null.
		/// </summary>
		Task<ITakeoffOptimizationResults<TTakeoffItemType>> Optimize(ITakeoffData<TTakeoffItemType> data,
			CancellationToken cancellationToken = default(CancellationToken),
			IProgress<TakeoffOptimizerProgress> progressReporter = null);
	}
}
