/*
 * Data service entity in set OptionCategory, whose key OptionCategoryID is a string rather than an
 * int, with name and description strings.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("OptionCategoryID")]
	[EntitySet("OptionCategory")]
    public partial class OptionCategory
    {
    	public string OptionCategoryID { get; set; }
    	public string OptionCategoryName { get; set; }
    	public string OptionCategoryDescription { get; set; }
    }
}
