using System;
using System.Collections.Generic;

namespace Telravel.Core {
    /// <summary>
    /// Provides an implementation of <see cref="IComparer{T}"/> using callbacks.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the objects being compared.
    /// </typeparam>
    public class AnonymousComparer<T> : IComparer<T> {
        /// <summary>
        /// The comparing callback which is called by <see cref="Compare(T, T)"/>.
        /// </summary>
        private readonly Func<T, T, int> compare;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnonymousComparer{T}"/> class
        /// with the specified comparer callback.
        /// </summary>
        /// <param name="compare">
        /// The comparing callback which is called by <see cref="Compare(T, T)"/>.
        /// </param>
        public AnonymousComparer(Func<T, T, int> compare) {
            // Checked eagerly so that a null callback fails at construction, not during a later
            // sort.
            if (compare == null) {
                throw new ArgumentNullException("compare");
            }

            this.compare = compare;
        }

        /// <summary>
        /// Compares two objects.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        /// Value
        /// Condition
        /// Less than 0
        /// 'x' is less than 'y'.
        /// 0
        /// 'x' equals 'y'.
        /// Greater than 0
        /// 'x' is greater than 'y'.  
        /// </returns>
        public int Compare(T x, T y) {
            // The callback is responsible for keeping the ordering consistent; this class passes
            // its result through without validation.
            return compare(x, y);
        }
    }
}
