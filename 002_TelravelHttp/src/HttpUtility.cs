/*
 * Converts query parameters between three shapes (flat key/value pairs, a dictionary of key to
 * value arrays, and an encoded query string) and uses them to build URLs and request messages.
 * ConstructUri parses a URL's existing query, unescapes it, merges it with new parameters and
 * writes everything back escaped. CreateHttpRequestMessage puts parameters in the URL for GET and
 * in a form body for POST. All escaping goes through UrlEncode, which turns null into an empty
 * string.
 */
namespace Telravel.Http
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Telravel.Core.Extensions;
    using Telravel.Http.HttpContents;

    public static class HttpUtility
    {
        /// <summary>
        /// Flattens a multi-valued dictionary into one pair per value, with keys in dictionary
        /// enumeration order; {a:[1,2]} yields (a,1),(a,2). Because this is an iterator, the null
        /// check runs only when enumeration begins, not at the call.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> ToQueryKeyValuePairs(IDictionary<string, string[]> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            foreach (var key in parameters.Keys)
            {
                foreach (var value in parameters[key])
                {
                    yield return new KeyValuePair<string, string>(key, value);
                }
            }
        }

        public static IDictionary<string, string[]> ToQueryDictionary(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Groups pairs by key and keeps values in input order, so (a,1),(b,2),(a,3) becomes
            // {a:[1,3], b:[2]}; a null key makes ToDictionary throw.
            return parameters.GroupBy(x => x.Key, y => y.Value).ToDictionary(x => x.Key, y => (y == null ? null : y.ToArray()));
        }

        public static IDictionary<string, string[]> ToQueryDictionary(params KeyValuePair<string, string>[] parameters)
        {
            return ToQueryDictionary((IEnumerable<KeyValuePair<string, string>>)parameters);
        }

        /// <summary>
        /// Writes name=value for every value of every key and puts &amp; only between entries; an
        /// empty dictionary gives an empty string.
        /// </summary>
        public static string ToQueryString(IDictionary<string, string[]> parameters, bool urlEncode)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            var output = new StringBuilder();

            foreach (var name in parameters.Keys)
            {
                foreach (var value in parameters[name])
                {
                    if (output.Length > 0)
                    {
                        output.Append('&');
                    }

                    // With urlEncode, nulls become empty and reserved characters are escaped.
                    // Without it, names and values are written as they are, and a null value
                    // leaves the right side empty.
                    output.AppendFormat("{0}={1}", (urlEncode ? UrlEncode(name) : name), (urlEncode ? UrlEncode(value) : value));
                }
            }

            return output.ToString();
        }

        /// <summary>
        /// Unions two query dictionaries into a new one. A key present in both gets a's values
        /// followed by b's, so {a:[1]} and {a:[2],b:[3]} give {a:[1,2], b:[3]}. Arrays for keys
        /// found in only one input are reused, not copied.
        /// </summary>
        public static IDictionary<string, string[]> MergeQueryDictionaries(IDictionary<string, string[]> a, IDictionary<string, string[]> b)
        {
            var output = new Dictionary<string, string[]>();

            foreach (var key in a.Keys)
            {
                string[] val;

                if (output.TryGetValue(key, out val))
                {
                    output[key] = val.Concat(a[key]).ToArray();
                }
                else
                {
                    output[key] = a[key];
                }
            }

            foreach (var key in b.Keys)
            {
                string[] val;

                if (output.TryGetValue(key, out val))
                {
                    output[key] = val.Concat(b[key]).ToArray();
                }
                else
                {
                    output[key] = b[key];
                }
            }

            return output;
        }

        public static IDictionary<string, string[]> ParseQueryString(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            return ParseQueryString(uri.Query);
        }

        /// <summary>
        /// Splits on &amp; and then on the first = only, so "a=1&amp;a=2&amp;b&amp;c=x=y" gives
        /// {a:[1,2], b:[null], c:[x=y]}; values are returned still escaped.
        /// </summary>
        public static IDictionary<string, string[]> ParseQueryString(string query)
        {
            query.ThrowIfNullOrWhiteSpace("query");
            query = query.Trim();

            // A single leading ? is dropped, so Uri.Query output and bare query strings parse the
            // same way.
            if (query.StartsWith("?"))
            {
                query = query.Substring(1);
            }

            // RemoveEmptyEntries skips the empty pieces left by doubled or trailing & characters.
            var pairs = query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries);

            return ToQueryDictionary(pairs.Select(x => x.Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries))
                .Select(x => new KeyValuePair<string, string>(x[0], (x.Length > 1 ? x[1] : null))));
        }

        public static Uri ConstructUri(Uri absoluteUri, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            return ConstructUri(absoluteUri, ToQueryDictionary(parameters));
        }

        public static Uri ConstructUri(Uri absoluteUri, params KeyValuePair<string, string>[] parameters)
        {
            return ConstructUri(absoluteUri, (IEnumerable<KeyValuePair<string, string>>)parameters);
        }

        public static Uri ConstructUri(Uri absoluteUri, IDictionary<string, string[]> parameters)
        {
            var builder = new UriBuilder(absoluteUri);

            // Only a non-blank query is parsed and merged; otherwise the new parameters are
            // written alone.
            if (!builder.Query.IsNullOrWhiteSpace())
            {
                var oldParameters = ToQueryDictionary(ToQueryKeyValuePairs(ParseQueryString(builder.Query))
                    .Select(x => new KeyValuePair<string, string>(Uri.UnescapeDataString(x.Key), (x.Value == null ? null : Uri.UnescapeDataString(x.Value)))));
                parameters = MergeQueryDictionaries(oldParameters, parameters);
            }

            // Replaces the query with the merged, escaped parameters, while every other URL part
            // comes from absoluteUri.
            builder.Query = ToQueryString(parameters, true);

            return builder.Uri;
        }

        /// <summary>
        /// Matches case-insensitively against the seven known names and returns null for anything
        /// else, so callers must check the result.
        /// </summary>
        public static HttpMethod FromHttpMethodString(string method)
        {
            switch (method.ToLowerInvariant())
            {
                case "delete": return HttpMethod.Delete;
                case "get": return HttpMethod.Get;
                case "head": return HttpMethod.Head;
                case "options": return HttpMethod.Options;
                case "post": return HttpMethod.Post;
                case "put": return HttpMethod.Put;
                case "trace": return HttpMethod.Trace;
                default: return null;
            }
        }

        public static HttpRequestMessage CreateHttpRequestMessage(Uri url, HttpMethod method, params KeyValuePair<string, string>[] parameters)
        {
            return CreateHttpRequestMessage(url, method, (IEnumerable<KeyValuePair<string, string>>)parameters);
        }

        /// <summary>
        /// Only GET and POST use the parameters. GET appends them to the URL query, POST sends them
        /// as a form body, and other methods get neither.
        /// </summary>
        public static HttpRequestMessage CreateHttpRequestMessage(Uri url, HttpMethod method, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            if (method == HttpMethod.Get)
            {
                url = ConstructUri(url, parameters);
            }

            var message = new HttpRequestMessage(method, url);

            if (method == HttpMethod.Post)
            {
                message.Content = new FormUrlEncodedHttpContent(parameters);
            }

            return message;
        }

        /// <summary>
        /// Uri.EscapeDataString escapes a space as %20 rather than +, so "a b&amp;c" gives
        /// a%20b%26c.
        /// </summary>
        public static string UrlEncode(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return Uri.EscapeDataString(value);
        }

        public static string CombinePath(params string[] paths)
        {
            if (paths == null || paths.Length == 0)
            {
                return string.Empty;
            }

            return string.Join("/", paths.Select(p => p.Trim('/')).ToArray());
        }
    }
}
