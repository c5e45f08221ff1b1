/*
 * Data service entity in set IgnoreMissingMaterials, keyed by IgnoreID, holding a code string and
 * an optional ObjectClassID.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("IgnoreID")]
	[EntitySet("IgnoreMissingMaterials")]
    public partial class IgnoreMissingMaterials
    {
    	public int IgnoreID { get; set; }
    	public string AutodeskCode { get; set; }
    	public Nullable<int> ObjectClassID { get; set; }
    }
}
