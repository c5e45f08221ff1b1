/*
 * Wraps the phase endpoints of an HTTP API. Every async method builds a request URI from
 * ResourceRoot, sends it through HttpClient, and reads the body into a resource type only when the
 * status is successful; otherwise it returns null. Each blocking method runs its async twin on the
 * thread pool and waits on .Result. Paged reads accept either loose query arguments or a
 * PageRequest. The ETag methods mirror the reads under an ETags or ETag path segment. The class
 * declares no fields of its own.
 */
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace Galnetra.WebApi.Client
{
    public class PhasesClient : BaseClient, IPhasesHandler
    {
        public PhasePageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // Blocking on .Result wraps a failure in AggregateException. The call runs on the
            // thread pool, so the awaits inside do not need the caller's synchronization context.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<PhasePageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // This stays null unless the status is in the 200–299 range, so a 404 or 500 comes
            // back as null rather than as an exception. A failure to connect still throws from
            // HttpClient.GetAsync.
            PhasePageResource result = null;
            // Query values are URL encoded, so a filter or sort containing '&', '=' or '#' stays
            // one value.
            string requestUri = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                // ReadAsAsync picks a formatter from the response content type. A success response
                // whose body no formatter can read throws instead of yielding null.
                result = await response.Content.ReadAsAsync<PhasePageResource>();
            }

            return result;
        }
        public PhasePageResource Get(PageRequest pageRequest)
        {
            // A null pageRequest throws NullReferenceException inside the task, and it surfaces
            // here wrapped in AggregateException.
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        public async Task<PhasePageResource> GetAsync(PageRequest pageRequest)
        {
            PhasePageResource result = null;
            // The keys here are capitalized (Filter, Take, Skip, Sort, SortDirection). A null
            // Filter, Sort or SortDirection encodes to null and is written as an empty value.
            string requestUri = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<PhasePageResource>();
            }

            return result;
        }

        public PhaseResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }
        public async Task<PhaseResource> GetAsync(int id)
        {
            PhaseResource result = null;
            // The id is formatted with no check, so 7 gives ResourceRoot/7 and -3 gives
            // ResourceRoot/-3.
            string requestUri = string.Format("{0}/{1}", ResourceRoot, id);
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<PhaseResource>();
            }

            return result;
        }

        public PhaseResource Put(PhaseResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }
        public async Task<PhaseResource> PutAsync(PhaseResource resource)
        {
            PhaseResource result = null;
            // The URI carries no id, so the server can identify the phase only from the serialized
            // resource body.
            string requestUri = string.Format("{0}", ResourceRoot);
            HttpResponseMessage response = await HttpClient.PutAsJsonAsync(requestUri, resource);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<PhaseResource>();
            }

            return result;
        }

        public PhaseResource Post(PhaseResource resource, int? estDbId)
        {
            return Task.Run(() => PostAsync(resource, estDbId)).Result;
        }
        public async Task<PhaseResource> PostAsync(PhaseResource resource, int? estDbId)
        {
            PhaseResource result = null;
            // A null estDbId formats as an empty string, giving ResourceRoot?estDbId=. A value of
            // 42 gives ResourceRoot?estDbId=42.
            string requestUri = string.Format("{0}?estDbId={1}", ResourceRoot, estDbId);
            HttpResponseMessage response = await HttpClient.PostAsJsonAsync(requestUri, resource);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<PhaseResource>();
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
            string requestUri = string.Format("{0}/{1}", ResourceRoot, id);
            // The StandardResult is read only when the status is successful; any other status
            // returns null.
            HttpResponseMessage response = await HttpClient.DeleteAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<StandardResult>();
            }

            return result;
        }

        public ETagPageResource GetETagsForPhases(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            ETagPageResource result = null;
            // This uses the same query shape as GetAsync with an ETags segment after the root. The
            // defaults give
            // ResourceRoot/ETags?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            string requestUri = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }
        public ETagPageResource GetETagsForPhases(PageRequest pageRequest)
        {
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            ETagPageResource result = null;
            // The paging values come from pageRequest, so a null pageRequest throws here before
            // any request is sent.
            string requestUri = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }

        public ETagResource GetETagForPhase(int id)
        {
            return Task.Run(() => GetETagForPhaseAsync(id)).Result;
        }
        public async Task<ETagResource> GetETagForPhaseAsync(int id)
        {
            ETagResource result = null;
            // The id sits before the ETag segment, so 7 gives ResourceRoot/7/ETag, and the body is
            // read as a single ETagResource rather than a page.
            string requestUri = string.Format("{0}/{1}/ETag", ResourceRoot, id);
            HttpResponseMessage response = await HttpClient.GetAsync(requestUri);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagResource>();
            }

            return result;
        }
    }
}
