/*
 * Same five-member shape as the other handlers, over ModelResource, plus a paged option listing.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IModelsHandler
    {
        ModelPageResource Get(PageRequest pageRequest);
        ModelResource Get(int id);
        ModelResource Put(ModelResource resource);
        ModelResource Post(ModelResource resource);
        StandardResult Delete(int id);
        /// <summary>
        /// Pairs a model id with a PageRequest.
        /// </summary>
        OptionPageResource GetOptionsForModel(int id, PageRequest pageRequest);
    }
}
