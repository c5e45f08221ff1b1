using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    /// <summary>
    /// Every call has a blocking form that waits on .Result of its asynchronous twin, and the
    /// asynchronous form returns null for any non-success status code instead of throwing, so a
    /// caller cannot tell a missing group from a server error by the result alone.
    /// </summary>
    public class ItemGroupsClient : BaseClient, IItemGroupsHandler
    {
        /// <summary>
        /// The get method.
        /// </summary>
        /// <param name="take">
        /// The take.
        /// </param>
        /// <param name="skip">
        /// The skip.
        /// </param>
        /// <returns>
        /// The <see cref="ItemGroupPageResource"/>.
        /// </returns>
        public ItemGroupPageResource Get(
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            // Waiting on .Result blocks the calling thread and wraps any failure in an
            // AggregateException rather than throwing the original exception.
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        /// <summary>
        /// The get async.
        /// </summary>
        /// <param name="take">
        /// The take.
        /// </param>
        /// <param name="skip">
        /// The skip.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<ItemGroupPageResource> GetAsync(
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            ItemGroupPageResource result = null;

            // The query values are placed in the URL unescaped, so a filter or sort string holding
            // characters such as "&", "=" or "#" changes the query string itself. With the
            // defaults the URL ends in
            // "?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default".
            var requestUrl = $"{ResourceRoot}?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";

            var response = await HttpClient.GetAsync(requestUrl);

            // A non-success status leaves result null and the response body is never read.
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ItemGroupPageResource>();
            }

            return result;
        }

        /// <summary>
        /// The get.
        /// </summary>
        /// <returns>
        /// The <see cref="ItemGroupPageResource"/>.
        /// </returns>
        public ItemGroupPageResource Get(PageRequest pageRequest)
        {
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        /// <summary>
        /// The get async.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<ItemGroupPageResource> GetAsync(PageRequest pageRequest)
        {
            ItemGroupPageResource result = null;

            // This overload names the query parameters in Pascal case (Filter, Take, Skip and so
            // on), while the overload with separate arguments and the ETag overloads use lower
            // case. The values are placed in the URL unescaped here as well.
            var requestUrl = $"{ResourceRoot}?Filter={WebUtility.UrlEncode(pageRequest.Filter)}&Take={pageRequest.Take}&Skip={pageRequest.Skip}&Sort={WebUtility.UrlEncode(pageRequest.Sort)}&SortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";

            var response = await HttpClient.GetAsync(requestUrl);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ItemGroupPageResource>();
            }

            return result;
        }

        /// <summary>
        /// The get.
        /// </summary>
        /// <param name="id">
        /// The id of the item to be retrieved.
        /// </param>
        /// <returns>
        /// The <see cref="ItemGroupResource"/>.
        /// </returns>
        public ItemGroupResource Get(int id)
        {
            return Task.Run(() => GetAsync(id)).Result;
        }

        /// <summary>
        /// The get async.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<ItemGroupResource> GetAsync(int id)
        {
            ItemGroupResource result = null;

            // The id is written straight into the path, so a zero or negative id is sent to the
            // server unchanged.
            var requestUrl = $"{ResourceRoot}/{id}";

            var response = await HttpClient.GetAsync(requestUrl);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ItemGroupResource>();
            }

            return result;
        }

        /// <summary>
        /// The put.
        /// </summary>
        /// <param name="resource">
        /// The resource to update.
        /// </param>
        /// <returns>
        /// The <see cref="ItemGroupResource"/>.
        /// </returns>
        public ItemGroupResource Put(ItemGroupResource resource)
        {
            return Task.Run(() => PutAsync(resource)).Result;
        }

        /// <summary>
        /// The put async.
        /// </summary>
        /// <param name="resource">
        /// The resource to update.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<ItemGroupResource> PutAsync(ItemGroupResource resource)
        {
            ItemGroupResource result = null;

            // Put sends the whole resource to the collection root with no id in the path, so the
            // server has to find the group from the body.
            var requestUrl = $"{ResourceRoot}";

            // PutAsJsonAsync serialises the resource to JSON. The same root URL and method are
            // used for every update.
            var response = await HttpClient.PutAsJsonAsync(requestUrl, resource);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ItemGroupResource>();
            }

            return result;
        }

        /// <summary>
        /// The post.
        /// </summary>
        /// <param name="resource">
        /// The resource to create.
        /// </param>
        /// <returns>
        /// The <see cref="ItemGroupResource"/>.
        /// </returns>
        public ItemGroupResource Post(ItemGroupResource resource)
        {
            return Task.Run(() => PostAsync(resource)).Result;
        }

        /// <summary>
        /// The post async.
        /// </summary>
        /// <param name="resource">
        /// The resource to create.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<ItemGroupResource> PostAsync(ItemGroupResource resource)
        {
            ItemGroupResource result = null;

            // Post goes to the collection root as well, and the created group is read back from
            // the response body, so any value the server assigns appears only on the returned
            // object.
            var requestUrl = $"{ResourceRoot}";

            var response = await HttpClient.PostAsJsonAsync(requestUrl, resource);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ItemGroupResource>();
            }

            return result;
        }

        /// <summary>
        /// This blocks on DeleteAsync(id) and gives null when the delete does not succeed.
        /// </summary>
        public StandardResult Delete(int id)
        {
            return Task.Run(() => DeleteAsync(id)).Result;
        }

        /// <summary>
        /// delete
        /// </summary>
        public async Task<StandardResult> DeleteAsync(int id)
        {
            StandardResult result = null;

            var requestUrl = $"{ResourceRoot}/{id}";

            var response = await HttpClient.DeleteAsync(requestUrl);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<StandardResult>();
            }

            return result;
        }

        /// <summary>
        /// With no id this removes every group under the resource root and gives null when the
        /// request does not succeed.
        /// </summary>
        public StandardResult Delete()
        {
            return Task.Run(() => DeleteAsync()).Result;
        }

        /// <summary>
        /// deleteAll
        /// </summary>
        public async Task<StandardResult> DeleteAsync()
        {
            StandardResult result = null;

            // The DELETE goes to the collection root itself, which is what separates deleting all
            // groups from deleting one.
            var requestUrl = $"{ResourceRoot}";

            var response = await HttpClient.DeleteAsync(requestUrl);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<StandardResult>();
            }

            return result;
        }

        /// <summary>
        /// This blocks on the asynchronous ETag lookup for one group.
        /// </summary>
        public ETagResource GetETagForItemGroup(int id)
        {
            return Task.Run(() => GetETagForItemGroupAsync(id)).Result;
        }

        /// <summary>
        /// getEtag
        /// </summary>
        public async Task<ETagResource> GetETagForItemGroupAsync(int id)
        {
            ETagResource result = null;

            // The version tag comes from the "/ETag" sub-path of the group, not from an HTTP ETag
            // response header.
            var requestUrl = $"{ResourceRoot}/{id}/ETag";

            var response = await HttpClient.GetAsync(requestUrl);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagResource>();
            }

            return result;
        }

        /// <summary>
        /// The public name differs from the asynchronous method it wraps (GetETagsAsync), but the
        /// defaults match the listing call: filter "All", take 1024, skip 0.
        /// </summary>
        public ETagPageResource GetETagsForItemGroups(
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        /// <summary>
        ///     The get async.
        /// </summary>
        /// <param name="filter">
        ///     The filter.
        /// </param>
        /// <param name="take">
        ///     The take.
        /// </param>
        /// <param name="skip">
        ///     The skip.
        /// </param>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        public async Task<ETagPageResource> GetETagsAsync(
            string filter = "All",
            int take = 1024,
            int skip = 0,
            string sort = "Default",
            string sortDirection = "Default")
        {
            ETagPageResource result = null;

            // This uses the lower-case query names, like the listing overload that takes separate
            // arguments, and the values are again unescaped.
            var requestUrl = $"{ResourceRoot}/ETags?filter={WebUtility.UrlEncode(filter)}&take={take}&skip={skip}&sort={WebUtility.UrlEncode(sort)}&sortDirection={WebUtility.UrlEncode(sortDirection)}";

            var response = await HttpClient.GetAsync(requestUrl);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }

        /// <summary>
        /// This blocks on the PageRequest form of GetETagsAsync.
        /// </summary>
        public ETagPageResource GetETagsForItemGroups( PageRequest pageRequest)
        {
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }

        /// <summary>
        ///     The get async.
        /// </summary>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            ETagPageResource result = null;

            // Unlike GetAsync(PageRequest), this PageRequest form uses lower-case query names.
            var requestUrl = $"{ResourceRoot}/ETags?filter={WebUtility.UrlEncode(pageRequest.Filter)}&take={pageRequest.Take}&skip={pageRequest.Skip}&sort={WebUtility.UrlEncode(pageRequest.Sort)}&sortDirection={WebUtility.UrlEncode(pageRequest.SortDirection)}";

            var response = await HttpClient.GetAsync(requestUrl);

            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsAsync<ETagPageResource>();
            }

            return result;
        }
    }
}
