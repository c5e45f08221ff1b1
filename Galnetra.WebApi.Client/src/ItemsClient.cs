using System;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    /// <summary>
    /// Wraps the items resource under ResourceRoot; every call returns null for any non-success
    /// status instead of throwing, so callers must check for null.
    /// </summary>
    public class ItemsClient : BaseClient, IItemsHandler
    {
        #region IItemsHandler Members
        /// <summary>
        /// Blocks on the async call, run on the thread pool, through .Result, so a failure surfaces
        /// as an AggregateException.
        /// </summary>
        public ItemPageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        /// <summary>
        /// Defaults ask for the first 1024 items with server-side "Default" ordering; take=50,
        /// skip=100 returns items 101 to 150.
        /// </summary>
        public async Task<ItemPageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // configure the async method return the result
            ItemPageResource result = null;

            // build the request uri
            var uri = String.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));

            // Query values are inserted unescaped, so a filter containing '&' or '#' would split
            // or cut off the query string.
            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ItemPageResource>();

            // all done, return the result
            return result;
        }
        public ItemPageResource Get(PageRequest pageRequest)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetAsync(pageRequest)).Result;
        }

        /// <summary>
        /// Same as the parameter overload but with capitalized query names, so this relies on the
        /// server matching names without regard to case; a null pageRequest throws before any
        /// request is sent.
        /// </summary>
        public async Task<ItemPageResource> GetAsync(PageRequest pageRequest)
        {
            // configure the async method return the result
            ItemPageResource result = null;

            // build the request uri
            var uri = String.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));


            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ItemPageResource>();

            // all done, return the result
            return result;
        }
        /// <summary>
        /// Blocks on GetAsync(id); a missing item comes back as null, not as an exception.
        /// </summary>
        public ItemResource Get(Int32 id)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetAsync(id)).Result;
        }

        public async Task<ItemResource> GetAsync(Int32 id)
        {
            // configure the async method return the result
            ItemResource result = null;

            // build the request uri
            var uri = String.Format("{0}/{1}", this.ResourceRoot, id);
            // Yields ResourceRoot/{id}, for example Items/42 when ResourceRoot is "Items".
            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ItemResource>();

            // all done, return the result
            return result;
        }
        public ItemResource Put(ItemResource resource)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => PutAsync(resource)).Result;
        }

        /// <summary>
        /// Update sends the whole resource as JSON to the collection root, not to an id path, so
        /// the item's identity must travel inside the body.
        /// </summary>
        public async Task<ItemResource> PutAsync(ItemResource resource)
        {
            // configure the async method return the result
            ItemResource result = null;

            // build the request uri
            var uri = String.Format("{0}", this.ResourceRoot);
            var response = await this.HttpClient.PutAsJsonAsync<ItemResource>(uri, resource);

            // The returned resource is what the server stored, which may differ from the one sent.
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ItemResource>();

            // all done, return the result
            return result;
        }
        public ItemResource Post(ItemResource resource)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => PostAsync(resource)).Result;
        }

        /// <summary>
        /// Create posts JSON to the collection root; the returned resource carries whatever the
        /// server assigned.
        /// </summary>
        public async Task<ItemResource> PostAsync(ItemResource resource)
        {
            // configure the async method return the result
            ItemResource result = null;

            // build the request uri
            var uri = String.Format("{0}", this.ResourceRoot);
            var response = await this.HttpClient.PostAsJsonAsync<ItemResource>(uri, resource);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ItemResource>();

            // all done, return the result
            return result;
        }
        public StandardResult Delete(Int32 id)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => DeleteAsync(id)).Result;
        }

        /// <summary>
        /// Deleting returns the server's StandardResult; a failed status gives null, so null cannot
        /// tell "not found" from other errors.
        /// </summary>
        public async Task<StandardResult> DeleteAsync(Int32 id)
        {
            // configure the async method return the result
            StandardResult result = null;

            // build the request uri
            var uri = String.Format("{0}/{1}", this.ResourceRoot, id);
            var response = await this.HttpClient.DeleteAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<StandardResult>();


            // all done, return the result
            return result;
        }
        public ItemGroupResource GetItemGroupForItem(Int32 id)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetItemGroupForItemAsync(id)).Result;
        }

        /// <summary>
        /// Reads the group an item belongs to at ResourceRoot/{id}/ItemGroup.
        /// </summary>
        public async Task<ItemGroupResource> GetItemGroupForItemAsync(Int32 id)
        {
            // configure the async method return the result
            ItemGroupResource result = null;

            // build the request uri
            var uri = String.Format("{0}/{1}/ItemGroup", this.ResourceRoot, id);
            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ItemGroupResource>();


            // all done, return the result
            return result;
        }
        public PurchasingActivityResource GetPurchasingActivityForItem(Int32 id)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetPurchasingActivityForItemAsync(id)).Result;
        }

        /// <summary>
        /// Reads purchasing activity for one item at ResourceRoot/{id}/PurchasingActivity.
        /// </summary>
        public async Task<PurchasingActivityResource> GetPurchasingActivityForItemAsync(Int32 id)
        {
            // configure the async method return the result
            PurchasingActivityResource result = null;

            // build the request uri
            var uri = String.Format("{0}/{1}/PurchasingActivity", this.ResourceRoot, id);
            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<PurchasingActivityResource>();


            // all done, return the result
            return result;
        }
        /// <summary>
        /// Named differently from its async counterpart GetETagsAsync, but takes the same paging
        /// parameters and defaults.
        /// </summary>
        public ETagPageResource GetETagsForItems(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
        }

        /// <summary>
        /// Returns only change tags for a page of items, so a caller can compare them with cached
        /// copies before fetching full items.
        /// </summary>
        public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default")
        {
            // configure the async method return the result
            ETagPageResource result = null;

            // build the request uri
            var uri = String.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
            // Uses lower-case query names like the parameter Get, ending in
            // ResourceRoot/ETags?filter=All&take=1024&skip=0&... with the defaults.
            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ETagPageResource>();

            // all done, return the result
            return result;
        }
        public ETagPageResource GetETagsForItems(PageRequest pageRequest)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetETagsAsync(pageRequest)).Result;
        }

        /// <summary>
        /// Unlike GetAsync(PageRequest), this overload keeps lower-case query names; a null
        /// pageRequest throws before any request is sent.
        /// </summary>
        public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest)
        {
            // configure the async method return the result
            ETagPageResource result = null;

            // build the request uri
            var uri = String.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ETagPageResource>();

            // all done, return the result
            return result;
        }
        public ETagResource GetETagForItem(Int32 id)
        {
            // configure the synchronous call to the async method
            return Task.Run(() => GetETagForItemAsync(id)).Result;
        }

        /// <summary>
        /// Reads the change tag for one item at ResourceRoot/{id}/ETag.
        /// </summary>
        public async Task<ETagResource> GetETagForItemAsync(Int32 id)
        {
            // configure the async method return the result
            ETagResource result = null;

            // build the request uri
            var uri = String.Format("{0}/{1}/ETag", this.ResourceRoot, id);
            var response = await this.HttpClient.GetAsync(uri);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<ETagResource>();


            // all done, return the result
            return result;
        }
        #endregion
    }
}
