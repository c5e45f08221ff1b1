/*
 * Link row holding a TypeID and a PermissionKey, whose types match the keys of SecurityTypes and
 * SecurityPermissions. It has its own key, TypePermissionLinkID.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("SecurityTypePermissionLink")]
    [DataServiceKeyAttribute("TypePermissionLinkID")]
    public partial class SecurityTypePermissionLink
    {
        public int TypePermissionLinkID { get; set; }
        public int TypeID { get; set; }
        public string PermissionKey { get; set; }
    }
}
