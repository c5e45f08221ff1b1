/*
 * Carries a version as a single string; unlike most records here, it has no Links.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class VersionResource
    {
        public string Version { get; set; }
    }
}
