/*
 * Gives PageableResource over JobEstimateResource a named, non-generic type that adds no members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class JobEstimatePageResource : PageableResource<JobEstimateResource>
    {
    }
}
