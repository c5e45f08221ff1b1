/*
 * Entity storing a calculation rule as a formula string with a description, keyed by RuleId.
 */
namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("CalcRules")]
    [System.Data.Services.Common.DataServiceKeyAttribute("RuleId")]
    public partial class CalcRules
    {

        public int RuleId { get; set; }

        public string Formula { get; set; }

        public string RuleDescription { get; set; }
    }
}
