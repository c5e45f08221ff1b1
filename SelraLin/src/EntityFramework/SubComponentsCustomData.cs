/*
 * Holds one string value for one custom field of one sub-component.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services.Common;
    
    [EntitySet("SubComponentsCustomData")]
    [DataServiceKey(new string[] {"SubComponentID","SubComponentsCustomFieldsID"})]
    public class SubComponentsCustomData
    {
        public int SubComponentID { get; set; }
        public int SubComponentsCustomFieldsID { get; set; }
        public string StringValue { get; set; }
    
        public virtual SubComponents SubComponents { get; set; }
        public virtual SubComponentsCustomFields SubComponentsCustomFields { get; set; }
    }
}
