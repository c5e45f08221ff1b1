/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to OptionLocation
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class OptionLocationDAC : CompanyEntityFrameworkDAC<OptionLocation>
    {
    } 
}
