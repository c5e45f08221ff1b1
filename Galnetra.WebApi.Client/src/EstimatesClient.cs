/*
 * Exposes the takeoff estimates REST resource using the same pattern as DivisionsClient. Async
 * methods build a URI under ResourceRoot, send one request on the inherited HttpClient and
 * deserialize only 2xx responses, returning default otherwise. Synchronous wrappers block on those
 * methods from the thread pool. Lists are paged by query parameters, single estimates are fetched
 * or deleted by id, and writes send a worksheet but read back an estimate.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    public class EstimatesClient : BaseClient, IEstimatesHandler
    {
        public TakeoffEstimatePageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // This runs on the thread pool and blocks on .Result, and exceptions arrive as
            // AggregateException.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<TakeoffEstimatePageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // Left as default for any non-2xx status, so callers cannot see which status code was
            // returned.
            var result = default(TakeoffEstimatePageResource);
            // Query values are URL encoded, so reserved characters in filter or sort reach the
            // server intact.
            var uri = $"{ResourceRoot}?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<TakeoffEstimatePageResource>();
            }

            return result;
        }

        public TakeoffEstimatePageResource Get(PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        /// <summary>
        /// A null pageRequest throws while the URI is built, which faults the returned task without
        /// sending a request.
        /// </summary>
        public async Task<TakeoffEstimatePageResource> GetAsync(PageRequest pageRequest)
        {
            var result = default(TakeoffEstimatePageResource);
			// Query names here start with a capital letter (Filter, Take, Skip, ...), while the
			// separate-argument overload sends lower-case names.
			var uri = $"{ResourceRoot}?Filter={WebUtility.UrlEncode(pageRequest.Filter)}&Take={pageRequest.Take}&Skip={pageRequest.Skip}&Sort={WebUtility.UrlEncode(pageRequest.Sort)}&SortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<TakeoffEstimatePageResource>();
            }

            return result;
        }

        public TakeoffEstimateResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<TakeoffEstimateResource> GetAsync(int id)
        {
            var result = default(TakeoffEstimateResource);
            // For example, id 5 gives ResourceRoot/5, and DeleteAsync uses the same path.
            var uri = $"{ResourceRoot}/{id}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<TakeoffEstimateResource>();
            }

            return result;
        }

        /// <summary>
        /// The body sent and the body read back are different types: a TakeoffWorksheetResource
        /// goes out and a TakeoffEstimateResource comes back.
        /// </summary>
        public TakeoffEstimateResource Put(TakeoffWorksheetResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        public async Task<TakeoffEstimateResource> PutAsync(TakeoffWorksheetResource resource)
        {
            var result = default(TakeoffEstimateResource);
            // The path carries no id, so any identity of the estimate being updated has to travel
            // inside the worksheet body.
            var uri = $"{ResourceRoot}";
            var httpResponse = await HttpClient.PutAsJsonAsync<TakeoffWorksheetResource>(uri,resource);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<TakeoffEstimateResource>();

            }
            return result;
        }

        public TakeoffEstimateResource Post(TakeoffWorksheetResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<TakeoffEstimateResource> PostAsync(TakeoffWorksheetResource resource)
        {
            var result = default(TakeoffEstimateResource);
            var uri = $"{ResourceRoot}";
            // Sends the same JSON-serialized worksheet to the same URI as PutAsync; only the verb
            // differs.
            var httpResponse = await HttpClient.PostAsJsonAsync<TakeoffWorksheetResource>(uri, resource);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<TakeoffEstimateResource>();

            }
            return result;
        }

        public StandardResult Delete(int id)
        {
            return Task.Run(() => DeleteAsync(id)).Result;
        }

        public async Task<StandardResult> DeleteAsync(int id)
        {
            var result = default(StandardResult);
            var uri = $"{ResourceRoot}/{id}";
            // On a 2xx response the body is read as a StandardResult; any other status returns
            // default.
            var httpResponse = await HttpClient.DeleteAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<StandardResult>();
            }
            return result;
        }

    }
}
