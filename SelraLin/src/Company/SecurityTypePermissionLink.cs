/*
 * Data service entity in set SecurityTypePermissionLink, keyed by TypePermissionLinkID, holding an
 * integer TypeID with a string PermissionKey.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("TypePermissionLinkID")]
	[EntitySet("SecurityTypePermissionLink")]
    public partial class SecurityTypePermissionLink
    {
    	public int TypePermissionLinkID { get; set; }
    	public int TypeID { get; set; }
    	public string PermissionKey { get; set; }
    }
}
