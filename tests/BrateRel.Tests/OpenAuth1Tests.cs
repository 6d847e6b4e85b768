/*
 * Checks the OAuth 1.0 signing in OpenAuth1ClientBase, first against a known base string and
 * HMAC-SHA1 signature, then by looking at what Get puts in the URL and the Authorization header
 * for each SignatureLevel. CapturingClient overrides SendAsync to keep the built request and
 * answer 200 at once, so no network is used. HeaderParams splits the header back into its
 * parameters, and the tests recompute the signature from them to compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telravel.Http;
using Telravel.OpenAuth1;
using Xunit;

namespace BrateRel.Tests
{
    // Telravel.OpenAuth1: the OAuth 1.0 HMAC-SHA1 signature and what each SignatureLevel signs.
    public class OpenAuth1Tests
    {
        /// <summary>
        /// The base URL, consumer key and consumer secret are fixed. Request holds only the latest
        /// request, so tests read it right after each call.
        /// </summary>
        private class CapturingClient : OpenAuth1ClientBase
        {
            public HttpRequestMessage Request;

            public CapturingClient() : base("http://127.0.0.1:8080/rest/1.0", "ckey", "csecret")
            {
            }

            protected override void SendAsync(HttpRequestMessage request, Action<GenericHttpResponse> callback)
            {
                this.Request = request;
                // Answers synchronously, so Get has finished before the assertions run.
                callback(new GenericHttpResponse(200, "{}", null));
            }
        }

        private static KeyValuePair<string, string> P(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        private static Dictionary<string, string> HeaderParams(HttpRequestMessage request)
        {
            // Drops the "OAuth " prefix and splits on comma-space. Each pair is split at its first
            // = only, because a base64 signature can end in =; the quotes are then trimmed and the
            // value percent-decoded.
            return request.Headers["Authorization"].Substring("OAuth ".Length).Split(", ")
                .Select(p => p.Split('=', 2))
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Trim('"')));
        }

        [Fact]
        public void KnownBaseStringAndKeysGiveThePublishedSignature()
        {
            // Twitter's published "Creating a signature" example.
            var parameters = new[]
            {
                P("status", "Hello Ladies + Gentlemen, a signed OAuth request!"),
                P("include_entities", "true"),
                P("oauth_consumer_key", "xvz1evFS4wEEPTGEFPHBog"),
                P("oauth_nonce", "kYjzVBB8Y0ZFabxSWbWovY3uYSQ2pTgmZeNu2VS4cg"),
                P("oauth_signature_method", "HMAC-SHA1"),
                P("oauth_timestamp", "1318622958"),
                P("oauth_token", "379629081-TrCcUDmFiGpMDrEGElAFRpVFFO2IwXVlP3tqZFKd"),
                P("oauth_version", "1.0")
            };

            // The method is passed in lower case, and the base string must upper-case it and
            // percent-encode the URL. It must also sort the parameters by name, putting
            // include_entities first and status last, and encode the status twice, so a space
            // becomes %2520.
            var baseString = OpenAuth1ClientBase.CreateSignatureBaseString("post", new Uri("https://api.twitter.com/1.1/statuses/update.json"), parameters);

            Assert.Equal("POST&https%3A%2F%2Fapi.twitter.com%2F1.1%2Fstatuses%2Fupdate.json&include_entities%3Dtrue%26oauth_consumer_key%3Dxvz1evFS4wEEPTGEFPHBog"
                + "%26oauth_nonce%3DkYjzVBB8Y0ZFabxSWbWovY3uYSQ2pTgmZeNu2VS4cg%26oauth_signature_method%3DHMAC-SHA1%26oauth_timestamp%3D1318622958"
                + "%26oauth_token%3D379629081-TrCcUDmFiGpMDrEGElAFRpVFFO2IwXVlP3tqZFKd%26oauth_version%3D1.0"
                + "%26status%3DHello%2520Ladies%2520%252B%2520Gentlemen%252C%2520a%2520signed%2520OAuth%2520request%2521", baseString);
            // ComputeSignature takes the base string, then the consumer secret, then the token
            // secret.
            Assert.Equal("hCtSmYh+iHYCEqBWrE7C7hYmtUk=",
                OpenAuth1ClientBase.ComputeSignature(baseString, "kAcSOqF21Fu85e7zjz7ZN2U4ZRhfV3WpwPAoE3Z7kBw", "LsukesMgRwP8rfpOu3erTl4C94tRXMEQjU6YOh0gV"));
        }

        [Theory]
        [InlineData(SignatureLevel.SignUrlAndBody, true, true)]
        [InlineData(SignatureLevel.SignParameters, false, true)]
        [InlineData(SignatureLevel.AccessToken, false, false)]
        public void GetMergesPathQueryAndParametersAndSignsWhatTheLevelSays(SignatureLevel level, bool signsQuery, bool signsParameters)
        {
            var client = new CapturingClient();
            client.SetCredentials("tok", "tsecret");

            // The path already carries a query, so the parameters are appended after it with &.
            client.Get("register?accessToken=abc", new[] { P("pageId", "2") }, null, level);

            Assert.Equal("http://127.0.0.1:8080/rest/1.0/register?accessToken=abc&pageId=2", client.Request.Url.AbsoluteUri);
            var oauth = HeaderParams(client.Request);
            Assert.Equal("tok", oauth["oauth_token"]);
            Assert.Equal("HMAC-SHA1", oauth["oauth_signature_method"]);
            var signature = oauth["oauth_signature"];
            // Rebuilds the signed set from the header's own oauth_* values, minus the signature,
            // and adds the query and the parameters only where the level signs them. A match shows
            // that exactly those were signed.
            var signed = oauth.Where(p => p.Key != "oauth_signature").ToList();
            if (signsQuery)
            {
                signed.Add(P("accessToken", "abc"));
            }
            if (signsParameters)
            {
                signed.Add(P("pageId", "2"));
            }
            // The base string uses the URL without its query, since the query pairs are already in
            // the parameter list.
            var baseString = OpenAuth1ClientBase.CreateSignatureBaseString("GET", new Uri("http://127.0.0.1:8080/rest/1.0/register"), signed);
            Assert.Equal(OpenAuth1ClientBase.ComputeSignature(baseString, "csecret", "tsecret"), signature);
        }

        [Fact]
        public void NoSignSendsNoAuthorizationAndNoTokenIsLeftOut()
        {
            var client = new CapturingClient();

            // NoSign sends no header at all. Without SetCredentials, SignParameters still signs
            // the request but leaves oauth_token out.
            client.Get("login", null, null, SignatureLevel.NoSign);
            Assert.False(client.Request.Headers.ContainsKey("Authorization"));

            client.Get("register", null, null, SignatureLevel.SignParameters);
            Assert.False(HeaderParams(client.Request).ContainsKey("oauth_token"));
        }
    }
}
