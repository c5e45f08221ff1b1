/*
 * Concrete page type of ModelResource records; it adds nothing to PageableResource.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ModelPageResource : PageableResource<ModelResource>
    {
    }
}
