/*
 * Wraps a subdivisions web resource in typed calls for listing, fetching, creating, replacing and
 * deleting records, plus reading ETags and the jobs of a subdivision. Every async method builds a
 * URL from ResourceRoot, sends one request through the inherited HttpClient and, on a success
 * status, reads the body into the matching resource type; any other status gives null. Each async
 * method has a blocking twin that runs it on the thread pool and waits for its result. No state is
 * kept between calls apart from what BaseClient supplies.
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
    /// HttpClient and ResourceRoot come from BaseClient, so every URL here is relative to that root
    /// and goes through that one client.
    /// </summary>
    public class SubdivisionsClient: BaseClient, ISubdivisionsHandler
    {
        

        /// <summary>
        /// With all defaults the query string is
        /// filter=All&amp;take=1024&amp;skip=0&amp;sort=Default&amp;sortDirection=Default.
        /// </summary>
        public SubdivisionPageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // The call runs on the thread pool, so blocking on .Result does not wait on the
            // caller's synchronization context.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        /// <summary>
        /// Worked example: GetAsync("A B", 50, 100) requests
        /// "{ResourceRoot}?filter=A+B&amp;take=50&amp;skip=100&amp;sort=Default&amp;sortDirection=Default",
        /// since WebUtility.UrlEncode turns a space into '+'.
        /// </summary>
        public async Task<SubdivisionPageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            SubdivisionPageResource result = null;
            // Filter, sort and sortDirection are URL encoded into the query string, so values
            // holding '&', '=', '#' or spaces reach the server whole.
            var requestUrl = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            var response = await HttpClient.GetAsync(requestUrl);
            // A non-success status is not thrown; the method returns null and discards the status
            // code and body, so callers cannot tell an error apart from an empty reply by the
            // return value alone.
            if (response.IsSuccessStatusCode)
            {
                // ReadAsAsync chooses a media formatter from the response's content type, so the
                // server must answer with a type those formatters can read.
                result = await response.Content.ReadAsAsync<SubdivisionPageResource>();
            }
            return result;
        }

        public SubdivisionPageResource Get(PageRequest pageRequest)
        {
            // A network failure or exception inside GetAsync reaches the caller wrapped in an
            // AggregateException, because the result is read through Task.Result.
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        public async Task<SubdivisionPageResource> GetAsync(PageRequest pageRequest)
        {
            SubdivisionPageResource result = null;
            // A null pageRequest throws a NullReferenceException here, before any request is sent.
            // Take and Skip are ints and go into the URL unencoded.
            var requestUrl = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            var response = await HttpClient.GetAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<SubdivisionPageResource>();
            }
            return result;
        }


        public SubdivisionResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<SubdivisionResource> GetAsync(int id)
        {
            SubdivisionResource result = null;
            // The id is a path segment, so id 42 requests "{ResourceRoot}/42".
            var requestUrl = string.Format("{0}/{1}", ResourceRoot, id);
            var response = await HttpClient.GetAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<SubdivisionResource>();
            }
            return result;
        }


        public SubdivisionResource Put(SubdivisionResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        public async Task<SubdivisionResource> PutAsync(SubdivisionResource resource)
        {
            SubdivisionResource result = null;
            // The URL is the bare resource root with no id; the whole resource is sent as the JSON
            // body.
            var requestUrl = string.Format("{0}", ResourceRoot);
            var response = await HttpClient.PutAsJsonAsync(requestUrl, resource);
            if (response.IsSuccessStatusCode)
            {
                // The value returned is the server's reply, read fresh from the response, not the
                // resource that was passed in.
                result = await response.Content.ReadAsAsync<SubdivisionResource>();
            }
            return result;
        }


        public SubdivisionResource Post(SubdivisionResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<SubdivisionResource> PostAsync(SubdivisionResource resource)
        {
            SubdivisionResource result = null;
            var requestUrl = string.Format("{0}", ResourceRoot);
            // Same URL and body as PutAsync; only the HTTP method differs, POST instead of PUT.
            var response = await HttpClient.PostAsJsonAsync(requestUrl, resource);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<SubdivisionResource>();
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
            var requestUrl = string.Format("{0}/{1}", ResourceRoot, id);
            // DELETE has no body; the id in the path alone selects the record, e.g.
            // "{ResourceRoot}/7".
            var response = await HttpClient.DeleteAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                // On success the reply body is read as a StandardResult; on failure null comes
                // back as with the other calls.
                result = await response.Content.ReadAsAsync<StandardResult>();
            }
            return result;
        }


        #region Specific Methods

        public ETagPageResource GetETagsForSubdivisions(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            ETagPageResource result = null;
            // Same query string as the list call, sent to the "ETags" sub path, so GetETagsAsync()
            // requests
            // "{ResourceRoot}/ETags?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default".
            var requestUrl = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            var response = await HttpClient.GetAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }
            return result;
        }

        public ETagPageResource GetETagsForSubdivisions(PageRequest pageRequest)
        {
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            ETagPageResource result = null;
            // The PageRequest fields are encoded the same way as the separate parameters in the
            // overload above.
            var requestUrl = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            var response = await HttpClient.GetAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }
            return result;
        }


        public ETagResource GetETagForSubdivision(int id)
        {
            return Task.Run(() => GetETagForSubdivisionAsync(id)).Result;
        }

        public async Task<ETagResource> GetETagForSubdivisionAsync(int id)
        {
            ETagResource result = null;
            // The singular "ETag" segment follows the id, so id 5 requests
            // "{ResourceRoot}/5/ETag".
            var requestUrl = string.Format("{0}/{1}/ETag", ResourceRoot, id);
            var response = await HttpClient.GetAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagResource>();
            }
            return result;
        }


        public JobPageResource GetJobsForSubdivision(int id, PageRequest pageRequest)
        {
            return Task.Run(() => GetJobsForSubdivisionAsync(id, pageRequest)).Result;
        }

        public async Task<JobPageResource> GetJobsForSubdivisionAsync(int id, PageRequest pageRequest)
        {
            JobPageResource result = null;
            // The id sits in the path before "Jobs" and the paging fields go in the query, so id 3
            // with Take 10 and Skip 20 requests
            // "{ResourceRoot}/3/Jobs?filter=…&take=10&skip=20&sort=…&sortDirection=…".
            var requestUrl = string.Format("{0}/{1}/Jobs?filter={2}&take={3}&skip={4}&sort={5}&sortDirection={6}", ResourceRoot, id, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            var response = await HttpClient.GetAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<JobPageResource>();
            }
            return result;
        }


        public JobPageResource GetJobsForSubdivision(int id, string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return Task.Run(() => GetJobsForSubdivisionAsync(id, filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<JobPageResource> GetJobsForSubdivisionAsync(int id, string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            JobPageResource result = null;
            // Builds the same URL as the PageRequest overload from separate arguments, with the
            // same defaults as the list call.
            var requestUrl = string.Format("{0}/{1}/Jobs?filter={2}&take={3}&skip={4}&sort={5}&sortDirection={6}", ResourceRoot, id, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            var response = await HttpClient.GetAsync(requestUrl);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<JobPageResource>();
            }
            return result;
        }

        #endregion
    }
}
