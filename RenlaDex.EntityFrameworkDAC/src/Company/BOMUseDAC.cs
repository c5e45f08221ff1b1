/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to BOMUse entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class BOMUseDAC : CompanyEntityFrameworkDAC<BOMUse>
    {
    } 
}
