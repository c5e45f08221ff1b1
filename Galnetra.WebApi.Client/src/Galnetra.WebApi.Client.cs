#pragma warning disable 1591
using System.Net;
using System.Net.Http;

namespace Galnetra.WebApi.Client
{
    using System = global::System;

    /// <summary>
    /// Implements IModelTakeoffEstimatesHandler over HTTP and declares no fields. Lifetime and
    /// concurrent use therefore depend on the HttpClient and ResourceRoot it inherits from
    /// BaseClient.
    /// </summary>
    public class ModelTakeoffEstimatesClient : BaseClient, Galnetra.WebApi.Shared.Interfaces.IModelTakeoffEstimatesHandler
    {
        /// <summary>
        /// Get
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // The sync wrapper runs GetAsync on the thread pool, so its awaits do not need the
            // caller's synchronization context, and blocks on .Result. Any failure arrives
            // wrapped in an AggregateException.
            return System.Threading.Tasks.Task.Run(() => this.GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        /// <summary>
        /// Get
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // Starts as the type's default, which is null for a reference type. The caller gets
            // this value back for any non-success status, such as 404 or 500.
            var result = default(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource);

            // With the defaults and a ResourceRoot of api/estimates, this yields
            // api/estimates?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default. The
            // string values are URL-encoded, so a filter of a&b becomes a%26b and cannot split
            // into an extra parameter, and a space becomes '+'. A null string encodes to null and
            // is formatted as an empty value. take and skip are inserted unchecked, so negative
            // numbers go out exactly as given.
            var requestUrl = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            // Transport failures, such as an unreachable host or a timeout, surface here as
            // exceptions. Only HTTP status errors are folded into the default return.
            var httpResponseMessage =  await HttpClient.GetAsync(requestUrl);
              
            // Only 2xx responses are read. The error body is not looked at, so a caller cannot
            // tell a 404 from a 500 by the returned value.
            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource>();

            return result;
        }

        /// <summary>
        /// Get
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource Get(Galnetra.WebApi.Shared.Resources.PageRequest pageRequest)
        {
            // A null pageRequest fails inside GetAsync when its properties are read. The caller
            // then sees an AggregateException wrapping a NullReferenceException.
            return System.Threading.Tasks.Task.Run(() => this.GetAsync(pageRequest)).Result;
        }
        /// <summary>
        /// Get
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource> GetAsync(Galnetra.WebApi.Shared.Resources.PageRequest pageRequest)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource);

