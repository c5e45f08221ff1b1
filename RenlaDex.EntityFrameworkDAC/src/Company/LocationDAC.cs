/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to Location entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class LocationDAC : CompanyEntityFrameworkDAC<Location>
    {
    } 
}
