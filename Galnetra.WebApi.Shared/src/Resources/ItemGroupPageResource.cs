/*
 * Concrete page type of ItemGroupResource records; all of its members come from PageableResource.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ItemGroupPageResource : PageableResource<ItemGroupResource>
    {
    }
}
