/*
 * Wraps the unit endpoints of a web API in typed calls: list pages, single units, create, update,
 * delete, and ETag lookups for pages or single units. Each async method builds a URL from
 * ResourceRoot and sends one request through the HttpClient from BaseClient. It deserializes the
 * body only when the status is a success; any other status yields null rather than an exception.
 * Each sync method runs its async twin on the thread pool and blocks for the result. The class
 * declares no fields of its own, so calls share nothing beyond what BaseClient holds.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    public class UnitsClient : BaseClient, IUnitsHandler
    {
        public UnitPageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default",
            string sortDirection = "Default")
        {
            // .Result blocks the calling thread until the request completes on the thread pool,
            // and faults arrive wrapped in AggregateException.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<UnitPageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0,
            string sort = "Default", string sortDirection = "Default")
        {
            // Stays null when the status code is not a success, so callers must check for null on
            // 404, 500 and similar. Transport failures still throw from HttpClient.GetAsync.
            UnitPageResource result = null;
            // Values are URL encoded, so a filter or sort holding '&', '=' or '#' stays one value.
            // With the defaults the query reads
            // filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            var url = $"{ResourceRoot}?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            var response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<UnitPageResource>();

            return result;
        }

        /// <summary>
        /// Uses the same blocking pattern as the five-argument Get. A null pageRequest throws
        /// NullReferenceException inside GetAsync, which surfaces here wrapped in
        /// AggregateException.
        /// </summary>
        public UnitPageResource Get(PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        public async Task<UnitPageResource> GetAsync(PageRequest pageRequest)
        {
            UnitPageResource result = null;

            // Query keys here are capitalized (Filter, Take, Skip, Sort, SortDirection), unlike
            // the lowercase keys in the other list overload. Take and Skip are integers and are
            // sent without encoding.
            var url = $"{ResourceRoot}?Filter={WebUtility.UrlEncode(pageRequest.Filter)}&Take={pageRequest.Take}&Skip={pageRequest.Skip}&Sort={WebUtility.UrlEncode(pageRequest.Sort)}&SortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            var response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<UnitPageResource>();

            return result;
        }

        public UnitResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<UnitResource> GetAsync(int id)
        {
            UnitResource result = null;
            // The id goes into the path, so id 42 requests ResourceRoot/42.
            string url = $"{ResourceRoot}/{id}";
            var response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<UnitResource>();

            return result;
        }

        public UnitResource Put(UnitResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        public async Task<UnitResource> PutAsync(UnitResource resource)
        {
            UnitResource result = null;
            // The URL carries no id, so which unit changes is carried only by the serialized
            // resource in the body.
            var url = $"{ResourceRoot}";
            // PutAsJsonAsync sends the resource as JSON, and a successful response body is read
            // back as a UnitResource.
            var response = await HttpClient.PutAsJsonAsync(url, resource);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<UnitResource>();

            return result;
        }

        public UnitResource Post(UnitResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<UnitResource> PostAsync(UnitResource resource)
        {
            UnitResource result = null;
            var url = $"{ResourceRoot}";
            // Create uses the same root URL as update; the two differ only by POST versus PUT.
            var response = await HttpClient.PostAsJsonAsync(url, resource);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<UnitResource>();

            return result;
        }

        public StandardResult Delete(int id)
        {
            return Task.Run(() => DeleteAsync(id)).Result;
        }

        public async Task<StandardResult> DeleteAsync(int id)
        {
            StandardResult result = null;
            string url = $"{ResourceRoot}/{id}";
            // Success yields the StandardResult from the response body, and any other status
            // yields null.
            var response = await HttpClient.DeleteAsync(url);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<StandardResult>();

            return result;
        }

        /// <summary>
        /// This blocking wrapper is named differently from its async twin, GetETagsAsync.
        /// </summary>
        public ETagPageResource GetETagsForUnits(string filter = "All", int take = 1024, int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default",
            string sortDirection = "Default")
        {
            ETagPageResource result = null;
            // Uses the same query as the unit list but under the ETags sub-path, so id-free
            // defaults give
            // ResourceRoot/ETags?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            var url = $"{ResourceRoot}/ETags?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            var response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ETagPageResource>();

            return result;
        }

        public ETagPageResource GetETagsForUnits(PageRequest pageRequest)
        {
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            ETagPageResource result = null;

            // Unlike the unit-list PageRequest overload, the keys here are lowercase and match the
            // five-argument ETag call.
            var url = $"{ResourceRoot}/ETags?filter={WebUtility.UrlEncode(pageRequest.Filter)}&take={pageRequest.Take}&skip={pageRequest.Skip}&sort={WebUtility.UrlEncode(pageRequest.Sort)}&sortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            var response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ETagPageResource>();

            return result;
        }

        public ETagResource GetETagForUnit(int id)
        {
            return Task.Run(() => GetETagForUnitAsync(id)).Result;
        }

        public async Task<ETagResource> GetETagForUnitAsync(int id)
        {
            ETagResource result = null;
            // The per-unit ETag sits beneath the unit path, so id 42 gives ResourceRoot/42/ETag.
            string url = $"{ResourceRoot}/{id}/ETag";
            var response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ETagResource>();

            return result;
        }
    }
}
