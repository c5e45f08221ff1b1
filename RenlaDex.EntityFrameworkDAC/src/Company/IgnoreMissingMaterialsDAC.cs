/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to
 * IgnoreMissingMaterials entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class IgnoreMissingMaterialsDAC : CompanyEntityFrameworkDAC<IgnoreMissingMaterials>
    {
    } 
}
