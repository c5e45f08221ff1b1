/*
 * Permission definition for "SecurityPermissions", keyed by the string PermissionKey, with a
 * description and an Active flag that is false unless set.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services;
    using System.Data.Services.Common;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    [EntitySetAttribute("SecurityPermissions")]
    [DataServiceKeyAttribute("PermissionKey")]
    public partial class SecurityPermissions
    {
        public string PermissionKey { get; set; }
        public string PermissionDescription { get; set; }
        public bool Active { get; set; }
    }
}
