using System;
using System.Globalization;

namespace Telravel.Core.Utility {
    ///<summary>
    /// Utility class for Json parsing.
    /// </summary>
    public static class JsonUtility {
        /// <summary>
        /// Attempts to return the value as a char.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The char value.</param>
        /// <returns><c>true</c> if the value as a char could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out char result) {
            // On failure the out value stays at its default, '\0' here.
            result = '\0';

            // Returns null for null input, for values that do not implement IConvertible, and for
            // invalid or out-of-range values, for example "300"
            // converted to a byte.
            value = TryChangeType(value, typeof(char));

            if (value == null) {
                return false;
            }

            // Unboxing is safe because ChangeType returns exactly a boxed char for this target.
            result = (char)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a signed byte.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The signed byte value.</param>
        /// <returns><c>true</c> if the value as a signed byte could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out sbyte result) {
            result = 0;

            value = TryChangeType(value, typeof(sbyte));

            if (value == null) {
                return false;
            }

            result = (sbyte)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a byte.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The byte value.</param>
        /// <returns><c>true</c> if the value as a byte could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out byte result) {
            result = 0;

            value = TryChangeType(value, typeof(byte));

            if (value == null) {
                return false;
            }

            result = (byte)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a 16-bit signed integer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The 16-bit signed integer (short) value.</param>
        /// <returns><c>true</c> if the value as a 16-bit signed integer could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out short result) {
            result = 0;

            value = TryChangeType(value, typeof(short));

            if (value == null) {
                return false;
            }

            result = (short)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a unsigned 16-bit integer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The unsigned 16-bit integer (ushort) value.</param>
        /// <returns><c>true</c> if the value as a unsigned 16-bit integer could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out ushort result) {
            result = 0;

            value = TryChangeType(value, typeof(ushort));

            if (value == null) {
                return false;
            }

            result = (ushort)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a 32-bit signed integer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The 32-bit signed integer (int) value.</param>
        /// <returns><c>true</c> if the value as a 32-bit signed integer could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out int result) {
            result = 0;

            value = TryChangeType(value, typeof(int));

            if (value == null) {
                return false;
            }

            result = (int)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a unsigned 32-bit integer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The unsigned 32-bit integer (uint) value.</param>
        /// <returns><c>true</c> if the value as a unsigned 32-bit integer could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out uint result) {
            result = 0;

            value = TryChangeType(value, typeof(uint));

            if (value == null) {
                return false;
            }

            result = (uint)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a 64-bit signed integer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The 64-bit signed integer (long) value.</param>
        /// <returns><c>true</c> if the value as a 64-bit signed integer could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out long result) {
            result = 0;

            value = TryChangeType(value, typeof(long));

            if (value == null) {
                return false;
            }

            result = (long)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a unsigned 64-bit integer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The unsigned 64-bit integer (ulong) value.</param>
        /// <returns><c>true</c> if the value as an unsigned 64-bit integer could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out ulong result) {
            result = 0;

            value = TryChangeType(value, typeof(ulong));

            if (value == null) {
                return false;
            }

            result = (ulong)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a 32-bit single precision floating point number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The 32-bit single precision floating point (float) value.</param>
        /// <returns><c>true</c> if the value as a 32-bit single precision floating point number could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out float result) {
            result = 0;

            value = TryChangeType(value, typeof(float));

            if (value == null) {
                return false;
            }

            result = (float)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a 64-bit double precision floating point number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The 64-bit double precision floating point (double) value.</param>
        /// <returns><c>true</c> if the value as a 64-bit double precision floating point number could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out double result) {
            result = 0;

            value = TryChangeType(value, typeof(double));

            if (value == null) {
                return false;
            }

            result = (double)value;
            return true;
        }

        /// <summary>
        /// Attempts to return the value as a 128-bit uniprecision floating point number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The 128-bit uniprecision floating point (decimal) value.</param>
        /// <returns><c>true</c> if the value as a 128-bit uniprecision floating point number could be returned, otherwise <c>false</c>.</returns>
        public static bool TryGetAs(object value, out decimal result) {
            result = new decimal(0);

            value = TryChangeType(value, typeof(decimal));

            if (value == null) {
                return false;
            }

            result = (decimal)value;
            return true;
        }

