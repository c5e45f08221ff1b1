/*
 * Describes one sub-package row keyed by SubPackageID. It holds nullable IDs for a package, mini
 * package, calculation rule, condition and BOM use, along with the matching object properties.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services.Common;
    
    [EntitySet("SubPackages")]
    [DataServiceKey("SubPackageID")]
    public class SubPackages
    {
        public int SubPackageID { get; set; }
        public Nullable<int> PackageID { get; set; }
        public string Quantity { get; set; }
        public Nullable<int> MiniPackageID { get; set; }
        public Nullable<int> CalcRuleID { get; set; }
        public Nullable<int> ConditionID { get; set; }
        public Nullable<int> BOMUseID { get; set; }

        public PackageInfo ChildPackage { get; set; }

        public CalcRules CalculationRule { get; set; }

        /// <summary>
        /// Numeric counterpart to the text Quantity field.
        /// </summary>
        public double EvaluatedQuantity { get; set; }

        public OptionStringConditions OptionString_Condition { get; set; }
    }
}
