/*
 * Defines the fixed set of HTTP method values as shared instances built on an extensible enum
 * base.
 */
namespace Telravel.Http
{
    using Telravel.Core;

    public sealed class HttpMethod : ExtensibleEnum
    {
        public static readonly HttpMethod Get = new HttpMethod("GET");
        public static readonly HttpMethod Put = new HttpMethod("PUT");
        public static readonly HttpMethod Post = new HttpMethod("POST");
        public static readonly HttpMethod Delete = new HttpMethod("DELETE");
        public static readonly HttpMethod Head = new HttpMethod("HEAD");
        public static readonly HttpMethod Options = new HttpMethod("OPTIONS");
        public static readonly HttpMethod Trace = new HttpMethod("TRACE");

        /// <summary>
        /// The constructor is private, so the static fields above are the only instances, and
        /// HttpUtility.FromHttpMethodString maps method names onto these same objects.
        /// </summary>
        private HttpMethod(string method) : base(method)
        {
        }
    }
}
