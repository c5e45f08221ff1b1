/*
 * Declares item group operations: a paged Get into ItemGroupPageResource, a by-id Get, Put/Post
 * that return the group, a Delete that returns StandardResult, and ETag lookups by id or page.
 */
using Galnetra.WebApi.Shared.Resources;


namespace Galnetra.WebApi.Shared.Interfaces
{
	public interface IItemGroupsHandler
	{
        ItemGroupPageResource Get(PageRequest pageRequest);
        ItemGroupResource Get(int id);
        ItemGroupResource Put(ItemGroupResource resource);
        ItemGroupResource Post(ItemGroupResource resource);
        StandardResult Delete(int id);
        ETagResource GetETagForItemGroup(int id);
        ETagPageResource GetETagsForItemGroups(PageRequest pageRequest);
	}
}
