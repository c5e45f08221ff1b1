/*
 * Closes the generic EntityFrameworkDAC over the SecurityPermissions entity, adding no own
 * members.
 */
using SelraLin.EntityFramework;
namespace RenlaDex.EntityFrameworkDAC
{
    public class SecurityPermissionsDAC : EntityFrameworkDAC<SelraLin.EntityFramework.SecurityPermissions>
    {
        public SecurityPermissionsDAC() : base() { }
    }
}
