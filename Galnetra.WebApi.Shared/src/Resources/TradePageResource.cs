/*
 * Concrete page type of TradeResource records, with no added members.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public class TradePageResource : PageableResource<TradeResource>
    {
    }
}
