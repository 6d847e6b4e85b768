namespace Telravel.OpenAuth1
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    using Telravel.Core;
    using Telravel.Core.Extensions;
    using Telravel.Http;

    /// <summary>
    /// OAuth 1.0 client (RFC 5849, HMAC-SHA1): builds each request from the service base URL, the
    /// path and the parameters, signs it as its SignatureLevel says and hands it to SendAsync.
    /// </summary>
    public abstract class OpenAuth1ClientBase
    {
        #region Private fields

        private readonly string serviceBaseUrl;
        private readonly string consumerKey;
        private readonly string consumerSecret;
        private string token;
        private string tokenSecret;

        #endregion

        #region Constructors

        protected OpenAuth1ClientBase(string serviceBaseUrl, string consumerKey, string consumerSecret)
        {
            serviceBaseUrl.ThrowIfNullOrWhiteSpace("serviceBaseUrl");

            this.serviceBaseUrl = serviceBaseUrl;
            this.consumerKey = consumerKey;
            this.consumerSecret = consumerSecret;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The token and its secret sign every later request; null clears them.
        /// </summary>
        public void SetCredentials(string token, string tokenSecret)
        {
            this.token = token;
            this.tokenSecret = tokenSecret;
        }

        /// <summary>
        /// Sends a GET to the base URL plus path (which may carry its own query) with the
        /// parameters added to the query. The callback's flag is true for a 2xx reply.
        /// </summary>
        public void Get(string path, KeyValuePair<string, string>[] parameters, Action<bool, GenericHttpResponse> callback, SignatureLevel signatureLevel)
        {
            var request = this.CreateRequest(path, parameters, signatureLevel);

            this.SendAsync(request, response =>
            {
                if (callback != null)
                {
                    callback(response.IsSuccess, response);
                }
            });
        }

        /// <summary>
        /// The RFC 5849 signature base string: METHOD&amp;enc(URL without query)&amp;enc(sorted,
        /// encoded parameters). The URL's query is not read; its pairs belong in parameters.
        /// </summary>
        public static string CreateSignatureBaseString(string method, Uri url, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            var normalized = parameters
                .Select(p => new KeyValuePair<string, string>(HttpUtility.UrlEncode(p.Key), HttpUtility.UrlEncode(p.Value)))
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value);

            return method.ToUpperInvariant() + "&" + HttpUtility.UrlEncode(url.GetLeftPart(UriPartial.Path)) + "&"
                + HttpUtility.UrlEncode(string.Join("&", normalized));
        }

        /// <summary>
        /// HMAC-SHA1 of the base string keyed with enc(consumerSecret)&amp;enc(tokenSecret), in Base64.
        /// </summary>
        public static string ComputeSignature(string baseString, string consumerSecret, string tokenSecret)
        {
            var key = HttpUtility.UrlEncode(consumerSecret) + "&" + HttpUtility.UrlEncode(tokenSecret);

            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }
        }

        #endregion

        #region Protected methods

        protected abstract void SendAsync(HttpRequestMessage request, Action<GenericHttpResponse> callback);

        #endregion

        #region Private methods

        private HttpRequestMessage CreateRequest(string path, KeyValuePair<string, string>[] parameters, SignatureLevel signatureLevel)
        {
            parameters = parameters ?? new KeyValuePair<string, string>[0];

            // The path's own query ("register?accessToken=...") is split off and merged with the
            // parameters; its values are taken as they are written.
            var urlParameters = new KeyValuePair<string, string>[0];
            var mark = path.IndexOf('?');

            if (mark >= 0)
            {
                var query = path.Substring(mark + 1);
                path = path.Substring(0, mark);

                if (!query.IsNullOrWhiteSpace())
                {
                    urlParameters = HttpUtility.ToQueryKeyValuePairs(HttpUtility.ParseQueryString(query)).ToArray();
                }
            }

            var url = new Uri(HttpUtility.CombinePath(this.serviceBaseUrl, path), UriKind.Absolute);
            var request = HttpUtility.CreateHttpRequestMessage(url, HttpMethod.Get, urlParameters.Concat(parameters));

            if (signatureLevel != SignatureLevel.NoSign)
            {
                request.Headers["Authorization"] = this.CreateAuthorizationHeader(url, urlParameters, parameters, signatureLevel);
            }

            return request;
        }

        private string CreateAuthorizationHeader(Uri url, KeyValuePair<string, string>[] urlParameters, KeyValuePair<string, string>[] parameters, SignatureLevel signatureLevel)
        {
            var oauth = new List<KeyValuePair<string, string>>
            {
                Pair("oauth_consumer_key", this.consumerKey),
                Pair("oauth_nonce", SecurityUtility.GenerateRandomString(16)),
                Pair("oauth_signature_method", "HMAC-SHA1"),
                Pair("oauth_timestamp", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture)),
                Pair("oauth_version", "1.0")
            };

            if (!this.token.IsNullOrWhiteSpace())
            {
                oauth.Add(Pair("oauth_token", this.token));
            }

            var signed = new List<KeyValuePair<string, string>>(oauth);

            if (signatureLevel == SignatureLevel.SignParameters || signatureLevel == SignatureLevel.SignUrlAndBody)
            {
                signed.AddRange(parameters);
            }

            if (signatureLevel == SignatureLevel.SignUrlAndBody)
            {
                signed.AddRange(urlParameters);
            }

            var baseString = CreateSignatureBaseString("GET", url, signed);
            oauth.Add(Pair("oauth_signature", ComputeSignature(baseString, this.consumerSecret, this.tokenSecret)));

            return "OAuth " + string.Join(", ", oauth.Select(p => HttpUtility.UrlEncode(p.Key) + "=\"" + HttpUtility.UrlEncode(p.Value) + "\"").ToArray());
        }

        private static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        #endregion
    }
}
