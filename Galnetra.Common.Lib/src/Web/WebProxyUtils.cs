/*
 * Ensures a proxy carries the process's default credentials, creating a new WebProxy when none is
 * passed in.
 */
using System.Net;

namespace Galnetra.Common.Lib.Web
{    
    public class WebProxyUtils
    {
        public static IWebProxy SetupWebProxy(IWebProxy currentProxy)
        {
            if (currentProxy == null)
            {
                var webProxy = new WebProxy();
                webProxy.Credentials = CredentialCache.DefaultCredentials;
                return webProxy;
            }
            
            // The given proxy is changed in place and returned, so any caller sharing it sees the
            // new credentials.
            currentProxy.Credentials = CredentialCache.DefaultCredentials;
            return currentProxy;

        }
    }
}
