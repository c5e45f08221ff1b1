/*
 * Gives PageableResource over ModelTakeoffEstimateResource a named, non-generic type that adds no
 * members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ModelTakeoffEstimatePageResource : PageableResource<ModelTakeoffEstimateResource>
    {
    }
}
