/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to
 * ObjectClassCustomParameters entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class ObjectClassCustomParametersDAC : CompanyEntityFrameworkDAC<ObjectClassCustomParameters>
    {
    } 
}
