/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to Category entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class CategoryDAC : CompanyEntityFrameworkDAC<Category>
    {
    }
}
