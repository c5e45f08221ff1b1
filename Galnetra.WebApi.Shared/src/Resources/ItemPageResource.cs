/*
 * Concrete page of ItemResource records, returned by the paged Get of IItemsHandler.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ItemPageResource : PageableResource<ItemResource>
    {
    }
}
