/*
 * Contract over OptionCategoryResource with paged Get, Get by int id, Put and Post that return the
 * resource, and Delete yielding StandardResult.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IOptionCategoriesHandler
    {
        OptionCategoryPageResource Get(PageRequest pageRequest);
        OptionCategoryResource Get(int id);
        OptionCategoryResource Put(OptionCategoryResource resource);
        OptionCategoryResource Post(OptionCategoryResource resource);
        StandardResult Delete(int id);
    }
}
