/*
 * Data service entity in set BOMUse, keyed by integer BOMUseID, with text fields BOMUse1 and
 * Description.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("BOMUseID")]
	[EntitySet("BOMUse")]
    public partial class BOMUse
    {
    	public int BOMUseID { get; set; }
    	public string BOMUse1 { get; set; }
    	public string Description { get; set; }
    }
}
