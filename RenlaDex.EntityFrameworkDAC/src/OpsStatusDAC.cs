/*
 * Closes the generic EntityFrameworkDAC over the OpsStatus entity, adding no members.
 */
using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    public class OpsStatusDAC : EntityFrameworkDAC<SelraLin.EntityFramework.OpsStatus>
    {
        public OpsStatusDAC() : base() { }
    }
}
