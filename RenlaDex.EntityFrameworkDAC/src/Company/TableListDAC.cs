/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to TableList entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class TableListDAC : CompanyEntityFrameworkDAC<TableList>
    {
    } 
}
