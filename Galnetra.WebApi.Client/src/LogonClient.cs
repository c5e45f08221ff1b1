/*
 * Sends logon requests to the web API and returns the deserialized replies. A GET on the resource
 * root fetches a LogonResource, and a POST to the root sends one and reads back a
 * LogonResultResource. A third call posts to a fixed persistent-logon path. Each synchronous
 * method runs its async counterpart on the thread pool and blocks on .Result.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Galnetra.WebApi.Shared.Interfaces;
using Galnetra.WebApi.Shared.Resources;

namespace Galnetra.WebApi.Client
{
    public class LogonClient : BaseClient, ILogonHandler
    {
        #region ILogonHandler Members

        // synchronous
        public LogonResource Get()
        {
            return Task.Run(() => GetAsync()).Result;
        }

        // asynchronous
        public async Task<LogonResource> GetAsync()
        {
            // configure the result.
            LogonResource result = null;

            // service call
            var response = await this.HttpClient.GetAsync(this.ResourceRoot);
            // A non-success status code is not thrown as an error; the method returns null
            // instead.
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<LogonResource>();

            // all done, return the result
            return result;
        }

        public LogonResultResource Post(LogonResource resource)
        {
            // Because this blocks through .Result, any failure in PostAsync surfaces as an
            // AggregateException.
            return Task.Run(() => PostAsync(resource)).Result;
        }

        public async Task<LogonResultResource> PostAsync(LogonResource resource)
        {
            // configure the result.
            LogonResultResource result = null;

            // service call
            var response = await this.HttpClient.PostAsJsonAsync<LogonResource>(this.ResourceRoot, resource);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<LogonResultResource>();


            // all done, return the result
            return result;
        }

        public LogonResultResource LogonPersistant(LogonResource resource)
        {
            return Task.Run(() => LogonPersistantAsync(resource)).Result;
        }

        public async Task<LogonResultResource> LogonPersistantAsync(LogonResource resource)
        {
            // configure the result.
            LogonResultResource result = null;

            // service call
            var response = await this.HttpClient.PostAsJsonAsync<LogonResource>("Logon/Persistant", resource);

            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsAsync<LogonResultResource>();


            // all done, return the result
            return result;
        }



        #endregion
    }


}
