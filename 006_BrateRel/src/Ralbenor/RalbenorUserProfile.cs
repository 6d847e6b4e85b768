/*
 * Holds eight profile strings that only SetProperties can assign. Each one is looked up under a
 * fixed key in the dictionary RalbenorResult builds from a reply string.
 */
using System.Collections.Generic;

namespace Ralbenor
{
    /// <summary>
    /// Profile fields filled from the key/value reply that RalbenorResult parses after it strips
    /// the status and error keys.
    /// </summary>
    public class RalbenorUserProfile : IRalbenorUserProfile, IRalbenorModel
    {
        /// <summary>
        /// Lookups use the dictionary's default case-sensitive comparison, so each key must match
        /// the reply's spelling exactly or its field never fills.
        /// </summary>
        private const string RALBENOR_USER_PROFILE_KEY_ID = "id";
        private const string RALBENOR_USER_PROFILE_KEY_DISPLAY_NAME = "displayName";
        private const string RALBENOR_USER_PROFILE_KEY_NICKNAME = "nickname";
        private const string RALBENOR_USER_PROFILE_KEY_EMAIL = "email";
        private const string RALBENOR_USER_PROFILE_KEY_FAMILY_NAME = "familyName";
        private const string RALBENOR_USER_PROFILE_KEY_GIVEN_NAME = "givenName";
        private const string RALBENOR_USER_PROFILE_KEY_GENDER = "gender";
        private const string RALBENOR_USER_PROFILE_KEY_AREA = "area";

        /// <summary>
        /// Each property stays null until a matching key arrives.
        /// </summary>
        public string id { get; private set; }
        public string displayName { get; private set; }
        public string nickname { get; private set; }
        public string email { get; private set; }
        public string familyName { get; private set; }
        public string givenName { get; private set; }
        public string gender { get; private set; }
        public string area { get; private set; }

        /// <summary>
        /// Each key is checked on its own, so a partial reply fills only the fields it names and
        /// leaves the rest untouched. A null dictionary returns before any assignment.
        /// </summary>
        public void SetProperties(Dictionary<string, string> dic)
        {
            if (dic == null) return;

            // Example: the reply "id\t42\nemail\t" sets id to "42" and email to an empty string,
            // because a trailing tab still gives two parts. The other six properties keep their
            // earlier values.
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_ID)) id = dic[RALBENOR_USER_PROFILE_KEY_ID];
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_DISPLAY_NAME)) displayName = dic[RALBENOR_USER_PROFILE_KEY_DISPLAY_NAME];
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_NICKNAME)) nickname = dic[RALBENOR_USER_PROFILE_KEY_NICKNAME];
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_EMAIL)) email = dic[RALBENOR_USER_PROFILE_KEY_EMAIL];
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_FAMILY_NAME)) familyName = dic[RALBENOR_USER_PROFILE_KEY_FAMILY_NAME];
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_GIVEN_NAME)) givenName = dic[RALBENOR_USER_PROFILE_KEY_GIVEN_NAME];
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_GENDER)) gender = dic[RALBENOR_USER_PROFILE_KEY_GENDER];
            if (dic.ContainsKey(RALBENOR_USER_PROFILE_KEY_AREA)) area = dic[RALBENOR_USER_PROFILE_KEY_AREA];
        }
    }
}
