/*
 * Pins down HttpUtility's query and request helpers by example. It parses query strings into maps
 * from key to value arrays and writes them back, with or without percent-encoding. It merges and
 * flattens those maps, adds parameters to a Uri, joins path pieces and maps verb names. The last
 * three tests show where CreateHttpRequestMessage puts the parameters: in the query for GET, in a
 * form-encoded body for POST, and nowhere for DELETE. Every call is static, so the tests share no
 * state and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telravel.Http;
using Telravel.Http.HttpContents;
using Xunit;

namespace BrateRel.Tests
{
    public class TelravelHttpTests
    {
        private static KeyValuePair<string, string> Kv(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        [Fact]
        public void ParseQueryString_GroupsRepeatedKeysWithoutDecoding()
        {
            // The outer spaces, the '?' and the empty segments from '&&' and the trailing '&'
            // produce no key, and only the first '=' splits, so c keeps 'x=y'. A bare key and a
            // key with an empty value both map to a single null, and '%20' stays as written
            // because nothing is decoded.
            var query = HttpUtility.ParseQueryString(" ?a=1&a=2&&b&c=x=y&d=%20&e=& ");

            // Keys are sorted so that the check does not depend on the order in which the map
            // enumerates them.
            Assert.Equal(new[] { "a", "b", "c", "d", "e" }, query.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "1", "2" }, query["a"]);
            Assert.Equal(new string[] { null }, query["b"]);
            Assert.Equal(new[] { "x=y" }, query["c"]);
            Assert.Equal(new[] { "%20" }, query["d"]);
            Assert.Equal(new string[] { null }, query["e"]);
        }

        [Fact]
        public void ParseQueryString_ReadsUriQuery()
        {
            // Only the query part is read: the fragment after '#' does not end up in x, which
            // stays 'a'.
            var query = HttpUtility.ParseQueryString(new Uri("http://host/p?id=7&x=a#frag"));

            Assert.Equal(new[] { "7" }, query["id"]);
            Assert.Equal(new[] { "a" }, query["x"]);
            // The cast selects the Uri overload, whose null check throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => HttpUtility.ParseQueryString((Uri)null));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("  ")]
        public void ParseQueryString_RejectsBlankQuery(string query)
        {
            // Assert.Throws needs the exact type, so even a null string must give plain
            // ArgumentException here, not its ArgumentNullException subclass.
            Assert.Throws<ArgumentException>(() => HttpUtility.ParseQueryString(query));
        }

        [Fact]
        public void ToQueryString_RepeatsNameForEachValue()
        {
            var parameters = new Dictionary<string, string[]>
            {
                { "a b", new[] { "1", "x&y" } },
                { "c", new string[] { null } },
            };

            // With encoding on, the space in the key becomes %20 and the '&' in a value becomes
            // %26. Each value repeats its key, and a null value writes 'c=' with nothing after it.
            Assert.Equal("a%20b=1&a%20b=x%26y&c=", HttpUtility.ToQueryString(parameters, true));
            // Without encoding, the '&' inside 'x&y' is written raw, so the result would split
            // into a separate key y when parsed again.
            Assert.Equal("a b=1&a b=x&y&c=", HttpUtility.ToQueryString(parameters, false));
            Assert.Equal(string.Empty, HttpUtility.ToQueryString(new Dictionary<string, string[]>(), true));
            Assert.Throws<ArgumentNullException>(() => HttpUtility.ToQueryString(null, true));
        }

        [Fact]
        public void ToQueryDictionary_AndKeyValuePairs_RoundTrip()
        {
            // Key a appears twice with b between its values, to show how grouping orders them.
            var pairs = new[] { Kv("a", "1"), Kv("b", "2"), Kv("a", "3") };

            var dict = HttpUtility.ToQueryDictionary(pairs);

            Assert.Equal(new[] { "1", "3" }, dict["a"]);
            // Flattening lists all pairs of one key before the next key, so a's two values come
            // together ahead of b, unlike the input order.
            Assert.Equal(new[] { Kv("a", "1"), Kv("a", "3"), Kv("b", "2") }, HttpUtility.ToQueryKeyValuePairs(dict));
            // ToArray makes the test pass whether the null check runs at the call or only when the
            // sequence is first enumerated.
            Assert.Throws<ArgumentNullException>(() => HttpUtility.ToQueryKeyValuePairs(null).ToArray());
        }

        [Fact]
        public void MergeQueryDictionaries_AppendsValuesOfBAfterA()
        {
            var a = new Dictionary<string, string[]> { { "x", new[] { "1" } }, { "y", new[] { "y" } } };
            var b = new Dictionary<string, string[]> { { "x", new[] { "2", "3" } }, { "z", new[] { "z" } } };

            // For a shared key the merged values are a's followed by b's, so x becomes 1, 2, 3; a
            // key found in only one input carries over unchanged.
            var merged = HttpUtility.MergeQueryDictionaries(a, b);

            Assert.Equal(new[] { "1", "2", "3" }, merged["x"]);
            Assert.Equal(new[] { "y" }, merged["y"]);
            Assert.Equal(new[] { "z" }, merged["z"]);
            // Neither input's arrays change, so the merge writes its values into arrays of its
            // own.
            Assert.Equal(new[] { "1" }, a["x"]);
            Assert.Equal(new[] { "2", "3" }, b["x"]);
        }

        [Fact]
        public void ConstructUri_KeepsExistingQueryAndEncodesNewParameters()
        {
            // The new x=3 lands right after the existing x=1, y keeps its place, and q comes last
            // with its space and '&' encoded. The fragment stays at the end.
            var uri = HttpUtility.ConstructUri(new Uri("http://host/api?x=1&y=2#top"), Kv("x", "3"), Kv("q", "a b&c"));

            Assert.Equal("http://host/api?x=1&x=3&y=2&q=a%20b%26c#top", uri.AbsoluteUri);
        }

        [Theory]
        [InlineData("http://host/api", "?k=v")]
        [InlineData("http://host/?s=a%20b", "?s=a%20b&k=v")]
        public void ConstructUri_AddsQueryAndKeepsExistingOneEncodedOnce(string url, string query)
        {
            // AsEnumerable makes the call bind to an overload that takes a sequence rather than
            // the params array. The second row shows that an existing %20 stays %20 and is not
            // encoded again.
            var uri = HttpUtility.ConstructUri(new Uri(url), new[] { Kv("k", "v") }.AsEnumerable());

            Assert.Equal(query, uri.Query);
        }

        [Theory]
        [InlineData(new[] { "http://host/", "/api/", "login" }, "http://host/api/login")]
        [InlineData(new[] { "a", "", "b" }, "a//b")]
        [InlineData(new[] { "/only/" }, "only")]
        [InlineData(new string[0], "")]
        public void CombinePath_JoinsWithSingleSlashes(string[] paths, string expected)
        {
            // The slashes at each piece's ends are trimmed and the pieces are joined with one '/',
            // so the scheme's own '//' survives. An empty piece still adds a separator (a//b), a
            // lone piece loses both slashes, and no pieces give an empty string.
            Assert.Equal(expected, HttpUtility.CombinePath(paths));
        }

        [Theory]
        [InlineData("get", "GET")]
        [InlineData("Post", "POST")]
        [InlineData("PUT", "PUT")]
        [InlineData("delete", "DELETE")]
        [InlineData("head", "HEAD")]
        [InlineData("Options", "OPTIONS")]
        [InlineData("trace", "TRACE")]
        [InlineData("PATCH", null)]
        public void FromHttpMethodString_IgnoresCaseAndGivesNullForUnknown(string verb, string expected)
        {
            var method = HttpUtility.FromHttpMethodString(verb);

            // Known verbs match in any letter case; PATCH yields null instead of throwing.
            Assert.Equal(expected, method == null ? null : method.ToString());
        }

        [Fact]
        public void CreateHttpRequestMessage_GetPutsParametersInQuery()
        {
            // With GET the pair is encoded into the query after the existing lap=1, and no body or
            // header is set.
            var message = HttpUtility.CreateHttpRequestMessage(new Uri("http://host/race?lap=1"), HttpMethod.Get, Kv("car", "red one"));

            Assert.Same(HttpMethod.Get, message.Method);
            Assert.Equal("http://host/race?lap=1&car=red%20one", message.Url.AbsoluteUri);
            Assert.Null(message.Content);
            Assert.Empty(message.Headers);
        }

        [Fact]
        public void CreateHttpRequestMessage_PostSendsFormBody()
        {
            var url = new Uri("http://host/login");

            // The POST body is the pairs in the order given, form-encoded as ASCII bytes: '&'
            // becomes %26, the space %20, and é its two UTF-8 bytes %C3%A9. The null pass gives
            // 'pass=', and the URL stays as passed.
            var message = HttpUtility.CreateHttpRequestMessage(url, HttpMethod.Post, Kv("user", "a&b é"), Kv("pass", null));

            Assert.Same(HttpMethod.Post, message.Method);
            Assert.Equal(url, message.Url);
            var content = Assert.IsType<FormUrlEncodedHttpContent>(message.Content);
            Assert.Equal("application/x-www-form-urlencoded", content.ContentType);
            Assert.Equal("user=a%26b%20%C3%A9&pass=", Encoding.ASCII.GetString(content.Data));
        }

        [Fact]
        public void CreateHttpRequestMessage_OtherVerbsDropParameters()
        {
            var url = new Uri("http://host/item");

            // With DELETE the URL stays as given and no body is set, so the id pair is not sent at
            // all.
            var message = HttpUtility.CreateHttpRequestMessage(url, HttpMethod.Delete, Kv("id", "1"));

            Assert.Equal(url, message.Url);
            Assert.Null(message.Content);
        }
    }
}
