/*
 * Concrete page type of UnitResource records, with no added members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class UnitPageResource : PageableResource<UnitResource>
    {
    }
}
