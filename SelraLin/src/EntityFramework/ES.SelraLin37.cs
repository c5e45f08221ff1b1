/*
 * Link row holding a UserID and a TypeID, keyed by its own PermissionUserLinkID rather than by
 * that pair.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("SecurityUserTypeLink")]
    [DataServiceKeyAttribute("PermissionUserLinkID")]
    public partial class SecurityUserTypeLink
    {
        public int PermissionUserLinkID { get; set; }
        public int UserID { get; set; }
        public int TypeID { get; set; }
    }
}
