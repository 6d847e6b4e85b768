/*
 * Copies up to four string entries from a parsed key/value dictionary into properties that only
 * this class can set. RalbenorResult creates an empty instance and passes it whatever keys remain
 * after removing status and error.
 */
using System.Collections.Generic;

namespace Ralbenor
{
    /// <summary>
    /// Avatar fields filled from the key/value reply that RalbenorResult parses; the "bio" key is
    /// stored in desc.
    /// </summary>
    public class RalbenorAvator : IRalbenorAvator, IRalbenorModel
    {
        private const string RALBENOR_AVATOR_KEY_USER_ID = "userId";
        private const string RALBENOR_AVATOR_KEY_NAME = "name";
        private const string RALBENOR_AVATOR_KEY_URL = "url";
        private const string RALBENOR_AVATOR_KEY_DESC = "bio";

        public string userId { get; private set; }
        public string name { get; private set; }
        public string url { get; private set; }
        public string desc { get; private set; }

        /// <summary>
        /// A null dictionary leaves every property unset. A missing key leaves its property at its
        /// current value, so a later call overwrites only the keys it contains.
        /// </summary>
        public void SetProperties(Dictionary<string, string> dic)
        {
            if (dic == null) return;

            // A key whose reply line had no tab arrives with a null value and sets the property to
            // null.
            if (dic.ContainsKey(RALBENOR_AVATOR_KEY_USER_ID)) userId = dic[RALBENOR_AVATOR_KEY_USER_ID];
            if (dic.ContainsKey(RALBENOR_AVATOR_KEY_NAME)) name = dic[RALBENOR_AVATOR_KEY_NAME];
            if (dic.ContainsKey(RALBENOR_AVATOR_KEY_URL)) url = dic[RALBENOR_AVATOR_KEY_URL];
            if (dic.ContainsKey(RALBENOR_AVATOR_KEY_DESC)) desc = dic[RALBENOR_AVATOR_KEY_DESC];
        }
    }
}
