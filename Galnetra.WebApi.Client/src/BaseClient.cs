/*
 * Base class for the resource clients. It holds the shared HttpClient and its connection settings,
 * and points the HttpClient at RootUri. It also writes the JSON Accept, Signature and optional
 * IncludeLinks default headers, and derives each subclass's resource path from its type name.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Galnetra.Common.Lib.Strings;
using Galnetra.WebApi.Shared;
namespace Galnetra.WebApi.Client
{
    public abstract class BaseClient
    {
        public string RootUri { get; set; }
        public string Signature { get; set; }
        public bool IncludeLinks { get; set; }
        public IEnumerable<KeyValue> HttpHeaders { get; set; }
        public HttpClient HttpClient { get; set; }

        protected BaseClient()
        { }

        protected BaseClient(HttpClient httpClient, string rootUri, bool includeLinks, string signature)
        {
            HttpClient = httpClient;
            RootUri = rootUri;
            IncludeLinks = includeLinks;
            Signature = signature;                
        }

        protected void InitClient()
        {
            // new Uri throws UriFormatException when RootUri is empty or relative, and HttpClient
            // rejects a BaseAddress change once it has sent a request.
            HttpClient.BaseAddress = new System.Uri(RootUri);
        }

        /// <summary>
        /// Sets Accept and the Signature of the last logon on the HttpClient's default headers,
        /// replacing any earlier values.
        /// </summary>
        protected void InitHeaders()
        {
            HttpClient.DefaultRequestHeaders.Accept.Clear();
            HttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            HttpClient.DefaultRequestHeaders.Remove("Signature");
            HttpClient.DefaultRequestHeaders.Add("Signature", Signature);
            if (IncludeLinks)
            {
                HttpClient.DefaultRequestHeaders.Add("IncludeLinks", "true");
            }
        }

        /// <summary>
        /// Drops the last six characters of the runtime type name, so CutoffPhasesClient gives
        /// CutoffPhases and BaseUri gives RootUri/CutoffPhases; a type name shorter than six
        /// characters throws.
        /// </summary>
        protected string ResourceRoot { get { return GetType().Name.Substring(0, GetType().Name.Length - 6); } }
        protected string BaseUri { get { return string.Format("{0}/{1}", RootUri, GetType().Name.Substring(0, GetType().Name.Length - 6)); } }
        
    }
}
