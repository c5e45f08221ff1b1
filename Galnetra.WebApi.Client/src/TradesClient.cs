/*
 * Wraps HTTP calls to a trades endpoint rooted at ResourceRoot, sending each request through the
 * HttpClient inherited from BaseClient and reading response bodies with the ReadAsAsync formatters
 * from System.Net.Http.Formatting. Each operation has an async method that builds the URI, awaits
 * the request and reads the body only on a success status. Each also has a synchronous twin that
 * runs the async method on the thread pool and blocks on its Result. A non-success status yields
 * null instead of an exception, so every result must be null-checked. Paged reads take either
 * separate filter, take, skip, sort and direction arguments or a PageRequest holding the same
 * values.
 */
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;


namespace Galnetra.WebApi.Client
{
    /// <summary>
    /// ResourceRoot and HttpClient come from BaseClient, and every URI below is ResourceRoot
    /// followed by text that the format strings supply, including their own leading slash, so
    /// ResourceRoot decides the final address.
    /// </summary>
    public class TradesClient : BaseClient, ITradesHandler
    {
        public TradePageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // Task.Run starts the async call on a thread-pool thread before blocking, so its
            // awaits do not try to resume on the caller's synchronization context. Any failure
            // surfaces from Result wrapped in an AggregateException.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<TradePageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            TradePageResource result = null;

            // With the defaults the query reads
            // "?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default". Text values are
            // URL encoded.
            var requestUri = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            // Only a 2xx status is deserialized. Any other status drops the body and returns null,
            // so a missing page and a server error look the same to the caller.
            if (response.IsSuccessStatusCode)
            {
                var resource = await response.Content.ReadAsAsync<TradePageResource>();
                result = resource;
            }
            return result;
        }

