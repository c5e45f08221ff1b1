/*
 * Describes one sub-component row, keyed by SubComponentID, for WCF Data Services. It holds stored
 * fields such as the quantity text and nullable links to a component, package, rule and condition.
 * It reaches custom data rows through SubComponentsCustomData and keeps evaluated values beside
 * the stored ones.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [EntitySet("SubComponents")]
    [DataServiceKey("SubComponentID")]
    public class SubComponents
    {
        /// <summary>
        /// Starts the custom data collection empty, so entries can be added to a new instance
        /// without a null check.
        /// </summary>
        public SubComponents()
        {
            this.SubComponentsCustomData = new HashSet<SubComponentsCustomData>();
        }
    
        public int SubComponentID { get; set; }
        public Nullable<int> ComponentID { get; set; }
        public string Quantity { get; set; }
        public Nullable<int> PackageID { get; set; }
        public Nullable<int> CalcRuleID { get; set; }
        public Nullable<int> ConditionID { get; set; }
        public string SubCompDescription { get; set; }
        public Nullable<int> BOMUseID { get; set; }
        public string Line_Number { get; set; }
        public string Drawing_ID { get; set; }
        public string Instruction { get; set; }
        public bool IsStockLength { get; set; }
        public string StockProperty { get; set; }

        public virtual ICollection<SubComponentsCustomData> SubComponentsCustomData { get; set; }

        public Components ChildComponent { get; set; }

        /// <summary>
        /// Held as a number, unlike Quantity, which is stored as text.
        /// </summary>
        public double EvaluatedQuantity { get; set; }

        public CalcRules CalculationRule { get; set; }

        public OptionStringConditions OptionString_Condition { get; set; }

        public string Evaluated_Line_Number { get; set; }

        public string Evaluated_Drawing_ID { get; set; }

        public string Evaluated_Instruction { get; set; }
    }
}
