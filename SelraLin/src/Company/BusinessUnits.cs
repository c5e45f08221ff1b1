/*
 * Data service entity in set BusinessUnits, keyed by BusinessUnitID, with a Name, a required
 * LevelID and a ParentBusinessUnitID that may be null.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("BusinessUnitID")]
	[EntitySet("BusinessUnits")]
    public partial class BusinessUnits
    {
    	public int BusinessUnitID { get; set; }
    	public string Name { get; set; }
    	public int LevelID { get; set; }
    	public Nullable<int> ParentBusinessUnitID { get; set; }
    }
}
