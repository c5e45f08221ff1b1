/*
 * Gives PageableResource over ETagResource a named, non-generic type that adds no members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class ETagPageResource : PageableResource<ETagResource>
    {
    }
}
