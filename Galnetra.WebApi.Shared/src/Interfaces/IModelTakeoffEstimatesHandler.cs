/*
 * Contract over ModelTakeoffEstimateResource: paged and by-id Get, Put and Post returning a
 * resource, and Delete by int id returning StandardResult.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IModelTakeoffEstimatesHandler
    {
        ModelTakeoffEstimatePageResource Get(PageRequest pageRequest);
        ModelTakeoffEstimateResource Get(int id);
        ModelTakeoffEstimateResource Put(ModelTakeoffEstimateResource resource);
        ModelTakeoffEstimateResource Post(ModelTakeoffEstimateResource resource);
        StandardResult Delete(int id);
    }
}
