/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to PackageInfo
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class PackageInfoDAC : CompanyEntityFrameworkDAC<PackageInfo>
    {
    } 
}
