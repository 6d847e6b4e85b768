using System;
using System.Collections.Generic;
using System.Linq;
using Telravel.Core.Extensions;

namespace Telravel.Core.Extensions {
    /// <summary>
    /// Provides extension methods for <see cref="IEnumerable{T}"/>.
    /// </summary>
    public static class EnumerableExtensions {
        /// <summary>
        /// Applies an <see cref="Action{T}"/> to each element of the <see cref="IEnumerable{T}"/>.
        /// </summary>
        /// <remarks>
        /// The <i>source</i> is enumerated immediately.
        /// </remarks>
        /// <remarks>
        /// Beware of side-effects!
        /// </remarks>
        /// <typeparam name="T">
        /// The type of the elements of <i>source</i>.
        /// </typeparam>
        /// <param name="source">
        /// The <see cref="IEnumerable{T}"/> on which to act.
        /// </param>
        /// <param name="action">
        /// The <see cref="Action{T}"/> to apply to each element.
        /// </param>
        /// <return>
        /// The <i>source</i> sequence.
        /// </return>
        /// <exception cref="ArgumentNullException">
        /// <i>source</i> and/or <i>action</i> was null.
        /// </exception>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action) {
            if (source == null) {
                throw new ArgumentNullException("source");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            // Enumeration is eager and happens once here; the source is returned unchanged, so
            // iterating the return value enumerates it a second time.
            foreach (T item in source) {
                action(item);
            }

            // Returning the source allows chaining, but a lazy query enumerated again will re-run
            // its side effects.
            return source;
        }

        /// <summary>
        /// Applies an <see cref="Action{T1, T2}"/> to each element of the <see cref="IEnumerable{T}"/>.
        /// </summary>
        /// <remarks>
        /// The <i>source</i> is enumerated immediately.
        /// </remarks>
        /// <remarks>
        /// Beware of side-effects!
        /// </remarks>
        /// <typeparam name="T">
        /// The type of the elements of <i>source</i>.
        /// </typeparam>
        /// <param name="source">
        /// The <see cref="IEnumerable{T}"/> on which to act.
        /// </param>
        /// <param name="action">
        /// The <see cref="Action{T1, T2}"/> to apply to each element. The integer argument is the
        /// index of each element.
        /// </param>
        /// <return>
        /// The <i>source</i> sequence.
        /// </return>
        /// <exception cref="ArgumentNullException">
        /// <i>source</i> and/or <i>action</i> was null.
        /// </exception>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<int, T> action) {
            if (source == null) {
                throw new ArgumentNullException("source");
            }

            if (action == null) {
                throw new ArgumentNullException("action");
            }

            // The index counts elements as they are enumerated, starting at 0; for example the
            // third item gets 2.
            int i = 0;

            foreach (T item in source) {
                action(i++, item);
            }

            return source;
        }

        /// <summary>
        /// Returns the specified <see cref="IEnumerable{T}"/> if it is not null, or an empty
        /// <see cref="IEnumerable{T}"/> instance.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the items being enumerated.
        /// </typeparam>
        /// <param name="source">
        /// The <see cref="IEnumerable{T}"/> to check whether is is null.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{T}"/> instance or an empty one, if it is null.
        /// </returns>
        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> source) {
            if (source == null) {
                // A shared empty sequence is used, so no allocation happens for the null case.
                return Enumerable.Empty<T>();
            }

            return source;
        }
    }
}
