/*
 * Holds the parts of an outgoing request: a required method and URL fixed at construction, a
 * header map that starts empty and can be changed, and optional body content.
 */
namespace Telravel.Http
{
    using System;
    using System.Collections.Generic;

    public class HttpRequestMessage
    {
        public HttpRequestMessage(HttpMethod method, Uri url)
        {
            if (method == null)
            {
                throw new ArgumentNullException("method");
            }

            if (url == null)
            {
                throw new ArgumentNullException("url");
            }

            this.Headers = new Dictionary<string, string>();
            this.Method = method;
            this.Url = url;
        }

        /// <summary>
        /// The string is parsed with UriKind.Absolute, so a relative URL throws UriFormatException
        /// before the main constructor runs.
        /// </summary>
        public HttpRequestMessage(HttpMethod method, string url) : this(method, new Uri(url, UriKind.Absolute))
        {
        }

        public Uri Url { get; private set; }
        public HttpMethod Method { get; private set; }
        public IDictionary<string, string> Headers { get; private set; }
        /// <summary>
        /// Content stays null unless it is set; HttpUtility.CreateHttpRequestMessage fills it only
        /// for POST.
        /// </summary>
        public IHttpContent Content { get; set; }
    }
}
