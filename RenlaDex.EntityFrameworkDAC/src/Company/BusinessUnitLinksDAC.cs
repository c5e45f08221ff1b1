/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to BusinessUnitLinks
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class BusinessUnitLinksDAC : CompanyEntityFrameworkDAC<BusinessUnitLinks>
    {
    } 
}
