/*
 * Wraps the divisions REST resource in typed calls. Each async method builds a URI under
 * ResourceRoot and sends one request through the inherited HttpClient. It deserializes the body
 * only when the status is 2xx and otherwise returns the type's default. Each synchronous method
 * runs its async counterpart on the thread pool and blocks for the result. Paged queries send
 * filter, take, skip, sort and sortDirection as query parameters, either as separate arguments or
 * from a PageRequest, while single divisions, their ETags, jobs and subdivisions are addressed by
 * an integer id in the path.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    /// <summary>
    /// ResourceRoot and HttpClient are inherited from BaseClient, and every URI built below is
    /// relative to ResourceRoot.
    /// </summary>
    public class DivisionsClient : BaseClient, IDivisionsHandler
    {
        /// <summary>
        /// The defaults ask for the first 1024 rows (skip 0) with filter "All" and sort "Default";
        /// these strings are sent as they are, so what they select is decided by the server.
        /// </summary>
        public DivisionPageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // This runs on the thread pool and blocks on .Result, so the awaits need no
            // synchronization context of the caller, and faults arrive wrapped in
            // AggregateException.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<DivisionPageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // Stays default when the status is not 2xx, so a missing division, a rejected query
            // and a server error all give the same result, and the status code itself is not
            // returned.
            var result = default(DivisionPageResource);
            // Values are URL encoded, so a filter or sort containing '&', '=', '#' or spaces
            // reaches the server whole. For example, filter "a&b" is sent as filter=a%26b.
            var uri = $"{ResourceRoot}?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            // Transport failures such as an unreachable host surface as exceptions from this await
            // rather than as a default result.
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                // ReadAsAsync chooses a media-type formatter from the response Content-Type, so a
                // 2xx body that no formatter can read raises an exception instead of returning
                // default.
                result = await httpResponse.Content.ReadAsAsync<DivisionPageResource>();
            }

            return result;
        }

        /// <summary>
        /// Same request as the string overload, with the paging values taken from a PageRequest.
        /// </summary>
        public DivisionPageResource Get(PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        public async Task<DivisionPageResource> GetAsync(PageRequest pageRequest)
        {
            // A null pageRequest throws NullReferenceException while the URI is built, which
            // faults the returned task before any request is sent.
            var result = default(DivisionPageResource);
			// Query names here start with a capital letter, while the other list URIs in this
			// class use lower-case names; for example Take 50 and Skip 100 give
			// ...&Take=50&Skip=100&....
			var uri = $"{ResourceRoot}?Filter={WebUtility.UrlEncode(pageRequest.Filter)}&Take={pageRequest.Take}&Skip={pageRequest.Skip}&Sort={WebUtility.UrlEncode(pageRequest.Sort)}&SortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<DivisionPageResource>();
            }

            return result;
        }

        public DivisionResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<DivisionResource> GetAsync(int id)
        {
            var result = default(DivisionResource);
            // For example, id 42 gives ResourceRoot/42.
            var uri = $"{ResourceRoot}/{id}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<DivisionResource>();
            }

            return result;
        }

        public DivisionResource Put(DivisionResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        public async Task<DivisionResource> PutAsync(DivisionResource resource)
        {
            var result = default(DivisionResource);
            // Put and Post both target ResourceRoot itself, so the division to update has to be
            // identified by data inside the resource body.
            var uri = $"{ResourceRoot}";
            // PutAsJsonAsync serializes the resource to JSON as the request body, and a 2xx
            // response body is read back as a DivisionResource.
            var httpResponse = await HttpClient.PutAsJsonAsync<DivisionResource>(uri,resource);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<DivisionResource>();

            }
            return result;
        }

        public DivisionResource Post(DivisionResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<DivisionResource> PostAsync(DivisionResource resource)
        {
            var result = default(DivisionResource);
            var uri = $"{ResourceRoot}";
            // Sends the same JSON body and URI as PutAsync; only the HTTP verb differs.
            var httpResponse = await HttpClient.PostAsJsonAsync<DivisionResource>(uri, resource);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<DivisionResource>();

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
            // Uses the same per-id path as GetAsync(int); on success the body is read as a
            // StandardResult, otherwise default is returned.
            var httpResponse = await HttpClient.DeleteAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<StandardResult>();
            }
            return result;
        }

        /// <summary>
        /// Its async counterpart is GetETagsAsync, which shares its overload pattern with the
        /// separate-argument variant below.
        /// </summary>
        public ETagPageResource GetETagsForDivisions(PageRequest pageRequest)
        {
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            var result = default(ETagPageResource);
            // ETags live under ResourceRoot/ETags/ with the same paging parameters as the division
            // list; for example filter All, take 10 and skip 20 give
            // ETags/?filter=All&take=10&skip=20&sort=...&sortDirection=....
            var uri = $"{ResourceRoot}/ETags/?filter={WebUtility.UrlEncode(pageRequest.Filter)}&take={pageRequest.Take}&skip={pageRequest.Skip}&sort={WebUtility.UrlEncode(pageRequest.Sort)}&sortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }

        public ETagPageResource GetETagsForDivisions(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            var result = default(ETagPageResource);
            var uri = $"{ResourceRoot}/ETags/?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }

        public ETagResource GetETagForDivision(int id)
        {
            return Task.Run(() => GetETagForDivisionAsync(id)).Result;
        }

        public async Task<ETagResource> GetETagForDivisionAsync(int id)
        {
            var result = default(ETagResource);
            // The id comes before the ETag segment, so id 7 gives ResourceRoot/7/ETag.
            var uri = $"{ResourceRoot}/{id}/ETag";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<ETagResource>();
            }

            return result;
        }

        /// <summary>
        /// Only this synchronous wrapper has default arguments; GetJobsAsync with separate
        /// arguments requires every value.
        /// </summary>
        public JobPageResource GetJobs(int id, string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return Task.Run(() => GetJobsAsync(id, filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<JobPageResource> GetJobsAsync(int id, string filter, int take, int skip, string sort, string sortDirection)
        {
            var result = default(JobPageResource);
            // Jobs are nested under one division: id 3 with default paging gives
            // ResourceRoot/3/Jobs/?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            var uri = $"{ResourceRoot}/{id}/Jobs/?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<JobPageResource>();
            }

            return result;
        }

        public JobPageResource GetJobs(int id, PageRequest pageRequest)
        {
            return Task.Run(() => GetJobsAsync(id, pageRequest)).Result;
        }

        public async Task<JobPageResource> GetJobsAsync(int id, PageRequest pageRequest)
        {
            // As in GetAsync(PageRequest), a null pageRequest faults the task before the request
            // is made.
            var result = default(JobPageResource);
            var uri = $"{ResourceRoot}/{id}/Jobs/?filter={WebUtility.UrlEncode(pageRequest.Filter)}&take={pageRequest.Take}&skip={pageRequest.Skip}&sort={WebUtility.UrlEncode(pageRequest.Sort)}&sortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<JobPageResource>();
            }

            return result;
        }

        /// <summary>
        /// Subdivisions can only be queried through a PageRequest; there is no overload with
        /// separate paging arguments.
        /// </summary>
        public SubdivisionPageResource GetSubdivisions(int id, PageRequest pageRequest)
        {
            return Task.Run(() => GetSubdivisionsAsync(id, pageRequest)).Result;
        }

        public async Task<SubdivisionPageResource> GetSubdivisionsAsync(int id, PageRequest pageRequest)
        {
            var result = default(SubdivisionPageResource);
            // Subdivisions of a division use the same nested path shape as jobs, for example
            // ResourceRoot/3/Subdivisions/?filter=....
            var uri = $"{ResourceRoot}/{id}/Subdivisions/?filter={WebUtility.UrlEncode(pageRequest.Filter)}&take={pageRequest.Take}&skip={pageRequest.Skip}&sort={WebUtility.UrlEncode(pageRequest.Sort)}&sortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            var httpResponse = await HttpClient.GetAsync(uri);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<SubdivisionPageResource>();
            }

            return result;
        }

    }
}
