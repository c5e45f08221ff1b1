using System.IO;
using System.Net;
using System.Text;
using Galnetra.Common.Lib.Web;

namespace Galnetra.Common.Lib.IO
{
    /// <summary>
    /// Fetches a web page and hands its text to the subclass to parse. The subclass names the URL
    /// and the form data; with form data the page is posted, otherwise it is read with GET. The
    /// request goes through the default proxy (on Mono, the http_proxy setting).
    /// </summary>
    public abstract class WebResourceProvider
    {
        private string referer = "";
        private string content = "";

        /// <summary>
        /// Referer header sent with the request.
        /// </summary>
        public string Referer
        {
            get { return referer; }
            set { referer = value; }
        }

        /// <summary>
        /// Text of the page last fetched.
        /// </summary>
        public string Content
        {
            get { return content; }
        }

        protected abstract string getFetchUrl();

        protected abstract string getPostData();

        protected abstract void parseContent();

        /// <summary>
        /// Fetches the page into Content, then calls parseContent.
        /// </summary>
        public void fetchResource()
        {
            content = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(getFetchUrl());
            request.Proxy = WebProxyUtils.SetupWebProxy(request.Proxy);
            request.Referer = referer;

            string postData = getPostData();
            if (!string.IsNullOrEmpty(postData))
            {
                byte[] body = Encoding.UTF8.GetBytes(postData);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                content = reader.ReadToEnd();

            parseContent();
        }
    }
}
