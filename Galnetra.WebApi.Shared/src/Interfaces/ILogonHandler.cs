/*
 * Logon contract whose Post and LogonPersistant share one signature, LogonResource in,
 * LogonResultResource out.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface ILogonHandler
    {
        LogonResource Get();
        LogonResultResource Post(LogonResource resource);
        LogonResultResource LogonPersistant(LogonResource resource);
    }
}
