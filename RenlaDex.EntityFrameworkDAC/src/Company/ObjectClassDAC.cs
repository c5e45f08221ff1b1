/*
 * Applies CompanyEntityFrameworkDAC's create, read, update and delete calls to ObjectClass
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Company
{
    using SelraLin.Company;

    public class ObjectClassDAC : CompanyEntityFrameworkDAC<ObjectClass>
    { 
    }
}
