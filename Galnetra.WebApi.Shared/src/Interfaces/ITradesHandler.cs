/*
 * Trade contract with the shared members, ETag reads, and a per-trade page of purchasing
 * activities.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface ITradesHandler
    {
        TradePageResource Get(PageRequest pageRequest);
        TradeResource Get(int id);
        TradeResource Put(TradeResource resource);
        TradeResource Post(TradeResource resource);
        StandardResult Delete(int id);
        /// <summary>
        /// Returns the same page type as the paged Get in IPurchasingActivitiesHandler.
        /// </summary>
        PurchasingActivityPageResource GetPurchasingActivitiesForTrade(int id, PageRequest pageRequest);
        ETagPageResource GetETagsForTrade(PageRequest pageRequest);
        ETagResource GetETagForTrade(int id);
    }
}
