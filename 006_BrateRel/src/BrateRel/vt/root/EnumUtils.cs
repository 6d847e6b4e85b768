using System;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Enum helpers.
    /// </summary>
    public static class EnumUtils
    {
        /// <summary>
        /// The member of T named by value (case ignored); a number names the member of that value.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
