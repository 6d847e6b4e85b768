using System;
using System.Diagnostics;
using System.Linq;
using Telravel.Core.Extensions;

namespace Telravel.Core.Extensions {
    /// <summary>
    /// Provides extension methods for <see cref="System.String"/>.
    /// </summary>
    public static class StringExtensions {
        /// <summary>
        /// Indicates wheter a string is null, empty or consists only of white
        /// space characters.
        /// </summary>
        /// <param name="value">
        /// The string to check.
        /// </param>
        /// <returns>
        /// <i>true</i>, if the string is null, empty or consists only of white
        /// space characters, otherwise <i>false</i>.
        /// </returns>
        [DebuggerStepThrough]
        public static bool IsNullOrWhiteSpace(this string value) {
            // Uses the same whitespace definition as Char.IsWhiteSpace, and an empty string yields
            // true through All.
            return (value == null) || value.All(c => Char.IsWhiteSpace(c));
        }

        /// <summary>
        /// Throws an exception, if the value is null or consists only of white
        /// space characters.
        /// </summary>
        /// <param name="value">
        /// The string to check.
        /// </param>
        /// <param name="variableName">
        /// The variable name to report as part of the exception.
        /// </param>
        /// <exception cref="ArgumentException">
        /// The <i>value</i> is null or consists only of white space characters.
        /// </exception>
        [DebuggerStepThrough]
        public static void ThrowIfNullOrWhiteSpace(this string value, string variableName) {
            if (value.IsNullOrWhiteSpace()) {
                // Throws ArgumentException rather than ArgumentNullException, even when the value
                // is null; the variable name is placed only in the message text.
                throw new ArgumentException(String.Format("Invalid '{0}' argument. It must not be null nor contain only white space characters.", variableName));
            }
        }

        /// <summary>
        /// Indicates whether the specified <i>string1</i> is equal to <i>string2</i>.
        /// </summary>
        /// <param name="string1">
        /// The first string to compare.  This argument is expected to comply
        /// with user input.
        /// </param>
        /// <param name="string2">
        /// The second string to compare.
        /// </param>
        /// <returns>
        /// <i>true</i>, if the two strings are equal; otherwise, <i>false</i>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// <i>string1</i> and/or <i>string2</i> was null.
        /// </exception>
        public static bool OrdinalIgnoreCaseEquals(this string string1, string string2) {
            // Both arguments must be non-blank: comparing against a blank string throws instead of
            // returning false.
            string1.ThrowIfNullOrWhiteSpace("string1");
            string2.ThrowIfNullOrWhiteSpace("string2");

            // Ordinal ignore-case comparison does not apply culture rules, so for example "file"
            // and "FILE" are equal on every culture setting.
            return String.Equals(string1, string2, StringComparison.OrdinalIgnoreCase);
        }        
    }
}