        /// <summary>
        /// Returns the value converted to the requested output type.
        /// </summary>
        /// <typeparam name="TOutput">The output type which is to be returned.</typeparam>
        /// <param name="value">The value to be converted.</param>
        /// <returns>
        /// The value converted to the requested output <B>TOutput</B>
        /// type. An exception is raised, if the value cannot be converted to the requested type, and
        /// the default value is returned, if the user passed a null value.
        /// </returns>
        public static TOutput ChangeType<TOutput>(object value) {
            // Uses the current culture, so "1,5" parses differently on machines with different
            // regional settings; pass CultureInfo.InvariantCulture for culture-independent data.
            return ChangeType<TOutput>(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns the value converted to the requested output type.
        /// </summary>
        /// <typeparam name="TOutput">The output type which is to be returned.</typeparam>
        /// <param name="value">The value to be converted.</param>
        /// <param name="provider">An IFormatProvider interface implementation which provides
        /// culture-specific formatting information about value.</param>
        /// <returns>
        /// The value converted to the requested output <b>TOutput</b>
        /// type. An exception is raised, if the value cannot be converted to the requested type, and
        /// the default value is returned, if the user passed a null value.
        /// </returns>
        public static TOutput ChangeType<TOutput>(object value, IFormatProvider provider) {
            if (value == null) {
                // Null gives default(TOutput), for example 0 for int, which cannot be told apart
                // from a real zero.
                return default(TOutput);
            }

            // An unsupported target type makes the inner call return null; the cast then yields
            // null for reference types and throws NullReferenceException for value types.
            return (TOutput)ChangeType(value, typeof(TOutput), provider);
        }

        /// <summary>
        /// Returns the value converted to the requested output type.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="outputType">The System.Type to be returned.</param>
        /// <returns>
        /// The value converted to the requested Type
        /// type. An exception is raised, if the value cannot be converted to the requested type, and
        /// the default value is returned, if the user passed a null value.
        /// </returns>
        public static object ChangeType(object value, Type outputType) {
            // Uses the current culture, like the generic overload.
            return ChangeType(value, outputType, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns the value converted to the requested output type.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="outputType">The System.Type to be returned.</param>
        /// <param name="provider">An IFormatProvider interface implementation which provides
        /// culture-specific formatting information about value.</param>
        /// <returns>
        /// The value converted to the requested Type
        /// type. An exception is raised, if the value cannot be converted to the requested type, and
        /// null is returned, if the user passed a null value or the type is not supported.
        /// </returns>  
        public static object ChangeType(object value, Type outputType, IFormatProvider provider) {
            if (value == null) {
                return null;
            }

            // Convert abstracted value to requested type (at least try to)
            IConvertible convertible = value as IConvertible;

            // Non-convertible values pass only if they already have exactly the target type;
            // derived types do not match.
            if (convertible == null) {
                // If type of value is equal to outputType, just return value
                if (value.GetType() == outputType) {
                    return value;
                }

                return null;
            }

            // Only these primitive targets are supported, and string and bool are not among them.
            // Conversions are checked, so 3.7 becomes 4 for int (rounded half to even) and -1 to
            // uint throws OverflowException.
            if (outputType == typeof(char)) {
                return convertible.ToChar(provider);
            }

            if (outputType == typeof(sbyte)) {
                return convertible.ToSByte(provider);
            }

            if (outputType == typeof(byte)) {
                return convertible.ToByte(provider);
            }

            if (outputType == typeof(short)) {
                return convertible.ToInt16(provider);
            }

            if (outputType == typeof(ushort)) {
                return convertible.ToUInt16(provider);
            }

            if (outputType == typeof(int)) {
                return convertible.ToInt32(provider);
            }

            if (outputType == typeof(uint)) {
                return convertible.ToUInt32(provider);
            }

            if (outputType == typeof(long)) {
                return convertible.ToInt64(provider);
            }

            if (outputType == typeof(ulong)) {
                return convertible.ToUInt64(provider);
            }

            if (outputType == typeof(float)) {
                return convertible.ToSingle(provider);
            }

            if (outputType == typeof(double)) {
                return convertible.ToDouble(provider);
            }

            if (outputType == typeof(decimal)) {
                return convertible.ToDecimal(provider);
            }

            // An unsupported target type gives null instead of an exception.
            return null;
        }

        private static object TryChangeType(object value, Type outputType) {
            try {
                return ChangeType(value, outputType);
            } catch (FormatException) {
                return null;
            } catch (InvalidCastException) {
                return null;
            } catch (OverflowException) {
                return null;
            }
        }
    }
}
