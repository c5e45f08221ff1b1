/*
 * Data service entity in set SecurityUserTypeLink, keyed by PermissionUserLinkID, holding required
 * integers UserID and TypeID.
 */
namespace SelraLin.Company
{
    using System.Data.Services.Common;
    
    [DataServiceKey("PermissionUserLinkID")]
	[EntitySet("SecurityUserTypeLink")]
    public partial class SecurityUserTypeLink
    {
    	public int PermissionUserLinkID { get; set; }
    	public int UserID { get; set; }
    	public int TypeID { get; set; }
    }
}
