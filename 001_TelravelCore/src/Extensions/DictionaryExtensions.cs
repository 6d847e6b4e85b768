using System;
using System.Collections.Generic;
using Telravel.Core.Extensions;

namespace Telravel.Core.Extensions {
    /// <summary>
    /// Provides extension methods for <see cref="IDictionary{TKey,TValue}"/>.
    /// </summary>
    public static class DictionaryExtensions {
        /// <summary>
        /// Adds key-value pairs to the dictionary.
        /// </summary>
        /// <typeparam name="TKey">
        /// The type of the key of the key-value pairs to add.
        /// </typeparam>
        /// <typeparam name="TValue">
        /// The type of the value of the key-value pairs to add.
        /// </typeparam>
        /// <param name="dictionary">
        /// The dictionary to which the key-value pairs will be added.
        /// </param>
        /// <param name="items">
        /// The key-value pairs to add to the dictionary.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <b>argument</b> <i>dictionary</i> was null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <b>argument</b> <i>dictionary</i> was read-only.
        /// </exception>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, params KeyValuePair<TKey, TValue>[] items) {
            // The cast picks the enumerable overload instead of calling this one recursively.
            dictionary.AddRange((IEnumerable<KeyValuePair<TKey, TValue>>)items);
        }

        /// <summary>
        /// Adds the specified key-value pairs to the dictionary.
        /// </summary>
        /// <typeparam name="TKey">
        /// The type of the key of the key-value pairs to add.
        /// </typeparam>
        /// <typeparam name="TValue">
        /// The type of the value of the key-value pairs to add.
        /// </typeparam>
        /// <param name="dictionary">
        /// The dictionary to which the key-value pairs will be added.
        /// </param>
        /// <param name="items">
        /// The key-value pairs to add to the dictionary.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <b>argument</b> <i>dictionary</i> was null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The <b>argument</b> <i>dictionary</i> was read-only.
        /// </exception>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> items) {
            if (dictionary == null) {
                throw new ArgumentNullException("dictionary");
            }

            // The read-only check comes first, so the dictionary fails fast before any items are
            // added.
            if (dictionary.IsReadOnly) {
                throw new ArgumentException("Invalid 'dictionary' argument. The dictionary is read-only.", "dictionary");
            }

            // A null items sequence throws NullReferenceException here, not ArgumentNullException.
            // Adds are not atomic: a duplicate key throws partway through and leaves the earlier
            // pairs already added.
            foreach (KeyValuePair<TKey, TValue> item in items) {
                dictionary.Add(item);
            }
        }
    }
}
