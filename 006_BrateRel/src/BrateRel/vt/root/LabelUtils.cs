using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Display texts by label key, read once from the "labels" text asset (a JSON object of key to
    /// text). An unknown key gives the key itself.
    /// </summary>
    public static class LabelUtils
    {
        private static Dictionary<string, string> labels;

        public static string GetLabel(string key)
        {
            if (labels == null)
            {
                TextAsset asset = Resources.Load<TextAsset>("labels");
                labels = asset == null ? new Dictionary<string, string>() : JsonMapper.ToObject<Dictionary<string, string>>(asset.text);
            }
            string text;
            return labels.TryGetValue(key, out text) ? text : key;
        }
    }
}
