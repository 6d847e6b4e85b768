using System;
using System.Collections.Generic;

namespace Telravel.Core {
    /// <summary>
    /// Supports the comparison of two types of the same type for equality, using callback
    /// functions.
    /// </summary>
    /// <typeparam name="T">
    /// The type of objects to compare.
    /// </typeparam>
    public class AnonymousEqualityComparer<T> : IEqualityComparer<T> {
        /// <summary>
        /// The equals callback that determines whether two types are equal.
        /// </summary>
        private readonly Func<T, T, bool> equals;

        /// <summary>
        /// The callback used to determine that hash code of an object.
        /// </summary>
        private readonly Func<T, int> getHashCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousEqualityComparer{T}"/> class
        /// with the specified equality callback.
        /// </summary>
        /// <param name="equals">
        /// The callback used to determine whether two types are equal.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="equals"/> was null.
        /// </exception>
        public AnonymousEqualityComparer(Func<T, T, bool> equals) {
            if (equals == null) {
                throw new ArgumentNullException("equals");
            }

            // This constructor leaves getHashCode null, so GetHashCode returns 0 for every object.
            this.equals = equals;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousEqualityComparer{T}"/> class
        /// with the specified callbacks.
        /// </summary>
        /// <param name="equals">
        /// The callback used to determine whether two types are equal.
        /// </param>
        /// <param name="getHashCode">
        /// The callback used to determine that hash code of an object.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="equals"/> and/or <paramref name="getHashCode"/> was null.
        /// </exception>
        public AnonymousEqualityComparer(Func<T, T, bool> equals, Func<T, int> getHashCode) {
            if (equals == null) {
                throw new ArgumentNullException("equals");
            }

            if (getHashCode == null) {
                throw new ArgumentNullException("getHashCode");
            }

            this.equals = equals;
            this.getHashCode = getHashCode;
        }

        #region IEqualityComparer<T> members

        /// <summary>
        /// Determines whether two types are equal.
        /// </summary>
        /// <param name="x">The first type to compare.</param>
        /// <param name="y">The second type to compare.</param>
        /// <returns>
        /// <c>true</c> if the specified types are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(T x, T y) {
            // The callback must agree with the hash callback: objects it reports as equal need the
            // same hash code.
            return equals(x, y);
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The object for which a hash code is to be returned.</param>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        public int GetHashCode(T obj) {
            // A constant 0 is a valid hash because equal objects still share it, but hashed
            // collections then put every item in one bucket and lookups degrade to linear scans.
            return (getHashCode == null ? 0 : getHashCode(obj));
        }

        #endregion
    }
}
