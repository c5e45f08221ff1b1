/*
 * Purchasing activity contract: shared paged, by-id, Put, Post and Delete members, plus ETag reads
 * for one activity or a page.
 */
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Shared.Interfaces
{
    public interface IPurchasingActivitiesHandler
    {
        PurchasingActivityPageResource Get(PageRequest pageRequest);
        PurchasingActivityResource Get(int id);
        PurchasingActivityResource Put(PurchasingActivityResource resource);
        PurchasingActivityResource Post(PurchasingActivityResource resource);
        StandardResult Delete(int id);
        /// <summary>
        /// Returns a single ETagResource keyed by activity id.
        /// </summary>
        ETagResource GetETagForPurchasingActivity(int id);
        ETagPageResource GetETagsForPurchasingActivities(PageRequest pageRequest);
    }
}
