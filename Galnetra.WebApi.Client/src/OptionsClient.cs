/*
 * Wraps a REST resource of options in typed calls: each operation builds a URL under ResourceRoot,
 * sends it through the HttpClient that BaseClient supplies and, on a 2xx status, deserializes the
 * body with ReadAsAsync. Every blocking method only runs its async counterpart on the thread pool
 * and waits for the result. A non-success status is not thrown; the method returns null, so
 * callers must check for null. Network and deserialization failures still propagate as exceptions.
 */
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Galnetra.WebApi.Shared;
using Galnetra.WebApi.Shared.Interfaces;
using System.Net.Http.Formatting;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    /// <summary>
    /// Implements IOptionsHandler. There are two query-string shapes: loose filter, take, skip and
    /// sort arguments, or a PageRequest. The defaults ask for the first 1024 options, with "All" as
    /// the filter and "Default" for sort and direction.
    /// </summary>
    public class OptionsClient : BaseClient, IOptionsHandler
    {
        public OptionPageResource Get(string filter="All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // Blocking on .Result wraps failures in AggregateException. The call runs on the
            // thread pool, so the awaits here do not need the caller's synchronization context.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<OptionPageResource> GetAsync(string filter="All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection="Default")
        {
            // Stays null unless the status is a success.
            OptionPageResource result = null;

            // Values go into the query string URL encoded, so a filter or sort containing '&', '='
            // or '#' stays one value.
            string url = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            // With ResourceRoot "api/options" and every default, this requests
            // "api/options?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default". A null
            // filter is encoded to null, and string.Format writes that as "filter=".
            HttpResponseMessage response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                // ReadAsAsync picks a formatter by the response content type, so a success body
                // the formatters cannot read throws here rather than returning null.
                result = await response.Content.ReadAsAsync<OptionPageResource>();
            }
            return result;
        }

        public OptionPageResource Get(PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }
        /// <summary>
        /// A null pageRequest throws a NullReferenceException when its properties are read to build
        /// the URL.
        /// </summary>
        public async Task<OptionPageResource> GetAsync(PageRequest pageRequest)
        {
            OptionPageResource result = null;

            // Unlike the loose-argument overload, this one writes capitalized parameter names
            // (Filter, Take, Skip, Sort, SortDirection). Any binding that depends on case sees the
            // two overloads differently.
            string url = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<OptionPageResource>();
            }
            return result;
        }

        public OptionResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<OptionResource> GetAsync(int id)
        {
            OptionResource result = null;

            // A single option is addressed by path, for example "api/options/42". A 404 for a
            // missing id comes back as null, like any other failure status.
            string url = string.Format("{0}/{1}", ResourceRoot, id.ToString());
            HttpResponseMessage response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<OptionResource>();
            }
            return result;
        }

        public OptionResource Put(OptionResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        public async Task<OptionResource> PutAsync(OptionResource resource)
        {
            OptionResource result = null;

            // The PUT goes to the collection root, not to "{root}/{id}". The URL holds no id, so
            // only the serialized resource in the body carries it.
            string url = ResourceRoot;
            // The resource is serialized to JSON as the request body. The returned OptionResource
            // is the server's copy from the response, not the object passed in.
            HttpResponseMessage response = await HttpClient.PutAsJsonAsync<OptionResource>(url, resource);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<OptionResource>();
            }
            return result;
        }

        public OptionResource Post(OptionResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<OptionResource> PostAsync(OptionResource resource)
        {
            OptionResource result = null;

            string url = ResourceRoot;
            // POST also goes to the collection root. The result is read from the response body, so
            // any values the server fills in reach the caller only through the returned object.
            HttpResponseMessage httpResponse = await HttpClient.PostAsJsonAsync<OptionResource>(url, resource);
            if (httpResponse.IsSuccessStatusCode)
            {
                result = await httpResponse.Content.ReadAsAsync<OptionResource>();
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

            // Deletes one option by path. The StandardResult read from the body is returned as is;
            // a success status with an unreadable body throws instead of returning null.
            string url = string.Format("{0}/{1}", ResourceRoot, id.ToString());
            HttpResponseMessage response = await HttpClient.DeleteAsync(url);
            if (response.IsSuccessStatusCode)
            {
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

            string url = ResourceRoot;
            // No id is appended, so this sends DELETE to the whole collection root.
            HttpResponseMessage response = await HttpClient.DeleteAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<StandardResult>();
            }
            return result;
        }

        /// <summary>
        /// Returns only ETags for a page of options, using the same paging arguments as Get but
        /// under the "/ETags" sub-path.
        /// </summary>
        public ETagPageResource GetETagsForOptions(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            ETagPageResource result = null;

            // Same parameter names, casing and encoding as the loose-argument GetAsync, with
            // "/ETags" inserted before the query.
            string url = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            HttpResponseMessage response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }
            return result;
        }

        public ETagPageResource GetETagsForOptions(PageRequest pageRequest)
        {
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }
        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            ETagPageResource result = null;

            // This overload keeps the lowercase parameter names even though it takes a
            // PageRequest, so it differs in case from the PageRequest overload of GetAsync.
            string url = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            HttpResponseMessage response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }
            return result;
        }

        public ETagResource GetETagForOption(int id)
        {
            return Task.Run(() => GetETagForOptionAsync(id)).Result;
        }

        public async Task<ETagResource> GetETagForOptionAsync(int id)
        {
            ETagResource result = null;

            // For id 7 this builds "{root}/7/ETag". The singular "ETag" segment sits after the id,
            // unlike the plural "/ETags" collection path.
            string url = $@"{ResourceRoot}/{id}/ETag";
            HttpResponseMessage response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagResource>();
            }
            return result;
        }

        /// <summary>
        /// Despite its short name, this blocks on GetOptionCategoryForOptionAsync and returns the
        /// category of option id, not the option itself.
        /// </summary>
        public OptionCategoryResource GetForOption(int id)
        {
            return Task.Run(() => GetOptionCategoryForOptionAsync(id)).Result;
        }

        public async Task<OptionCategoryResource> GetOptionCategoryForOptionAsync(int id)
        {
            OptionCategoryResource result = null;

            // Requests the option's category as a sub-resource, for example
            // "api/options/7/OptionCategory", and returns null on any failure status.
            string url = $@"{ResourceRoot}/{id}/OptionCategory";
            HttpResponseMessage response = await HttpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<OptionCategoryResource>();
            }
            return result;
        }
    }
}
