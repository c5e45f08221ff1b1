/*
 * Data class for "OptionStringConditions", keyed by ConditionID, pairing an OptionString with its
 * ConditionDescription text.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("OptionStringConditions")]
    [DataServiceKeyAttribute("ConditionID")]
    public partial class OptionStringConditions
    {
        public int ConditionID { get; set; }
        public string OptionString { get; set; }
        public string ConditionDescription { get; set; }
    }
}
