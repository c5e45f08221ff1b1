/*
 * Concrete page type of OptionResource records; it adds nothing to PageableResource.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class OptionPageResource : PageableResource<OptionResource>
    {
    }
}
