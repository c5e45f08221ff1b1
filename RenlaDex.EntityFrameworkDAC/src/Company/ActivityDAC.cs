/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to Activity entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class ActivityDAC : CompanyEntityFrameworkDAC<Activity>
    {
    } 
}
