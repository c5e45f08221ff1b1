/*
 * Gives PageableResource over SubdivisionResource a named, non-generic type that adds no members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class SubdivisionPageResource : PageableResource<SubdivisionResource>
    {
    }
}
