/*
 * Declares item operations over ItemResource: paged and by-id Get, Put/Post that return the item,
 * a Delete that returns StandardResult, and ETag lookups by id or page.
 */
using Galnetra.WebApi.Shared.Resources;


namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IItemsHandler
    {
        ItemPageResource Get(PageRequest pageRequest);
        ItemResource Get(int id);
        ItemResource Put(ItemResource resource);
        ItemResource Post(ItemResource resource);
        StandardResult Delete(int id);
        ETagPageResource GetETagsForItems(PageRequest pageRequest);
        ETagResource GetETagForItem(int id);
    }
}
