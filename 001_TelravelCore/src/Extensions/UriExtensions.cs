using System;

namespace Telravel.Core.Extensions {
    /// <summary>
    /// Provides extension methods for the <see cref="Uri"/> class.
    /// </summary>
    public static class UriExtensions {
        /// <summary>
        /// Returns the url query as string.
        /// </summary>
        /// <param name="url">The url.</param>
        /// <returns>
        /// The url query, without the beginning question amrk. Or null, if the url does
        /// not not contain a not-empty query.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="url"/> was null.
        /// </exception>
        public static string ExtractOriginalQuery(this Uri url) {
            if (url == null) {
                throw new ArgumentNullException("url");
            }

            // Works on OriginalString rather than Uri.Query, so the query text keeps the escaping
            // the caller supplied.
            int startIndex = url.OriginalString.IndexOf('?');

            if (startIndex != -1) {
                // Skips the question mark itself; for "a?x=1#f" the query starts at index 2.
                startIndex += 1;

                // The fragment ends the query; for "a?x=1#f" endIndex is 5, giving "x=1".
                int endIndex = url.OriginalString.IndexOf('#', startIndex);

                if (endIndex == -1) {
                    endIndex = url.OriginalString.Length;
                }

                string query = url.OriginalString.Substring(startIndex, endIndex - startIndex);

                // A query that is empty or whitespace only, as in "a?" or "a?#f", yields null
                // instead of an empty string.
                if (!query.IsNullOrWhiteSpace()) {
                    return query.Trim();
                }
            }

            return null;
        }
    }
}
