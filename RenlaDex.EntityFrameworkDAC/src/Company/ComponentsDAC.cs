/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to Components
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class ComponentsDAC : CompanyEntityFrameworkDAC<Components>
    {
    } 
}
