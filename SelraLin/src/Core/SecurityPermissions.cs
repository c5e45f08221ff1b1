/*
 * Data service entity for the SecurityPermissions set, one row per permission, keyed by the
 * PermissionKey string.
 */
using System.Data.Services.Common;

namespace SelraLin.Core
{
    [DataServiceKey("PermissionKey")]
    [EntitySet("SecurityPermissions")]
    public class SecurityPermissions
    {
        public string PermissionKey { get; set; }
        public string PermissionDescription { get; set; }
        public bool Active { get; set; }


    }
}
