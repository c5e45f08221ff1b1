/*
 * Gives PageableResource over OptionCategoryResource a named, non-generic type that adds no
 * members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class OptionCategoryPageResource : PageableResource<OptionCategoryResource>
    {
    }
}
