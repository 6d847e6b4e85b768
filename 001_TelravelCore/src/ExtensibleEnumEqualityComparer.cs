using System.Collections.Generic;

namespace Telravel.Core {
    /// <summary>
    /// Supports the comparison of two <see cref="ExtensibleEnum"/> for equality.
    /// </summary>
    public class ExtensibleEnumEqualityComparer : IEqualityComparer<ExtensibleEnum> {
        #region IEqualityComparer<ExtensibleEnum> Members

        /// <summary>
        /// Determines whether two extensible enums are equal.
        /// </summary>
        /// <param name="x">The first extensible enum to compare.</param>
        /// <param name="y">The second extensible enum to compare.</param>
        /// <returns>
        /// <b>true</b> if the specified extensible enums are equal; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ExtensibleEnum x, ExtensibleEnum y) {
            // Delegates to the overloaded operator, so two nulls compare equal and a null never
            // equals an instance.
            return x == y;
        }

        /// <summary>
        /// Returns a hash code for the specified extensible enum.
        /// </summary>
        /// <param name="obj">The extensible enum for which a hash code is to be returned.</param>
        /// <returns>
        /// A hash code for the specified extensible enum.
        /// </returns>
        public int GetHashCode(ExtensibleEnum obj) {
            // Null maps to hash 0, consistent with the null handling in Equals.
            if (obj == null) {
                return 0;
            }

            return obj.GetHashCode();
        }

        #endregion
    }
}
