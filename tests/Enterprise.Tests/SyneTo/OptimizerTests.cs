using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Collections.Generic;
using System.Linq;
using RALRAREX.Interfaces.Takeoffs.Optimizer;
using Xunit;

namespace Enterprise.Tests.BomEngine
{
    /// <summary>The "Blackpoint" takeoff optimizer, imported through MEF as a takeoff host does.</summary>
    public class OptimizerTests
    {
        public class Item : ITakeoffItem
        {
            public string ItemID { get; set; }
            public string UniqueCode { get; set; }
            public string OptionString { get; set; }
            public double Quantity { get; set; }
        }

        public class Option : ITakeoffOption
        {
            public string ID { get; set; }
            public string Name { get; set; }
            public DateTime EffectiveDate { get; set; }
            public DateTime ExpirationDate { get; set; }
            public string Availability { get; set; }
        }

        private class Data : ITakeoffData<Item>
        {
            public IEnumerable<ITakeoffOption> PossibleOptions { get; set; }
            public IEnumerable<Item> Items { get; set; }
        }

        [ImportMany]
        public IEnumerable<Lazy<ITakeoffOptimizerFactory, ITakeoffOptimizerData>> Factories { get; set; }

        [Fact]
        public void BlackpointOptimizer_SplitsOrsAndCombinesRowsOfOneCodeAndOption()
        {
            ITakeoffOptimizer<Item> optimizer;
            using (var container = new CompositionContainer(new AssemblyCatalog(typeof(SyneTo.Melvofen.BlackpointOptimizerFactory).Assembly)))
            {
                container.ComposeParts(this);
                optimizer = Factories.Single(f => f.Metadata.Name == "Blackpoint").Value.GetOptimizer<Item>();
            }
            var data = new Data
            {
                PossibleOptions = new[] { new Option { ID = "ALWAYS" }, new Option { ID = "GARAGE" }, new Option { ID = "DECK" } },
                Items = new[]
                {
                    new Item { ItemID = "1", UniqueCode = "STUD", OptionString = "GARAGE OR DECK", Quantity = 12 },
                    new Item { ItemID = "2", UniqueCode = "NAIL", OptionString = "ALWAYS", Quantity = 40 },
                    new Item { ItemID = "3", UniqueCode = "STUD", OptionString = "GARAGE", Quantity = 2 },
                },
            };

            ITakeoffOptimizationResults<Item> result = optimizer.Optimize(data).Result;

            Assert.True(result.DidSucceed);
            var studs = result.Results.Where(r => r.Component.UniqueCode == "STUD").ToDictionary(r => r.OptionString, r => r.Quantity);
            Assert.Equal(new Dictionary<string, double> { { "GARAGE", 14 }, { "DECK", 12 }, { "GARAGE AND DECK", -12 } }, studs);
            Assert.Equal(40, result.Results.Single(r => r.Component.UniqueCode == "NAIL").Quantity);
        }
    }
}
