/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to SubPackages
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class SubPackagesDAC : CompanyEntityFrameworkDAC<SubPackages>
    {
    } 
}
