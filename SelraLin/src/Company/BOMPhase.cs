/*
 * Data service entity in set BOMPhase, keyed by integer BOMPhaseID, with text fields BOMPhase1 and
 * Description.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("BOMPhaseID")]
	[EntitySet("BOMPhase")]
    public partial class BOMPhase
    {
    	public int BOMPhaseID { get; set; }
    	public string BOMPhase1 { get; set; }
    	public string Description { get; set; }
    }
}
