/*
 * Data service entity in set Activity, keyed by ActivityID, with text fields Activity1 and
 * Description and a required integer CategoryID.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("ActivityID")]
	[EntitySet("Activity")]
    public partial class Activity
    {
    	public int ActivityID { get; set; }
    	public string Activity1 { get; set; }
    	public string Description { get; set; }
    	public int CategoryID { get; set; }
    }
}
