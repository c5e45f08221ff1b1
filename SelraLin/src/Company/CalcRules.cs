/*
 * Data service entity in set CalcRules, keyed by RuleId, storing a Formula string and its
 * RuleDescription. The attribute's key name must match the property's casing exactly.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("RuleId")]
	[EntitySet("CalcRules")]
    public partial class CalcRules
    {
    	public int RuleId { get; set; }
    	public string Formula { get; set; }
    	public string RuleDescription { get; set; }
    }
}
