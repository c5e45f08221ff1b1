/*
 * Two typed HTTP clients for the server's job estimate and job resources, both using the
 * HttpClient and ResourceRoot they inherit from BaseClient. Each operation is an async method that
 * builds a URI from ResourceRoot, sends one request, and reads the body only on a success status;
 * otherwise it returns the type's default. Each also has a blocking twin that runs the async
 * method through Task.Run and waits on Result. Paged reads put filter, take, skip, sort and
 * sortDirection in the query string. Single-item reads and deletes append the id as a path
 * segment, and writes send the resource as JSON to ResourceRoot itself.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Galnetra.WebApi.Shared.Resources;
using Galnetra.WebApi.Shared.Interfaces;


namespace Galnetra.WebApi.Client {
  /// <summary>
  /// Client for job estimates; every method targets ResourceRoot or a path under it, and none keeps
  /// state of its own between calls.
  /// </summary>
  public class JobEstimatesClient : BaseClient, IJobEstimatesHandler {

    public JobEstimatePageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default") {
      // Task.Run starts the async call on a thread-pool thread before Result blocks, so its awaits
      // do not resume on the caller's context; a failure inside surfaces as an AggregateException
      // wrapping the original exception.
      return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
    }

    public async Task<JobEstimatePageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default") {
      var result = default(JobEstimatePageResource);
      // Values are URL encoded, so a filter or sort string containing '&', '=', '#' or spaces
      // reaches the server whole. With the defaults the request is
      // "?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default".
      var requestUri = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
      var response = await this.HttpClient.GetAsync(requestUri);
      // Any non-success status, such as 404 or 500, skips reading the body, so the caller gets
      // default with no status or error detail.
      if (response.IsSuccessStatusCode == true) {
        // ReadAsAsync deserializes the response body into the page type using the formatters it
        // was given, which here are the defaults.
        result = await response.Content.ReadAsAsync<JobEstimatePageResource>();
      }

      return (result);
    }


    public JobEstimatePageResource Get(PageRequest pageRequest) {
      // Blocking wrapper with the same Task.Run and Result behaviour as the string overload.
      return Task.Run(() => GetAsync(pageRequest)).Result;
    }

    public async Task<JobEstimatePageResource> GetAsync(PageRequest pageRequest) {
      var result = default(JobEstimatePageResource);
      // Query keys here are capitalized (Filter, Take, Skip, Sort, SortDirection); Take 50 and
      // Skip 100 give "...&Take=50&Skip=100&...". A null pageRequest throws NullReferenceException
      // before any request is sent.
      var requestUri = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<JobEstimatePageResource>();
      }

      return (result);
    }


    public JobEstimateResource Get(string id) {
      return Task.Run(() => GetAsync(id)).Result;
    }

    public async Task<JobEstimateResource> GetAsync(string id) {
      var result = default(JobEstimateResource);
      // The id goes in unencoded as one path segment, so id "42" gives "{ResourceRoot}/42".
      var requestUri = string.Format("{0}/{1}", this.ResourceRoot, id);
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<JobEstimateResource>();
      }

      return (result);
    }


    public JobEstimateResource Put(JobEstimateResource resource) {
      return Task.Run(() => PutAsync(resource)).Result;
    }

    public async Task<JobEstimateResource> PutAsync(JobEstimateResource resource) {
      var result = default(JobEstimateResource);
      // PUT targets ResourceRoot itself rather than a per-id path, so the only identification the
      // request carries is inside the JSON body.
      var requestUri = string.Format("{0}", this.ResourceRoot);
      // PutAsJsonAsync serializes the resource to JSON as the request body.
      var response = await this.HttpClient.PutAsJsonAsync<JobEstimateResource>(requestUri, resource);
      if (response.IsSuccessStatusCode == true) {
        // On success the server's response body, not the resource that was sent, is what the
        // caller receives.
        result = await response.Content.ReadAsAsync<JobEstimateResource>();
      }

      return (result);
    }


    public JobEstimateResource Post(JobEstimateResource resource) {
      return Task.Run(() => PostAsync(resource)).Result;
    }

    public async Task<JobEstimateResource> PostAsync(JobEstimateResource resource) {
      var result = default(JobEstimateResource);
      // POST also targets ResourceRoot, with the new resource serialized as JSON in the body.
      var requestUri = string.Format("{0}", this.ResourceRoot);
      var response = await this.HttpClient.PostAsJsonAsync<JobEstimateResource>(requestUri, resource);

      if (response.IsSuccessStatusCode == true) {
        // The returned resource is read from the response, so any values the server filled in
        // reach the caller only through this result.
        result = await response.Content.ReadAsAsync<JobEstimateResource>();
      }

      return (result);
    }


    /// <summary>
    /// Calls an HTTP DELETE operation. 
    /// </summary>
    public StandardResult Delete(string id) {
      // Blocks on DeleteAsync the same way the other synchronous wrappers do.
      return Task.Run(() => DeleteAsync(id)).Result;
    }

    public async Task<StandardResult> DeleteAsync(string id) {
      var result = default(StandardResult);
      // Same "{ResourceRoot}/{id}" path as the single-item read, sent with the DELETE verb.
      var requestUri = string.Format("{0}/{1}", this.ResourceRoot, id);
      var response = await this.HttpClient.DeleteAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        // On success the body is read as a StandardResult; on failure the caller gets default.
        result = await response.Content.ReadAsAsync<StandardResult>();
      }

      return (result);
    }




  }


  /// <summary>
  /// Client for jobs with the same request shapes as JobEstimatesClient, using the job resource
  /// types, plus reads of ETag resources.
  /// </summary>
  public class JobsClient : BaseClient, IJobsHandler {

    public JobPageResource Get(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default") {
      return Task.Run(() => GetAsync(filter, take, skip, sort, sortDirection)).Result;
    }

    public async Task<JobPageResource> GetAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default") {
      var result = default(JobPageResource);
      // With the defaults the request is
      // "{ResourceRoot}?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default", with each
      // string value URL encoded.
      var requestUri = string.Format("{0}?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<JobPageResource>();
      }
      
      return (result);
    }


    public JobPageResource Get(PageRequest pageRequest) {
      return Task.Run(() => GetAsync(pageRequest)).Result;
    }

    public async Task<JobPageResource> GetAsync(PageRequest pageRequest) {
      var result = default(JobPageResource);
      // Uses the same capitalized keys as the estimate client's PageRequest overload.
      var requestUri = string.Format("{0}?Filter={1}&Take={2}&Skip={3}&Sort={4}&SortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<JobPageResource>();
      }

      return (result);
    }


    public JobResource Get(string id) {
      return Task.Run(() => GetAsync(id)).Result;
    }

    public async Task<JobResource> GetAsync(string id) {
      var result = default(JobResource);
      // Id "42" gives "{ResourceRoot}/42", inserted without encoding.
      var requestUri = string.Format("{0}/{1}", this.ResourceRoot, id);
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<JobResource>();
      }

      return (result);
    }


    public JobResource Put(JobResource resource) {
      return Task.Run(() => PutAsync(resource)).Result;
    }

    public async Task<JobResource> PutAsync(JobResource resource) {
      var result = default(JobResource);
      var requestUri = string.Format("{0}", this.ResourceRoot);
      // Like the estimate client, the PUT carries no id in the path.
      var response = await this.HttpClient.PutAsJsonAsync<JobResource>(requestUri, resource);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<JobResource>();
      }

      return (result);
    }


    public JobResource Post(JobResource resource) {
      return Task.Run(() => PostAsync(resource)).Result;
    }

    public async Task<JobResource> PostAsync(JobResource resource) {
      var result = default(JobResource);
      var requestUri = string.Format("{0}", this.ResourceRoot);
      // POST with the job serialized as JSON in the body.
      var response = await this.HttpClient.PostAsJsonAsync<JobResource>(requestUri, resource);

      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<JobResource>();
      }

      return (result);
    }


    /// <summary>
    /// Calls an HTTP DELETE operation. 
    /// </summary>
    public StandardResult Delete(string id) {
      return Task.Run(() => DeleteAsync(id)).Result;
    }

    public async Task<StandardResult> DeleteAsync(string id) {
      var result = default(StandardResult);
      // DELETE of "{ResourceRoot}/{id}", whose success body is read as a StandardResult.
      var requestUri = string.Format("{0}/{1}", this.ResourceRoot, id);
      var response = await this.HttpClient.DeleteAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<StandardResult>();
      }

      return (result);
    }






    /// <summary>
    /// The blocking name GetETagsForJobs differs from its async partner GetETagsAsync, so search by
    /// both when changing either one.
    /// </summary>
    public ETagPageResource GetETagsForJobs(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default") {
      return Task.Run(() => GetETagsAsync(filter, take, skip, sort, sortDirection)).Result;
    }

    public async Task<ETagPageResource> GetETagsAsync(string filter = "All", int take = 1024, int skip = 0, string sort = "Default", string sortDirection = "Default") {
      var result = default(ETagPageResource);
      // ETags are read from an "ETags" segment under ResourceRoot; with the defaults the request
      // is "{ResourceRoot}/ETags?filter=All&take=1024&skip=0&sort=Default&sortDirection=Default".
      var requestUri = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(filter), take, skip, WebUtility.UrlEncode(sort), WebUtility.UrlEncode(sortDirection));
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<ETagPageResource>();
      }

      return (result);
    }


    public ETagPageResource GetETagsForJobs(PageRequest pageRequest) {
      return Task.Run(() => GetETagsAsync(pageRequest)).Result;
    }

    public async Task<ETagPageResource> GetETagsAsync(PageRequest pageRequest) {
      var result = default(ETagPageResource);
      // Unlike Get(PageRequest), this overload writes lowercase query keys, taking their values
      // from pageRequest.
      var requestUri = string.Format("{0}/ETags?filter={1}&take={2}&skip={3}&sort={4}&sortDirection={5}", this.ResourceRoot, WebUtility.UrlEncode(pageRequest.Filter), pageRequest.Take, pageRequest.Skip, WebUtility.UrlEncode(pageRequest.Sort), WebUtility.UrlEncode(pageRequest.SortDirection));
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        result = await response.Content.ReadAsAsync<ETagPageResource>();
      }

      return (result);
    }


    public ETagResource GetETagForJob(string id) {
      return Task.Run(() => GetETagForJobAsync(id)).Result;
    }

    public async Task<ETagResource> GetETagForJobAsync(string id) {
      var result = default(ETagResource);
      // A single job's ETag sits one segment below the job, so id "42" gives
      // "{ResourceRoot}/42/ETag".
      var requestUri = string.Format("{0}/{1}/ETag", this.ResourceRoot, id);
      var response = await this.HttpClient.GetAsync(requestUri);
      if (response.IsSuccessStatusCode == true) {
        // A non-success status leaves the result as default, matching every other read in this
        // client.
        result = await response.Content.ReadAsAsync<ETagResource>();
      }

      return (result);
    }


  }


}
