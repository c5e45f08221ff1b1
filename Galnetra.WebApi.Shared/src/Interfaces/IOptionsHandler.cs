/*
 * Option contract with the shared paged, by-id, Put, Post and Delete members.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IOptionsHandler
    {
        OptionPageResource Get(PageRequest pageRequest);
        OptionResource Get(int id);
        OptionResource Put(OptionResource resource);
        OptionResource Post(OptionResource resource);
        StandardResult Delete(int id);
        /// <summary>
        /// Maps an option id to one OptionCategoryResource.
        /// </summary>
        OptionCategoryResource GetForOption(int id);
    }
}
