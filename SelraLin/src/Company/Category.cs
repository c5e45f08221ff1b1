/*
 * Data service entity in set Category, keyed by CategoryID, with text fields Category1 and
 * Description and an optional DefaultActivityID.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("CategoryID")]
	[EntitySet("Category")]
    public partial class Category
    {
    	public int CategoryID { get; set; }
    	public string Category1 { get; set; }
    	public string Description { get; set; }
    	public Nullable<int> DefaultActivityID { get; set; }
    }
}
