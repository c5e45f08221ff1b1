/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to
 * OptionStringConditions entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class OptionStringConditionsDAC : CompanyEntityFrameworkDAC<OptionStringConditions>
    {
    } 
}
