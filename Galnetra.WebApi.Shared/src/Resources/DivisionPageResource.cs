/*
 * Gives PageableResource over DivisionResource a named, non-generic type that adds no members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class DivisionPageResource : PageableResource<DivisionResource>
    {
    }
}
