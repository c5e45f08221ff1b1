/*
 * Reads the API's version resource with one GET on ResourceRoot and returns null when the status
 * is not a success.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    public class VersionClient : BaseClient, IVersionHandler
    {
        public VersionResource Get()
        {
            return Task.Run(() => GetAsync()).Result;
        }

        /// <summary>
        /// Private, so callers reach it only through Get, which blocks on it via the thread pool.
        /// </summary>
        private async Task<VersionResource> GetAsync()
        {
            VersionResource result = null;
            var response = await HttpClient.GetAsync(ResourceRoot);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<VersionResource>();

            return result;
        }
    }
}
