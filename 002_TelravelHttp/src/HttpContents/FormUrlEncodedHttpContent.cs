/*
 * Turns key/value pairs into a form-encoded request body once, at construction, and exposes the
 * resulting bytes under a fixed form content type.
 */
namespace Telravel.Http.HttpContents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class FormUrlEncodedHttpContent : IHttpContent
    {
        private readonly byte[] data;

        public FormUrlEncodedHttpContent(params KeyValuePair<string, string>[] parameters) : this((IEnumerable<KeyValuePair<string, string>>)parameters)
        {
        }

        public FormUrlEncodedHttpContent(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Each pair becomes key=value with both sides escaped by HttpUtility.UrlEncode, so a
            // null key or value becomes empty; the pair (q, "a b") gives q=a%20b.
            var stringParameters = parameters.Select(x => string.Format("{0}={1}", HttpUtility.UrlEncode(x.Key), HttpUtility.UrlEncode(x.Value)))
                .ToArray();

            // The escaped text contains only ASCII characters, so ASCII encoding loses nothing;
            // pairs are joined with & in input order.
            this.data = Encoding.ASCII.GetBytes(string.Join("&", stringParameters));
        }

        public string ContentType
        {
            get { return "application/x-www-form-urlencoded"; }
        }

        public byte[] Data
        {
            get { return this.data; }
        }
    }
}