            // Builds the same query as the string-parameter overload, but from a PageRequest and
            // with capitalized names (Filter, Take, Skip, Sort, SortDirection). Null Filter, Sort
            // or SortDirection values encode to null and are sent as empty values.
            var requestUrl = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));

            var httpResponseMessage = await HttpClient.GetAsync(requestUrl);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimatePageResource>();

            return result;
        }



        /// <summary>
        /// Get
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource Get(int id)
        {
            // Blocks the calling thread until the single-item request finishes. The result is the
            // default value when the item is missing or any other non-success status comes back.
            return System.Threading.Tasks.Task.Run(() => this.GetAsync(id)).Result;
        }
        /// <summary>
        /// Get
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource> GetAsync(int id)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource);

            // Addresses one item by appending the id as a path segment. For example, id 42 gives
            // {ResourceRoot}/42, and a negative id is formatted as-is, e.g. {ResourceRoot}/-7.
            var requestUrl = string.Format("{0}/{1}", ResourceRoot, id);

            var httpResponseMessage = await HttpClient.GetAsync(requestUrl);

            // A missing item gives the same default result as any other failure status, so null
            // does not by itself mean "not found".
            if (httpResponseMessage.IsSuccessStatusCode)    
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource>();

            return result;
        }



        /// <summary>
        /// Put
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource Put(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource resource)
        {
            // Blocks until the update round trip completes. Serialization and transport exceptions
            // come back wrapped in an AggregateException.
            return System.Threading.Tasks.Task.Run(() => this.PutAsync(resource)).Result;
        }
        /// <summary>
        /// Put
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource> PutAsync(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource resource)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource);

            // The PUT targets the collection root itself, not an id path. On the wire, the item is
            // identified only by what the serialized resource contains.
            var requestUrl = string.Format("{0}", ResourceRoot);

            // PutAsJsonAsync writes the resource as a JSON request body.
            var httpResponseMessage = await HttpClient.PutAsJsonAsync(requestUrl, resource);

            // On success the response body is deserialized into a new instance, which is what gets
            // returned. The argument passed in is not modified by this method.
            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource>();

            return result;
        }



        /// <summary>
        /// Post
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource Post(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource resource)
        {
            // Blocks until the create request completes, with the same thread-pool pattern as the
            // other wrappers.
            return System.Threading.Tasks.Task.Run(() => this.PostAsync(resource)).Result;
        }
        /// <summary>
        /// Post
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource> PostAsync(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource resource)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource);

            var requestUrl = string.Format("{0}", ResourceRoot);

            // Creates by posting the resource as JSON to the collection root. A successful call
            // returns the deserialized response body, not the argument.
            var httpResponseMessage = await HttpClient.PostAsJsonAsync(requestUrl, resource);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ModelTakeoffEstimateResource>();

            // Callers must check for the default value, because a rejected create does not throw.
            return result;
        }



        /// <summary>
        /// Delete
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.StandardResult Delete(int id)
        {
            // Blocks on DeleteAsync and returns its StandardResult, or the default on a failure
            // status.
            return System.Threading.Tasks.Task.Run(() => this.DeleteAsync(id)).Result;
        }
        /// <summary>
        /// Delete
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.StandardResult> DeleteAsync(int id)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.StandardResult);

            // Same id-in-path form as the single Get, so deleting id 42 sends DELETE
            // {ResourceRoot}/42.
            var requestUrl = string.Format("{0}/{1}", ResourceRoot, id);

            var httpResponseMessage = await HttpClient.DeleteAsync(requestUrl);

            // A failure status returns the default rather than a StandardResult. A successful
            // delete is reported through whatever StandardResult the body deserializes to.
            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.StandardResult>();

            return result;
        }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace Galnetra.WebApi.Client
{
    using System = global::System;

    /// <summary>
    /// Implements IOptionCategoriesHandler with the same request pattern as the estimates client.
    /// It adds a delete on the whole collection, plus ETag lookups for a page of categories and for
    /// a single category.
    /// </summary>
    public class OptionCategoriesClient : BaseClient, Galnetra.WebApi.Shared.Interfaces.IOptionCategoriesHandler
    {
        /// <summary>
        /// Get
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            return System.Threading.Tasks.Task.Run(() => this.GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        /// <summary>
        /// Get
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            var result = default(Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource);

            // Paging works through skip and take. For example, the third page of 50 means take=50
            // and skip=100, giving
            // {ResourceRoot}?filter=All&take=50&skip=100&sort=Default&sortDirection=Default.
            var requestUrl = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            var httpResponseMessage =  await HttpClient.GetAsync(requestUrl);
              
            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource>();

            return result;
        }

        /// <summary>
        /// Get
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource Get(Galnetra.WebApi.Shared.Resources.PageRequest pageRequest)
        {
            // Blocks on the PageRequest overload. A null pageRequest surfaces as an
            // AggregateException.
            return System.Threading.Tasks.Task.Run(() => this.GetAsync(pageRequest)).Result;
        }
        /// <summary>
        /// Get
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource> GetAsync(Galnetra.WebApi.Shared.Resources.PageRequest pageRequest)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource);

            // Uses capitalized parameter names, as the estimates client's PageRequest overload
            // does. pageRequest must not be null, or reading its Filter throws inside the async
            // method.
            var requestUrl = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));

            var httpResponseMessage = await HttpClient.GetAsync(requestUrl);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.OptionCategoryPageResource>();

            return result;
        }



        /// <summary>
        /// Get
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.OptionCategoryResource Get(int id)
        {
            return System.Threading.Tasks.Task.Run(() => this.GetAsync(id)).Result;
        }
        /// <summary>
        /// Get
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.OptionCategoryResource> GetAsync(int id)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.OptionCategoryResource);

            // One category is addressed as {ResourceRoot}/{id}, e.g. {ResourceRoot}/7.
            var requestUrl = string.Format("{0}/{1}", ResourceRoot, id);

            var httpResponseMessage = await HttpClient.GetAsync(requestUrl);

            if (httpResponseMessage.IsSuccessStatusCode)    
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.OptionCategoryResource>();

            return result;
        }





        /// <summary>
        /// Put
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.OptionCategoryResource Put(Galnetra.WebApi.Shared.Resources.OptionCategoryResource resource)
        {
            return System.Threading.Tasks.Task.Run(() => this.PutAsync(resource)).Result;
        }
        /// <summary>
        /// Put
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.OptionCategoryResource> PutAsync(Galnetra.WebApi.Shared.Resources.OptionCategoryResource resource)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.OptionCategoryResource);

            // The update goes to the bare collection root with the category as the JSON body,
            // exactly as in the estimates client.
            var requestUrl = string.Format("{0}", ResourceRoot);

            var httpResponseMessage = await HttpClient.PutAsJsonAsync(requestUrl, resource);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.OptionCategoryResource>();

            return result;
        }



        /// <summary>
        /// Post
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.OptionCategoryResource Post(Galnetra.WebApi.Shared.Resources.OptionCategoryResource resource)
        {
            return System.Threading.Tasks.Task.Run(() => this.PostAsync(resource)).Result;
        }
        /// <summary>
        /// Post
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.OptionCategoryResource> PostAsync(Galnetra.WebApi.Shared.Resources.OptionCategoryResource resource)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.OptionCategoryResource);

            var requestUrl = string.Format("{0}", ResourceRoot);

            // Posts the new category as JSON to the collection root. On a success status, the
            // deserialized response replaces the default result.
            var httpResponseMessage = await HttpClient.PostAsJsonAsync(requestUrl, resource);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.OptionCategoryResource>();

            return result;
        }



        /// <summary>
        /// Delete
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.StandardResult Delete(int id)
        {
            return System.Threading.Tasks.Task.Run(() => this.DeleteAsync(id)).Result;
        }
        /// <summary>
        /// Delete
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.StandardResult> DeleteAsync(int id)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.StandardResult);

            // Targets a single category by id. Compare the parameterless overload below, which
            // targets the whole collection.
            var requestUrl = string.Format("{0}/{1}", ResourceRoot, id);

            var httpResponseMessage = await HttpClient.DeleteAsync(requestUrl);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.StandardResult>();

            return result;
        }
        /// <summary>
        /// Delete
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.StandardResult Delete()
        {
            // The parameterless overload forwards to DeleteAsync() with no id. The request
            // therefore goes to the collection root instead of a single category.
            return System.Threading.Tasks.Task.Run(() => this.DeleteAsync()).Result;
        }
        /// <summary>
        /// Delete
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.StandardResult> DeleteAsync()
        {
            var result = default(Galnetra.WebApi.Shared.Resources.StandardResult);

            // With no id or query, the DELETE is sent to the bare ResourceRoot, so its scope is
            // the whole collection as the server interprets that path.
            var requestUrl = string.Format("{0}", ResourceRoot);

            var httpResponseMessage = await HttpClient.DeleteAsync(requestUrl);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.StandardResult>();

            return result;
        }



        /// <summary>
        /// GetETagsForOptionCategories
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ETagPageResource GetETagsForOptionCategories(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // The sync name differs from its async target: it forwards to GetETagsAsync. Its
            // defaults match the list Get, so an unqualified call asks for the first 1024 ETags.
            return System.Threading.Tasks.Task.Run(() => this.GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }
        /// <summary>
        /// GetETags
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            var result = default(Galnetra.WebApi.Shared.Resources.ETagPageResource);

            // Same paging query as the list Get, but under the ETags sub-path. The defaults give
            // {ResourceRoot}/ETags?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default.
            var requestUrl = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            var httpResponseMessage =  await HttpClient.GetAsync(requestUrl);
              
            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ETagPageResource>();

            return result;
        }

        /// <summary>
        /// GetETagsForOptionCategories
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ETagPageResource GetETagsForOptionCategories(Galnetra.WebApi.Shared.Resources.PageRequest pageRequest)
        {
            // Blocks on the PageRequest variant of GetETagsAsync, with the same AggregateException
            // wrapping as the other wrappers.
            return System.Threading.Tasks.Task.Run(() => this.GetETagsAsync(pageRequest)).Result;
        }
        /// <summary>
        /// GetETags
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ETagPageResource> GetETagsAsync(Galnetra.WebApi.Shared.Resources.PageRequest pageRequest)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.ETagPageResource);

            // Unlike the PageRequest overloads of GetAsync, this writes the parameter names in
            // lower case, matching the string-parameter ETag overload. The values are still read
            // from pageRequest, which must not be null.
            var requestUrl = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));

            var httpResponseMessage = await HttpClient.GetAsync(requestUrl);

            if (httpResponseMessage.IsSuccessStatusCode)
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ETagPageResource>();

            return result;
        }



        /// <summary>
        /// GetETagForOptionCategory
        /// </summary>
        public Galnetra.WebApi.Shared.Resources.ETagResource GetETagForOptionCategory(int id)
        {
            // Blocks on the single-category ETag request and returns the default ETagResource on a
            // failure status.
            return System.Threading.Tasks.Task.Run(() => this.GetETagForOptionCategoryAsync(id)).Result;
        }
        /// <summary>
        /// GetETagForOptionCategory
        /// </summary>
        public async System.Threading.Tasks.Task<Galnetra.WebApi.Shared.Resources.ETagResource> GetETagForOptionCategoryAsync(int id)
        {
            var result = default(Galnetra.WebApi.Shared.Resources.ETagResource);

            // The ETag path is nested under the single-item path, so id 42 gives
            // {ResourceRoot}/42/ETag.
            var requestUrl = string.Format("{0}/{1}/ETag", ResourceRoot, id);

            var httpResponseMessage = await HttpClient.GetAsync(requestUrl);

            // A non-success status leaves the default ETagResource, just as a failed category Get
            // returns a default OptionCategoryResource.
            if (httpResponseMessage.IsSuccessStatusCode)    
                result = await httpResponseMessage.Content.ReadAsAsync<Galnetra.WebApi.Shared.Resources.ETagResource>();

            return result;
        }
    }
}
#pragma warning restore 1591
