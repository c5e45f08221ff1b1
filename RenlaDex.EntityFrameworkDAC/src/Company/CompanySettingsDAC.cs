/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to CompanySettings
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class CompanySettingsDAC : CompanyEntityFrameworkDAC<CompanySettings>
    {
    } 
}
