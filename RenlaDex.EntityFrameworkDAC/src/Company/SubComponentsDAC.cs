/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to SubComponents
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class SubComponentsDAC : CompanyEntityFrameworkDAC<SubComponents>
    {
    } 
}
