using System;
using System.Diagnostics;
using Telravel.Core.Extensions;

namespace Telravel.Core {
    /// <summary>
    /// Represents an enum whose enum (name) must not be constant and thus
    /// may be extended at runtime, e.g. by an add-in.
    /// </summary>
    public class ExtensibleEnum : IEquatable<ExtensibleEnum> {
        /// <summary>
        /// The constant <see cref="ExtensibleEnum"/> reprsents an empty set,
        /// i.e. it resembles an uninitialized <see cref="ExtensibleEnum"/>.
        /// </summary>
        public static readonly ExtensibleEnum Empty = new ExtensibleEnum();

        /// <summary>
        /// Stores the string value of the extensible enum, i.e. its name.
        /// </summary>
        private string strValue;

        /// <summary>
        /// Stores the int value of the extensible enum, i.e. a hash code derived
        /// from the name.
        /// </summary>
        private int numValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensibleEnum"/> class.
        /// </summary>
        private ExtensibleEnum() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensibleEnum"/> class.
        /// </summary>
        /// <param name="value">The name of the extensible enum.</param>
        [DebuggerStepThrough]
        public ExtensibleEnum(string value) {
            // Rejects null, empty and all-whitespace names before the Trim below, so an instance
            // created here never holds an empty name.
            value.ThrowIfNullOrWhiteSpace("value");

            // Trimming makes " Foo " and "Foo" the same value, with the same name and the same
            // hash.
            strValue = value.Trim();
            // The hash is computed once and cached, because equality and GetHashCode both start
            // from this number.
            numValue = strValue.GetHashCode();
        }

        /// <summary>
        /// Returns the name of the extensible enum.
        /// </summary>
        /// <return>The enum name.</return>
        public override string ToString() {
            // Returns null for Empty, whose name is never set.
            return strValue;
        }

        #region IEquatable<ExtensibleEnum> Members

        /// <summary>
        /// Determines whether the specified <see cref="ExtensibleEnum"/>
        /// is equal to the current <see cref="ExtensibleEnum"/>.
        /// </summary>
        /// <param name="other">
        /// The <see cref="ExtensibleEnum"/> to compare with the current
        /// <see cref="ExtensibleEnum"/>.
        /// </param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public bool Equals(ExtensibleEnum other) {
            // Empty has hash 0 and no name, so it equals only another instance without a name.
            if (other == null) {
                return false;
            }

            // Equality compares the cached hash codes first and then the names, so two different
            // names that collide on String.GetHashCode are not treated as equal. Comparison is
            // case-sensitive.
            return numValue == other.numValue && String.Equals(strValue, other.strValue, StringComparison.Ordinal);
        }

        #endregion

        /// <summary>
        /// Determines whether the specified <see cref="Object"/>
        /// is equal to the current <see cref="ExtensibleEnum"/>.
        /// </summary>
        /// <param name="other">
        /// The <see cref="Object"/> to compare with the current
        /// <see cref="ExtensibleEnum"/>.
        /// </param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object other) {
            return Equals(other as ExtensibleEnum);
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="ExtensibleEnum"/> object.
        /// </summary>
        /// <returns>
        /// A hash code for this instance that is suitable for use in hashing algorithms
        /// and data structures such as a hash table.
        /// </returns>
        public override int GetHashCode() {
            return numValue;
        }

        /// <summary>
        /// Returns a value indicating whether the two instances of <see cref="ExtensibleEnum"/> are equal.
        /// </summary>
        /// <param name="a">
        /// The first value to compare.
        /// </param>
        /// <param name="b">
        /// The second value to compare.
        /// </param>
        /// <returns>
        /// true if the value of a is equal to the value of b; otherwise, false.
        /// </returns>
        public static bool operator ==(ExtensibleEnum a, ExtensibleEnum b) {
            // Covers the case where both sides are null, and reference-equal instances, without
            // calling Equals.
            if (Object.ReferenceEquals(a, b)) {
                return true;
            }

            // The casts to object avoid recursing into this operator for the null test.
            if ((((object)a) == null) || (((object)b) == null)) {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Returns a value indicating whether two instances of <see cref="ExtensibleEnum"/> are not equal.
        /// </summary>
        /// <param name="a">
        /// The first value to compare.
        /// </param>
        /// <param name="b">
        /// The second value to compare.
        /// </param>
        /// <returns>
        /// true if the value of a is not equal to the value of b; otherwise, false.
        /// </returns>
        public static bool operator !=(ExtensibleEnum a, ExtensibleEnum b) {
            return !(a == b);
        }

        /// <summary>
        /// Defines an explicit conversion of a <see cref="ExtensibleEnum"/> instance to a <see cref="String"/>.
        /// </summary>
        /// <param name="instance">
        /// The <see cref="ExtensibleEnum"/> instance to convert to a <see cref="System.String"/> instance.
        /// </param>
        /// <returns>
        /// The name of the extensible enum.
        /// </returns>
        public static explicit operator string(ExtensibleEnum instance) {
            if (instance == null) {
                return null;
            }

            return instance.strValue;
        }

        /// <summary>
        /// Defines an explicit conversion of a <see cref="ExtensibleEnum"/> instance to a <see cref="int"/>.
        /// </summary>
        /// <param name="instance">
        /// The <see cref="ExtensibleEnum"/> instance to convert to a signed 32-bit integer.
        /// </param>
        /// <returns>
        /// A hash (int) code derived from the name of the extensible enum. 
        /// </returns>
        public static explicit operator int(ExtensibleEnum instance) {
            // Empty and null both convert to 0, the same number as a name whose hash happens to be
            // 0.
            if ((instance == null) || (instance.strValue == null)) {
                return 0;
            }

            return instance.numValue;
        }
    }
}
