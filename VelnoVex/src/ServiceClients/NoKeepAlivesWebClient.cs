/*
 * A WebClient whose HTTP requests are sent with KeepAlive turned off, so connections are not
 * reused between requests, while other request types pass through unchanged.
 */
using System;
using System.Net;

namespace VelnoVex.ServiceClients
{
    public class NoKeepAlivesWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            HttpWebRequest fooHttpRequest = request as HttpWebRequest;
            if (fooHttpRequest != null)
            {
                fooHttpRequest.KeepAlive = false;
            }

            return request;
        }

    }


}
