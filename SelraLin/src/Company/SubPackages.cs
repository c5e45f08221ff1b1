/*
 * Data service entity in set SubPackages, keyed by SubPackageID, with a Quantity string and
 * nullable ids: PackageID, MiniPackageID, CalcRuleID, ConditionID and BOMUseID.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("SubPackageID")]
	[EntitySet("SubPackages")]
    public partial class SubPackages
    {
    	public int SubPackageID { get; set; }
    	public Nullable<int> PackageID { get; set; }
    	public string Quantity { get; set; }
    	public Nullable<int> MiniPackageID { get; set; }
    	public Nullable<int> CalcRuleID { get; set; }
    	public Nullable<int> ConditionID { get; set; }
    	public Nullable<int> BOMUseID { get; set; }
    }
}
