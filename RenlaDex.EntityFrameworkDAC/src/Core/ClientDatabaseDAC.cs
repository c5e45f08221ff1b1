/*
 * Applies CoreEntityFrameworkDAC's create, read, update and delete calls to ClientDatabase
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Core
{
    using SelraLin.Core;

    public class ClientDatabaseDAC : CoreEntityFrameworkDAC<ClientDatabase>
    {
    } 
}
