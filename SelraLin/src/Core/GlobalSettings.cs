/*
 * Data service entity in set GlobalSettings whose key is the string SearchKey itself, so each
 * SearchKey identifies one Value.
 */
namespace SelraLin.Core
{
    using System.Data.Services.Common;
    
    [DataServiceKey("SearchKey")]
	[EntitySet("GlobalSettings")]
    public partial class GlobalSettings
    {
    	public string SearchKey { get; set; }
    	public string Value { get; set; }
    }
}
