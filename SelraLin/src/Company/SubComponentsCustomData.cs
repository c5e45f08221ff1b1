/*
 * Data service entity in set SubComponentsCustomData with a composite key of SubComponentID and
 * SubComponentsCustomFieldsID. Each pair identifies one StringValue, and both ends are reachable
 * through the two navigations.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("SubComponentID", "SubComponentsCustomFieldsID")]
	[EntitySet("SubComponentsCustomData")]
    public partial class SubComponentsCustomData
    {
    	public int SubComponentID { get; set; }
    	public int SubComponentsCustomFieldsID { get; set; }
    	public string StringValue { get; set; }
    
        /// <summary>
        /// This is virtual for proxy lazy loading; it stays null without proxies unless loaded or
        /// fixed up.
        /// </summary>
        public virtual SubComponents SubComponents { get; set; }
        public virtual SubComponentsCustomFields SubComponentsCustomFields { get; set; }
    }
}
