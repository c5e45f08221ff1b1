/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to BusinessUnits
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class BusinessUnitsDAC : CompanyEntityFrameworkDAC<BusinessUnits>
    {
    } 
}
