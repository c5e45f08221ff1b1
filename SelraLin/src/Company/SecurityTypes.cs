/*
 * Data service entity in set SecurityTypes, keyed by TypeID, with a TypeDescription string.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("TypeID")]
	[EntitySet("SecurityTypes")]
    public partial class SecurityTypes
    {
    	public int TypeID { get; set; }
    	public string TypeDescription { get; set; }
    }
}
