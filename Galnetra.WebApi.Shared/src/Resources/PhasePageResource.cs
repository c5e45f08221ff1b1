/*
 * Gives PageableResource over PhaseResource a named, non-generic type that adds no members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class PhasePageResource : PageableResource<PhaseResource>
    {
    }
}
