/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to MasterOptions
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class MasterOptionsDAC : CompanyEntityFrameworkDAC<MasterOptions>
    {
    } 
}
