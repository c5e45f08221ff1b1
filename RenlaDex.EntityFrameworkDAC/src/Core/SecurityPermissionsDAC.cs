/*
 * Closes the generic CoreEntityFrameworkDAC over SecurityPermissions, adding nothing beyond an
 * empty constructor.
 */
using SelraLin.Core;


namespace RenlaDex.EntityFrameworkDAC.Core
{
    public class SecurityPermissionsDAC: CoreEntityFrameworkDAC<SecurityPermissions>
    {
        public SecurityPermissionsDAC()
        {
            
        }
    }
}
