/*
 * Data service entity in set OptionLocation, whose key OptionLocationID is a string rather than an
 * int, with name and description strings.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("OptionLocationID")]
	[EntitySet("OptionLocation")]
    public partial class OptionLocation
    {
    	public string OptionLocationID { get; set; }
    	public string OptionLocationName { get; set; }
    	public string OptionLocationDescription { get; set; }
    }
}
