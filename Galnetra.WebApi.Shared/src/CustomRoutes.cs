/*
 * Holds route path constants; as const strings, their values are compiled into every caller.
 */
namespace Galnetra.WebApi.Shared
{
    public static class CustomRoutes
    {
        public const string LogonPersistant = "Logon/Persistant";
    }
}
