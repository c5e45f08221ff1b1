using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using RALRAREX.Interfaces.Takeoffs.Optimizer;

namespace Enterprise.Examples
{
	/// <summary>
	/// Takeoff optimizer (RALRAREX.Interfaces.Takeoffs.Optimizer, SyneTo): does the takeoff host's part. It composes the optimizer factories
	/// that SyneTo.dll beside this program exports, takes the one named "Blackpoint", and optimizes a
	/// small takeoff whose option strings use OR, NOT and ALWAYS. Args: optimizer.
	/// </summary>
	public static class OptimizerExample
	{
		private class Item : ITakeoffItem
		{
			public string ItemID { get; set; }
			public string UniqueCode { get; set; }
			public string OptionString { get; set; }
			public double Quantity { get; set; }
		}

		private class Option : ITakeoffOption
		{
			public string ID { get; set; }
			public string Name { get; set; }
			public DateTime EffectiveDate { get; set; }
			public DateTime ExpirationDate { get; set; }
			public string Availability { get; set; }
		}

		private class Takeoff : ITakeoffData<Item>
		{
			public IEnumerable<ITakeoffOption> PossibleOptions { get; set; }
			public IEnumerable<Item> Items { get; set; }
		}

		private class Host
		{
			[ImportMany]
			public IEnumerable<Lazy<ITakeoffOptimizerFactory, ITakeoffOptimizerData>> Factories { get; set; }
		}

		public static int Run(string[] args)
		{
			var takeoff = new Takeoff
			{
				PossibleOptions = new[] { "ALWAYS", "GARAGE", "DECK", "PATIO" }.Select(o => new Option { ID = o, Name = o }).ToList(),
				Items = new[]
				{
					new Item { ItemID = "1", UniqueCode = "STUD-2X4-8", OptionString = "ALWAYS", Quantity = 120 },
					new Item { ItemID = "2", UniqueCode = "STUD-2X4-8", OptionString = "(GARAGE OR DECK) AND NOT PATIO", Quantity = 18 },
					new Item { ItemID = "3", UniqueCode = "JOIST-2X10", OptionString = "DECK", Quantity = 14 },
					new Item { ItemID = "4", UniqueCode = "JOIST-2X10", OptionString = "DECK", Quantity = 6 },
				},
			};

			var host = new Host();
			using (var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory, "SyneTo.dll")))
			{
				container.ComposeParts(host);
				var factory = host.Factories.FirstOrDefault(f => f.Metadata.Name == "Blackpoint");
				if (factory == null)
				{
					Console.WriteLine("No \"Blackpoint\" takeoff optimizer was found beside the program.");
					return 1;
				}

				Console.WriteLine("Takeoff:");
				foreach (var item in takeoff.Items)
					Console.WriteLine($"  {item.UniqueCode,-12} {item.Quantity,6}  {item.OptionString}");

				var result = factory.Value.GetOptimizer<Item>().Optimize(takeoff).Result;
				Console.WriteLine($"Optimized ({(result.DidSucceed ? "succeeded" : "failed")}):");
				foreach (var row in result.Results)
					Console.WriteLine($"  {row.Component.UniqueCode,-12} {row.Quantity,6}  {row.OptionString}");
				return result.DidSucceed ? 0 : 1;
			}
		}
	}
}
