/*
 * Data service entity in set MasterOptions, keyed by MasterOptionsID. It stores OptionLocationName
 * and OptionCategoryName as plain strings, not as ids, alongside OptionName and Description.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("MasterOptionsID")]
	[EntitySet("MasterOptions")]
    public partial class MasterOptions
    {
    	public int MasterOptionsID { get; set; }
    	public string OptionName { get; set; }
    	public string Description { get; set; }
    	public string OptionLocationName { get; set; }
    	public string OptionCategoryName { get; set; }
    }
}
