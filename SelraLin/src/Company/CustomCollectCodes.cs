/*
 * Data service entity in set CustomCollectCodes, keyed by CustomCodeID, holding an optional
 * ObjectClassID with StyleFilter and CodeFormat strings.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("CustomCodeID")]
	[EntitySet("CustomCollectCodes")]
    public partial class CustomCollectCodes
    {
    	public int CustomCodeID { get; set; }
    	public Nullable<int> ObjectClassID { get; set; }
    	public string StyleFilter { get; set; }
    	public string CodeFormat { get; set; }
    }
}
