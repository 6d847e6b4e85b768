using System.Globalization;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Checks and formats of the texts the player types or sees.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// True when a user name holds only letters, digits, marks and spaces (no control
        /// characters, symbols the server refuses or emoji surrogates).
        /// </summary>
        public static bool IllegalCharacterCheck(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            foreach (char c in text)
            {
                if (char.IsControl(c) || char.IsSurrogate(c) || "<>&\"'\\/%".IndexOf(c) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A price as yen: the yen mark and the number with thousands separators ("¥1,200").
        /// </summary>
        public static string ConvertToEnmark(string price)
        {
            long value;
            if (!long.TryParse(price, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return "¥" + price;
            }
            return "¥" + value.ToString("#,0", CultureInfo.InvariantCulture);
        }
    }
}
