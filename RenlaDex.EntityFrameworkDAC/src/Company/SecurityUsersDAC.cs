/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to SecurityUsers
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class SecurityUsersDAC : CompanyEntityFrameworkDAC<SecurityUsers>
    {
    } 
}
