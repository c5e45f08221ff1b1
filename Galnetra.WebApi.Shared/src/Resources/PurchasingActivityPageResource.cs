/*
 * Concrete page type of PurchasingActivityResource records, with no added members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class PurchasingActivityPageResource : PageableResource<PurchasingActivityResource>
    {
    }
}
