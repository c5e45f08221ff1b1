/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to OptionCategory
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class OptionCategoryDAC : CompanyEntityFrameworkDAC<OptionCategory>
    {
    } 
}
