/*
 * Declares the Components entity, which a data service exposes as the "Components" set keyed by
 * ComponentID. It holds a component's stored attributes alongside quantity, option-string and
 * activity fields. The class has no logic, so callers set and read the properties directly.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("Components")]
    [DataServiceKeyAttribute("ComponentID")]
    public partial class Components
    {
        /// <summary>
        /// ComponentID is the key named in the attribute above, so renaming it also means changing
        /// that attribute string.
        /// </summary>
        public int ComponentID { get; set; }
        public string UPMCode { get; set; }
        public string Description { get; set; }
        public Nullable<int> Unit { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public string Packaging { get; set; }
        public string Notes { get; set; }
        public Nullable<double> WasteFactor { get; set; }
        public Nullable<decimal> UnitCost { get; set; }
        public Nullable<double> StockLength { get; set; }
        public bool BOMPhase { get; set; }
        public bool Precut { get; set; }
        public bool RolloutLocation { get; set; }
        public bool RolloutUse { get; set; }
        public virtual Units Units { get; set; }
        public double Quantity { get; set; }
        public Category Category { get; set; }
        public Units UnitClass { get; set; }
        /// <summary>
        /// EvaluatedQuantity and EvaluatedRawQuantity are non-nullable doubles, so they read 0, not
        /// null, when never assigned.
        /// </summary>
        public double EvaluatedQuantity { get; set; }
        public double EvaluatedRawQuantity { get; set; }
        public Activity EvaluatedActivity { get; set; }
        public ActivityUse EvaluatedActivityUse { get; set; }
        public string CombinedOptionString { get; set; }
    }
}
