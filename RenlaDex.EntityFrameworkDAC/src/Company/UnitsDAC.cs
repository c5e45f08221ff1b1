/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to Units entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class UnitsDAC : CompanyEntityFrameworkDAC<Units>
    {
    } 
}
