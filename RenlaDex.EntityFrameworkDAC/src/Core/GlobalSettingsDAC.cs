/*
 * Applies CoreEntityFrameworkDAC's create, read, update and delete calls to GlobalSettings
 * entities.
 */
namespace RenlaDex.EntityFrameworkDAC.Core
{
    using SelraLin.Core;

    public class GlobalSettingsDAC : CoreEntityFrameworkDAC<GlobalSettings>
    {
    } 
}