        public TradePageResource Get(PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }
        public async Task<TradePageResource> GetAsync(PageRequest pageRequest)
        {
            TradePageResource result = null;

            // Same query as the plain overload, built from the PageRequest properties under
            // capitalized parameter names. A null pageRequest throws NullReferenceException here,
            // before any request is sent.
            var requestUri = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                var resource = await response.Content.ReadAsAsync<TradePageResource>();
                result = resource;
            }
            return result;
        }

        public TradeResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }
        public async Task<TradeResource> GetAsync(int id)
        {
            TradeResource result = null;

            // For id 42 the URI is ResourceRoot followed by "/42".
            var requestUri = string.Format("{0}/{1}", ResourceRoot, id);
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            // A failed lookup, for example an unknown id answered with a non-success status,
            // returns null rather than throwing.
            if (response.IsSuccessStatusCode)
            {
                var resource = await response.Content.ReadAsAsync<TradeResource>();
                result = resource;
            }

            return result;
        }

        public TradeResource Put(TradeResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }
        public async Task<TradeResource> PutAsync(TradeResource resource)
        {
            TradeResource result = null;

            // PUT goes to the collection root with no id segment, so the trade being updated is
            // identified only by data inside the serialized resource.
            var requestUri = string.Format("{0}", ResourceRoot);
            // The resource is sent as a JSON body. The value returned below is the TradeResource
            // the server sends back, not the object passed in.
            HttpResponseMessage response = await HttpClient.PutAsJsonAsync(requestUri, resource);

            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsAsync<TradeResource>();
                result = content;
            }

            return result;
        }

        public TradeResource Post(TradeResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }
        public async Task<TradeResource> PostAsync(TradeResource resource)
        {
            TradeResource result = null;

            // POST also targets the collection root. On success the caller gets the server's
            // returned TradeResource, which may carry values such as an id that the sent object
            // lacked.
            var requestUri = string.Format("{0}", ResourceRoot);
            HttpResponseMessage response = await HttpClient.PostAsJsonAsync(requestUri, resource);

            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsAsync<TradeResource>();
                result = content;
            }

            return result;
        }

        public StandardResult Delete(int id)
        {
            return Task.Run(() => DeleteAsync(id)).Result;
        }
        public async Task<StandardResult> DeleteAsync(int id)
        {
            StandardResult result = null;

            var requestUri = string.Format("{0}/{1}", ResourceRoot, id);
            // DELETE uses the same ResourceRoot/{id} path as the single-trade read. The
            // StandardResult comes from the response body and is null on any non-success status.
            HttpResponseMessage response = await HttpClient.DeleteAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsAsync<StandardResult>();
                result = content;
            }

            return result;
        }

        #region ---------------------- PurchasingActivities ------------------------------------------------------------

        public PurchasingActivityPageResource GetPurchasingActivitiesForTrade(int id, string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return Task.Run(() => GetPurchasingActivitiesForTradeAsync(id, filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<PurchasingActivityPageResource> GetPurchasingActivitiesForTradeAsync(int id, string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            PurchasingActivityPageResource result = null;

            // With id 7 and the defaults the URI is ResourceRoot +
            // "/7/PurchasingActivities?Filter=All&Take=1024&Skip=0&sort=Default&sortDirection=Default".
            // Filter, sort and sortDirection are URL encoded; the integers are not.
            var requestUri = string.Format("{0}/{1}/PurchasingActivities?Filter={2}&Take={3}&Skip={4}&sort={5}&sortDirection={6}", ResourceRoot, id, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {

                var resource = await response.Content.ReadAsAsync<PurchasingActivityPageResource>();
                result = resource;
            }
            return result;
        }

        public PurchasingActivityPageResource GetPurchasingActivitiesForTrade(int id, PageRequest pageRequest)
        {
            return Task.Run(() => GetPurchasingActivitiesForTradeAsync(id, pageRequest)).Result;
        }
        public async Task<PurchasingActivityPageResource> GetPurchasingActivitiesForTradeAsync(int id, PageRequest pageRequest)
        {
            PurchasingActivityPageResource result = null;

            // Same nested path as the overload above, with Filter, Take, Skip, Sort and
            // SortDirection taken from pageRequest.
            var requestUri = string.Format("{0}/{1}/PurchasingActivities?Filter={2}&Take={3}&Skip={4}&Sort={5}&SortDirection={6}", ResourceRoot, id, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                var resource = await response.Content.ReadAsAsync<PurchasingActivityPageResource>();
                result = resource;
            }
            return result;
        }
        #endregion

        #region ---------------------- ETags ------------------------------------------------------------------

        public ETagPageResource GetETagsForTrade(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // The synchronous name differs from its async partner, but it only delegates to
            // GetETagsAsync with the same arguments.
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            ETagPageResource result = null;

            // This path has no trade id segment. It requests ResourceRoot + "/ETags" with the
            // paging query, so nothing in the request limits the results to one trade.
            var requestUri = string.Format("{0}/ETags?Filter={1}&Take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                var resource = await response.Content.ReadAsAsync<ETagPageResource>();
                result = resource;
            }
            return result;
        }

        public ETagPageResource GetETagsForTrade(PageRequest pageRequest)
        {
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }
        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            ETagPageResource result = null;

            // Same ETags path as above, filled from pageRequest; only the query parameter casing
            // differs from the plain overload.
            var requestUri = string.Format("{0}/ETags?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                var resource = await response.Content.ReadAsAsync<ETagPageResource>();
                result = resource;
            }
            return result;
        }

        public ETagResource GetETagForTrade(int id)
        {
            return Task.Run(() => GetETagForTradeAsync(id)).Result;
        }
        public async Task<ETagResource> GetETagForTradeAsync(int id)
        {
            ETagResource result = null;

            // A single ETag is addressed under the trade's own path, for id 42 ResourceRoot +
            // "/42/ETag".
            var requestUri = string.Format("{0}/{1}/ETag", ResourceRoot, id);

            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            // As in every method here, a non-success status returns null, so a missing ETag cannot
            // be told apart from a failed call.
            if (response.IsSuccessStatusCode)
            {
                var resource = await response.Content.ReadAsAsync<ETagResource>();
                result = resource;
            }
            return result;
        }
        #endregion
    }
}
