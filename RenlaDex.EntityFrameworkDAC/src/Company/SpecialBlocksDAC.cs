/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to SpecialBlocks
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class SpecialBlocksDAC : CompanyEntityFrameworkDAC<SpecialBlocks>
    {
    } 
}
