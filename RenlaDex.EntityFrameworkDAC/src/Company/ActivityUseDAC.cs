/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to ActivityUse
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class ActivityUseDAC : CompanyEntityFrameworkDAC<ActivityUse>
    {
    } 
}
