/*
 * Client for the cutoff-phase endpoints: paged listing, fetching a single record, create, update
 * and delete, plus ETag lookups for a page or one record. Every request path starts with
 * ResourceRoot and is relative, so it depends on the BaseAddress and default headers that
 * ClientManager sets on the shared HttpClient. Paged calls come in two shapes, loose parameters or
 * a PageRequest. Each async method builds a path, sends one request and reads the JSON body only
 * on success.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Galnetra.WebApi.Shared;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;
namespace Galnetra.WebApi.Client
{
    /// <summary>
    /// Each synchronous method runs its async counterpart on the thread pool and blocks on
    /// .Result, so failures arrive wrapped in AggregateException. Every method returns null when the status code is not a
    /// success, so callers cannot tell a missing record from a rejected request.
    /// </summary>
    public class CutoffPhasesClient : BaseClient, ICutoffPhasesHandler
	{
        /// <summary>
        /// The defaults ask for the first 1024 records with the All filter and Default sort; a
        /// second page of 50 records would be take 50, skip 50.
        /// </summary>
        public CutoffPhasePageResource Get(int divId = 0, string filter = "All", 
            int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // Task.Run keeps the awaits inside off the caller's synchronization context while the
            // caller blocks.
            return Task.Run(() => GetAsync(divId, filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<CutoffPhasePageResource> GetAsync(int divId = 0, string filter = "All", 
            int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
		{
            CutoffPhasePageResource resource = null;

            // The request path is relative, so it is resolved against HttpClient.BaseAddress.
            // Query values are URL encoded, so a filter containing & or = stays one value.
            string resourceString = string.Format("{0}?divId={1}&filter={2}&take={3}&skip={4}&sort={5}&sortDirection={6}", 
                ResourceRoot, divId, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            // A relative path replaces the last segment of a base address that has no trailing
            // slash: a base of .../api gives .../CutoffPhases, while .../api/ gives
            // .../api/CutoffPhases.
            var response = await HttpClient.GetAsync(resourceString);
            if (response.IsSuccessStatusCode)
            {
                resource = await response.Content.ReadAsAsync<CutoffPhasePageResource>();
            }
            return resource;
        }

        /// <summary>
        /// The async overload this wraps has no default for divId; only this synchronous form
        /// defaults it to 0.
        /// </summary>
        public CutoffPhasePageResource Get(PageRequest pageRequest, int divId = 0)
        {
            return Task.Run(() => GetAsync(pageRequest, divId)).Result;
        }

        public async Task<CutoffPhasePageResource> GetAsync(PageRequest pageRequest, int divId)
        {
            CutoffPhasePageResource resource = null;
            // This form puts a slash before the query and capitalizes every name except divId,
            // unlike the parameter form. WebUtility.UrlEncode turns a null Filter, Sort or
            // SortDirection into null, which string.Format writes as an empty value.
            string resourceString = string.Format("{0}/?divId={1}&Filter={2}&Take={3}&Skip={4}&Sort={5}&SortDirection={6}", 
                ResourceRoot, divId, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            var response = await HttpClient.GetAsync(resourceString);
            if (response.IsSuccessStatusCode)
            {
                resource = await response.Content.ReadAsAsync<CutoffPhasePageResource>();
            }
            return resource;
        }

        
        public CutoffPhaseResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<CutoffPhaseResource> GetAsync(int id)
		{
            CutoffPhaseResource resource = null;
            // Single record by id; for example, id 42 gives CutoffPhases/42.
            string resourceString = string.Format("{0}/{1}", ResourceRoot, id);
            var response = await HttpClient.GetAsync(resourceString);
            if (response.IsSuccessStatusCode)
            {
                resource = await response.Content.ReadAsAsync<CutoffPhaseResource>();
            }
            return resource;
		}

        public CutoffPhaseResource Put(CutoffPhaseResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        public async Task<CutoffPhaseResource> PutAsync(CutoffPhaseResource resource)
		{
            CutoffPhaseResource resultResource = null;
            // PUT goes to the collection root with no id in the path, so the request carries only
            // the resource serialized as JSON.
            string resourceString = string.Format("{0}", ResourceRoot);
			var response = await HttpClient.PutAsJsonAsync(resourceString, resource);
			if (response.IsSuccessStatusCode)
			{
			    resultResource = await response.Content.ReadAsAsync<CutoffPhaseResource>();
			}
			return resultResource;
		}

        public CutoffPhaseResource Post(CutoffPhaseResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<CutoffPhaseResource> PostAsync(CutoffPhaseResource resource)
		{
            CutoffPhaseResource resultResource = null;
            string resourceString = string.Format("{0}", ResourceRoot);
            // POST uses the same root; the returned resource is a new object read from the
            // response body, not the one sent.
            var response = await HttpClient.PostAsJsonAsync(resourceString, resource);
			if (response.IsSuccessStatusCode)
			{
			    resultResource = await response.Content.ReadAsAsync<CutoffPhaseResource>();
			}
			return resultResource;
		}

        public StandardResult Delete(int id)
        {
            return Task.Run(() => DeleteAsync(id)).Result;
        }

        public async Task<StandardResult> DeleteAsync(int id)
		{
            StandardResult resultResource = null;
            // Addresses the record by id as Get does; the outcome comes from the StandardResult
            // body, and a failed status gives null with no message.
            string resourceString = string.Format("{0}/{1}", ResourceRoot, id);
            var response = await HttpClient.DeleteAsync(resourceString);
			if (response.IsSuccessStatusCode)
			{
			    resultResource = await response.Content.ReadAsAsync<StandardResult>();
			}
			return resultResource;
		}

        public ETagPageResource GetETagsForCutoffPhases(int divId = 0, string filter = "All",
            int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // The synchronous name differs from the async GetETagsAsync it wraps; the defaults
            // match those of Get.
            return Task.Run(() => GetETagsAsync(divId, filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(int divId = 0, string filter = "All",
            int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            ETagPageResource resource = null;
            // Same query as the parameter form of GetAsync, on the ETags sub-path; with the
            // defaults it is
            // CutoffPhases/ETags?divId=0&filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            string resourceString = string.Format("{0}/ETags?divId={1}&filter={2}&take={3}&skip={4}&sort={5}&sortDirection={6}", 
                ResourceRoot, divId, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            var response = await HttpClient.GetAsync(resourceString);
            if (response.IsSuccessStatusCode)
            {
                resource = await response.Content.ReadAsAsync<ETagPageResource>();
            }
            return resource;
        }

        public ETagPageResource GetETagsForCutoffPhases(PageRequest pageRequest, int divId = 0)
		{
			return Task.Run(() => GetETagsAsync(pageRequest, divId)).Result;
		}

        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest, int divId = 0)
		{
            ETagPageResource resource = null;
            // Capitalized names, as in the PageRequest form of GetAsync, but without a slash
            // before the query.
            string resourceString = string.Format("{0}/ETags?divId={1}&Filter={2}&Take={3}&Skip={4}&Sort={5}&SortDirection={6}", 
                ResourceRoot, divId, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            var response = await HttpClient.GetAsync(resourceString);
            if (response.IsSuccessStatusCode)
            {
                resource = await response.Content.ReadAsAsync<ETagPageResource>();
            }
            return resource;
		}

        public ETagResource GetETagForCutoffPhase(int id)
        {
            return Task.Run(() => GetETagForCutoffPhaseAsync(id)).Result;
        }

        public async Task<ETagResource> GetETagForCutoffPhaseAsync(int id)
        {
            ETagResource resource = null;
            // Per-record ETag path; for example, id 42 gives CutoffPhases/42/ETag.
            string resourceString = string.Format("{0}/{1}/ETag", ResourceRoot, id);
            var response = await HttpClient.GetAsync(resourceString);
            if (response.IsSuccessStatusCode)
            {
                resource = await response.Content.ReadAsAsync<ETagResource>();
            }
            return resource;
        }

    }
}
