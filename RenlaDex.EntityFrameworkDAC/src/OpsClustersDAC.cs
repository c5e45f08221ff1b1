/*
 * Closes the generic EntityFrameworkDAC over the OpsClusters entity, adding no members.
 */
using SelraLin.EntityFramework;

namespace RenlaDex.EntityFrameworkDAC
{
    public class OpsClustersDAC : EntityFrameworkDAC<SelraLin.EntityFramework.OpsClusters>
    {
        public OpsClustersDAC() : base() { }
    }
}
