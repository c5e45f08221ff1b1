/*
 * Gives PageableResource over CutoffPhaseResource a named, non-generic type that adds no members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class CutoffPhasePageResource : PageableResource<CutoffPhaseResource>
    {
    }
}
