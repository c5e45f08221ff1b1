/*
 * Closes the generic CoreEntityFrameworkDAC over OpsStatus, adding only an empty constructor.
 */
using SelraLin.Core;


namespace RenlaDex.EntityFrameworkDAC.Core
{
    public class OpsStatusDAC: CoreEntityFrameworkDAC<OpsStatus>
    {
        public OpsStatusDAC()
        {
            
        }
    }
}
