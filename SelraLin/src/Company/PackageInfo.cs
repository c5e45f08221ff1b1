/*
 * Data service entity in set PackageInfo, keyed by PackageID. It has description, code and notes
 * strings, an optional ParentObjectClassID, and a ModifyTimeStamp that is null when no time is
 * stored.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("PackageID")]
	[EntitySet("PackageInfo")]
    public partial class PackageInfo
    {
    	public int PackageID { get; set; }
    	public string PackageDescription { get; set; }
    	public Nullable<int> ParentObjectClassID { get; set; }
    	public string AutodeskCode { get; set; }
    	public string Notes { get; set; }
    	public Nullable<System.DateTime> ModifyTimeStamp { get; set; }
    }
}
