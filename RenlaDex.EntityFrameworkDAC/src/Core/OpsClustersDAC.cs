/*
 * Applies CoreEntityFrameworkDAC's create, read, update and delete calls to OpsClusters entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Core
{
    using SelraLin.Core;

    public class OpsClustersDAC : CoreEntityFrameworkDAC<OpsClusters>
    {
    } 
}
