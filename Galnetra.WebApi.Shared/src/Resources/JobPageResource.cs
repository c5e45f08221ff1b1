/*
 * Gives PageableResource over JobResource a named, non-generic type that adds no members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class JobPageResource : PageableResource<JobResource>
    { 
    }
}
