/*
 * Wraps a purchasing-activity web resource in typed calls over the inherited HttpClient and
 * ResourceRoot: paged listing, lookup by id, create, update, deleting one item or the root, and
 * reading ETags singly or by page. Each async method builds a URL under ResourceRoot, sends one
 * request and, if the status is a success, deserializes the body with ReadAsAsync; otherwise it
 * returns null. Each blocking twin runs its async method through Task.Run and reads Result. Calls
 * share no state beyond what the base class holds.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using Galnetra.WebApi.Shared.Resources;
using Galnetra.WebApi.Shared.Interfaces;
using System.Threading.Tasks;
using System.Net.Http.Formatting;

namespace Galnetra.WebApi.Client {
    /// <summary>
    /// Has no fields of its own, so concurrent calls on one instance share only the inherited
    /// HttpClient and ResourceRoot.
    /// </summary>
    public class PurchasingActivitiesClient : BaseClient, IPurchasingActivitiesHandler {
        /// <summary>
        /// The defaults ask for the first 1024 items with filter All and default sorting, and are
        /// passed unchanged to GetAsync.
        /// </summary>
        public PurchasingActivityPageResource Get(string filter = "All",
                                 int take = 1024,
                                 int skip = 0,
                                 string sort = "Default",
                                 string sortDirection = "Default") {
            // The call runs on the thread pool, so the awaited continuation does not need the
            // caller's synchronization context; failures surface wrapped in an AggregateException.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<PurchasingActivityPageResource> GetAsync(string filter = "All",
                                      int take = 1024,
                                      int skip = 0,
                                      string sort = "Default" ,
                                      string sortDirection = "Default"){
            // With the defaults the request goes to ResourceRoot +
            // "?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default". Strings are
            // URL-encoded, so a filter of "a b&c" is sent as "a+b%26c". Take and skip are written
            // as plain integers with no range check.
            PurchasingActivityPageResource result = null;

            // Send request to Web API
            var url = String.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot,
                      WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(url);

            // Any non-success status, 404 or 500 alike, leaves result null instead of throwing.
            // Transport and deserialization errors still propagate from the awaits.
            if (response.IsSuccessStatusCode) {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<PurchasingActivityPageResource>();
            }

            return result;
        }

        /// <summary>
        /// A null pageRequest throws when GetAsync reads its properties, and Result then reports
        /// that as an AggregateException.
        /// </summary>
        public PurchasingActivityPageResource Get(PageRequest pageRequest){
             return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        public async Task<PurchasingActivityPageResource> GetAsync(PageRequest pageRequest){
            // Sends the same query as the string overload, except that the keys are capitalized
            // (Filter, Take, Skip, Sort, SortDirection).
            PurchasingActivityPageResource result = null;

            // Send request to Web API
            var url = String.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot,
                      WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(url);

            if (response.IsSuccessStatusCode) {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<PurchasingActivityPageResource>();
            }

            return result;
        }

        public PurchasingActivityResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<PurchasingActivityResource> GetAsync(int id)
        {
            PurchasingActivityResource result = null;

            // For id 42 the request targets ResourceRoot + "/42". Zero and negative ids are sent
            // as written.
            string url = String.Format("{0}/{1}", ResourceRoot, id);

            HttpResponseMessage response = await HttpClient.GetAsync(url);

            // Callers must check for null, because an absent item reported with a failure status
            // looks the same as any other failed call.
            if (response.IsSuccessStatusCode)
            {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<PurchasingActivityResource>();
            }

            return result;
        }

        public PurchasingActivityResource Put(PurchasingActivityResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        public async Task<PurchasingActivityResource> PutAsync(PurchasingActivityResource resource)
        {
            PurchasingActivityResource result = null;

            // Updates are sent to ResourceRoot itself, and no id is placed in the URL. The
            // resource travels only as the JSON body.
            string url = String.Format("{0}", ResourceRoot);

            HttpResponseMessage response = await HttpClient.PutAsJsonAsync(url, resource);

            // On success the server's own copy of the resource is returned, not the object that
            // was passed in.
            if (response.IsSuccessStatusCode)
            {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<PurchasingActivityResource>();
            }

            return result;
        }

        public PurchasingActivityResource Post(PurchasingActivityResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<PurchasingActivityResource> PostAsync(PurchasingActivityResource resource)
        {
            PurchasingActivityResource result = null;

            // The target and the JSON body are the same as for PutAsync, and only the HTTP method
            // differs.
            string url = String.Format("{0}", ResourceRoot);

            HttpResponseMessage response = await HttpClient.PostAsJsonAsync(url, resource);

            if (response.IsSuccessStatusCode)
            {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<PurchasingActivityResource>();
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

            // For id 42 the DELETE targets ResourceRoot + "/42", and the server's StandardResult
            // is deserialized from the reply.
            string url = String.Format("{0}/{1}", ResourceRoot, id);

            HttpResponseMessage response = await HttpClient.DeleteAsync(url);

            if (response.IsSuccessStatusCode)
            {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<StandardResult>();
            }

            return result;
        }

        public StandardResult Delete()
        {
            return Task.Run(() => DeleteAsync()).Result;
        }

        public async Task<StandardResult> DeleteAsync()
        {
            StandardResult result = null;

            // With no id, the DELETE is sent to ResourceRoot itself rather than to one item's
            // path.
            string url = String.Format("{0}", ResourceRoot);

            HttpResponseMessage response = await HttpClient.DeleteAsync(url);

            if (response.IsSuccessStatusCode)
            {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<StandardResult>();
            }

            return result;
        }

        public ETagResource GetETagForPurchasingActivity(int id)
        {
            return Task.Run(() => GetETagForPurchasingActivityAsync(id)).Result;
        }

        public async Task<ETagResource> GetETagForPurchasingActivityAsync(int id)
        {
            ETagResource result = null;

            // For id 7 the URL is ResourceRoot + "/7/ETag", a sub-path of the item's own address.
            string url = String.Format("{0}/{1}/ETag", ResourceRoot, id);

            HttpResponseMessage response = await HttpClient.GetAsync(url);

            if (response.IsSuccessStatusCode)
            {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<ETagResource>();
            }

            return result;
        }

        public ETagPageResource GetETagsForPurchasingActivities(string filter = "All",
                                 int take = 1024,
                                 int skip = 0,
                                 string sort = "Default",
                                 string sortDirection = "Default") {
            // The blocking method's name differs from GetETagsAsync, the async method it waits on.
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(string filter = "All",
                                      int take = 1024,
                                      int skip = 0,
                                      string sort = "Default" ,
                                      string sortDirection = "Default"){
            // The query matches the activity page listing but sits under the "/ETags" segment, for
            // example ResourceRoot +
            // "/ETags?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default".
            ETagPageResource result = null;

            // Send request to Web API
            var url = String.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot,
                      WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(url);

            // A failed status returns null, not an empty page.
            if (response.IsSuccessStatusCode) {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }

        public ETagPageResource GetETagsForPurchasingActivities(PageRequest pageRequest){
             return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }

        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest){
            // Reads all five values from pageRequest, so a null argument faults the task before
            // any request is sent. Unlike the activity page overload, it uses lowercase query
            // keys.
            ETagPageResource result = null;

            // Send request to Web API
            var url = String.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot,
                      WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(url);

            if (response.IsSuccessStatusCode) {
                // Get response content and convert it to a result
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }
    }
}
