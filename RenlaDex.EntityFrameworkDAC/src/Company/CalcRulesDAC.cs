/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to CalcRules entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class CalcRulesDAC : CompanyEntityFrameworkDAC<CalcRules>
    {
    } 
}
