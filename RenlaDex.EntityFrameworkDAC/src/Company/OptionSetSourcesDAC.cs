/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to OptionSetSources
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class OptionSetSourcesDAC : CompanyEntityFrameworkDAC<OptionSetSources>
    {
    } 
}
