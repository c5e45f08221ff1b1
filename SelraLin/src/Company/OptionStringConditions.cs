/*
 * Data service entity in set OptionStringConditions, keyed by ConditionID, holding an OptionString
 * and its ConditionDescription as text.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("ConditionID")]
	[EntitySet("OptionStringConditions")]
    public partial class OptionStringConditions
    {
    	public int ConditionID { get; set; }
    	public string OptionString { get; set; }
    	public string ConditionDescription { get; set; }
    }
}
