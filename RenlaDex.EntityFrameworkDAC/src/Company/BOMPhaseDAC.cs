/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to BOMPhase entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class BOMPhaseDAC : CompanyEntityFrameworkDAC<BOMPhase>
    {
    } 
}
