/*
 * Data service entity in set Location, keyed by integer LocationID, with text fields Location1 and
 * Description.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("LocationID")]
	[EntitySet("Location")]
    public partial class Location
    {
    	public int LocationID { get; set; }
    	public string Location1 { get; set; }
    	public string Description { get; set; }
    }
}
