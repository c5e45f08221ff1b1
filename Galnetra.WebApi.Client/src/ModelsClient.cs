/*
 * Wraps an HTTP API for models and their options, with one synchronous and one asynchronous form
 * of each call. Each async method builds a URL relative to the inherited ResourceRoot, sends it
 * through the inherited HttpClient and reads the body with ReadAsAsync into the expected resource
 * type. A response with a non-success status gives null instead of an exception, so callers must
 * check for null. Each sync method runs its async partner on the thread pool and blocks on Result,
 * so any exception reaches the caller wrapped in an AggregateException.
 */
using System.Threading.Tasks;

using Galnetra.WebApi.Shared.Resources;
using Galnetra.WebApi.Shared.Interfaces;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;

namespace Galnetra.WebApi.Client
{
    public class ModelsClient : BaseClient, IModelsHandler
    {
        public ModelPageResource Get(
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            // Running the async call through Task.Run keeps its continuations off the caller's
            // synchronization context, so blocking on Result does not wait on a context the caller
            // is holding.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<ModelPageResource> GetAsync(
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            ModelPageResource results = null;
            // Each text argument is URL encoded into the query. With the defaults, this
            // requests the first 1024 models, unfiltered and in the default order.
            string nested = $"{ResourceRoot}?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            HttpResponseMessage response = await HttpClient.GetAsync(nested);
            if (response.IsSuccessStatusCode)
            {
                // ReadAsAsync picks a media type formatter from the response content type to build
                // the page object.
                results = await response.Content.ReadAsAsync<ModelPageResource>();
            }
            return results;
        }
        public ModelPageResource Get(PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }
        /// <summary>
        /// WebUtility.UrlEncode turns a space into a plus sign, so a Filter of "a b" is sent as
        /// Filter=a+b.
        /// </summary>
        public async Task<ModelPageResource> GetAsync(PageRequest pageRequest)
        {
            ModelPageResource results = null;
            // Query keys are capitalized here, while the string overloads send lower-case keys.
            // Each PageRequest text value is URL encoded.
            string nested = $"{ResourceRoot}?" +
                $"Filter={WebUtility.UrlEncode(pageRequest.Filter)}" +
                $"&Take={pageRequest.Take}" +
                $"&Skip={pageRequest.Skip}" +
                $"&Sort={WebUtility.UrlEncode(pageRequest.Sort)}" +
                $"&SortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            HttpResponseMessage response = await HttpClient.GetAsync(nested);
            if (response.IsSuccessStatusCode)
            {
                results = await response.Content.ReadAsAsync<ModelPageResource>();
            }
            return results;
        }
        public ModelResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }
        /// <summary>
        /// A call such as GetAsync(5) binds here rather than to the options overload, because C#
        /// prefers the candidate that needs no default arguments filled in.
        /// </summary>
        public async Task<ModelResource> GetAsync(int id)
        {
            ModelResource result = null;
            string nested = $"{ResourceRoot}/{id}";
            HttpResponseMessage response = await HttpClient.GetAsync(nested);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ModelResource>();
            }
            return result;
        }
        public ModelResource Put(ModelResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }
        /// <summary>
        /// The URL carries no id; the model travels only as the JSON body written by
        /// PutAsJsonAsync.
        /// </summary>
        public async Task<ModelResource> PutAsync(ModelResource resource)
        {
            ModelResource result = null;
            string nested = $"{ResourceRoot}";
            HttpResponseMessage response = await HttpClient.PutAsJsonAsync(nested, resource);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ModelResource>();
            }
            return result;
        }
        public ModelResource Post(ModelResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }
        /// <summary>
        /// Posts to the collection root with the model as the JSON body and returns the resource
        /// read back from a successful response.
        /// </summary>
        public async Task<ModelResource> PostAsync(ModelResource resource)
        {
            ModelResource result = null;
            string nested = $"{ResourceRoot}";
            HttpResponseMessage response = await HttpClient.PostAsJsonAsync(nested, resource);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ModelResource>();
            }
            return result;
        }
        public StandardResult Delete(int id)
        {
            return Task.Run(() => DeleteAsync(id)).Result;
        }
        /// <summary>
        /// A failed delete and a successful response whose body cannot be read differ: the first
        /// gives null, the second throws from ReadAsAsync.
        /// </summary>
        public async Task<StandardResult> DeleteAsync(int id)
        {
            StandardResult result = null;
            string nested = $"{ResourceRoot}/{id}";
            HttpResponseMessage response = await HttpClient.DeleteAsync(nested);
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
        /// <summary>
        /// With no id, the DELETE request goes to the collection root itself rather than to a
        /// single model's path.
        /// </summary>
        public async Task<StandardResult> DeleteAsync()
        {
            StandardResult result = null;
            string nested = $"{ResourceRoot}";
            HttpResponseMessage response = await HttpClient.DeleteAsync(nested);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<StandardResult>();
            }
            return result;
        }
        public OptionPageResource GetOptionsForModel(
            int id,
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            // The async partner is the GetAsync overload taking an id plus paging arguments, since
            // passing the filter and paging values rules out the single-model GetAsync(int).
            return Task.Run(() => GetAsync(id, filter, take, skip, sort, sortDirection)).Result;
        }
        public async Task<OptionPageResource> GetAsync(
            int id,
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            OptionPageResource results = null;
            // With id 7 and all defaults, the path is ResourceRoot followed by
            // /7/Options?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            string nested = $"{ResourceRoot}/{id}/Options?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";
            HttpResponseMessage response = await HttpClient.GetAsync(nested);
            if (response.IsSuccessStatusCode)
            {
                results = await response.Content.ReadAsAsync<OptionPageResource>();
            }
            return results;
        }
        public OptionPageResource GetOptionsForModel(int id, PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(id, pageRequest)).Result;
        }
        /// <summary>
        /// Unlike the model page overload taking a PageRequest, this one sends lower-case query
        /// keys, the same as the string overloads.
        /// </summary>
        public async Task<OptionPageResource> GetAsync(int id, PageRequest pageRequest)
        {
            OptionPageResource results = null;
            string nested = $"{ResourceRoot}/{id}/Options?" +
                $"filter={WebUtility.UrlEncode(pageRequest.Filter)}&" +
                $"take={pageRequest.Take}&" +
                $"skip={pageRequest.Skip}&" +
                $"sort={WebUtility.UrlEncode(pageRequest.Sort)}&" +
                $"sortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";
            HttpResponseMessage response = await HttpClient.GetAsync(nested);
            if (response.IsSuccessStatusCode)
            {
                results = await response.Content.ReadAsAsync<OptionPageResource>();
            }
            return results;
        }
    }
}
