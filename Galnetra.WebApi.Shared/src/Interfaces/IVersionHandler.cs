/*
 * Exposes one parameterless Get that returns a VersionResource.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IVersionHandler
    {
        VersionResource Get();
    }
}
