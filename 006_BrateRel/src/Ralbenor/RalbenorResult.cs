/*
 * Turns a reply of newline-separated, tab-separated key/value lines into a typed result. The
 * status and error codes are pulled out of the dictionary first, and every remaining entry is
 * handed to a fresh T through SetProperties. If the status or error key is absent, the result
 * keeps success and none. The new() constraint lets the model object exist before parsing starts.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ralbenor
{
    public class RalbenorResult<T> where T : IRalbenorModel, new()
    {
        private const string RALBENOR_RESULT_KEY_STATUS = "statusCode";
        private const string RALBENOR_RESULT_KEY_ERROR = "errorCode";

        public RalbenorStatus status;
        public RalbenorError error;
        public T result;

        public RalbenorResult(string str)
        {
            this.status = RalbenorStatus.RALBENOR_STATUS_SUCCESS;
            this.error = RalbenorError.RALBENOR_ERROR_NONE;
            this.result = new T();

            // A null reply string throws here when Split is called on it.
            Dictionary<string, string> dic = ParseDictionary(str);
            if (dic.ContainsKey(RALBENOR_RESULT_KEY_STATUS))
            {
                status = ParseRalbenorStatus(dic[RALBENOR_RESULT_KEY_STATUS]);
                // The status and error keys are removed so the model never sees them among its
                // fields.
                dic.Remove(RALBENOR_RESULT_KEY_STATUS);
            }
            if (dic.ContainsKey(RALBENOR_RESULT_KEY_ERROR))
            {
                error = ParseRalbenorError(dic[RALBENOR_RESULT_KEY_ERROR]);
                dic.Remove(RALBENOR_RESULT_KEY_ERROR);
            }
            result.SetProperties(dic);
        }

        private RalbenorStatus ParseRalbenorStatus(string code)
        {
            RalbenorStatus status = RalbenorStatus.RALBENOR_STATUS_SUCCESS;
            int codeInt = 9999; // default error
            int.TryParse(code, out codeInt);
            try
            {
                status = (RalbenorStatus)codeInt;
            }
            catch (Exception e)
            {
                status = RalbenorStatus.RALBENOR_STATUS_OTHER;
            }

            return status;
        }

        private RalbenorError ParseRalbenorError(string code)
        {
            RalbenorError error = RalbenorError.RALBENOR_ERROR_NONE;
            int codeInt = -6; // default error
            int.TryParse(code, out codeInt);
            try
            {
                error = (RalbenorError)codeInt;
            }
            catch (Exception e)
            {
                error = RalbenorError.RALBENOR_ERROR_INTERNAL;
            }

            return error;
        }

        private Dictionary<string, string> ParseDictionary(string result)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string[] lines = result.Split('\n');
            foreach (string line in lines)
            {
                string[] pair = line.Split('\t');
                string key = pair[0];
                string val = null;
                // Empty lines, such as the one after a trailing newline, are skipped. A line with
                // no tab keeps its key with a null value.
                if (string.IsNullOrEmpty(key)) continue;
                if (pair.Length == 2)
                    val = pair[1];
                else if (pair.Length > 2)
                {
                    // Extra tabs are dropped rather than kept: "a\tb\tc" yields key "a" and value
                    // "bc".
                    StringBuilder sb = new StringBuilder();
                    for (int i = 1; i < pair.Length; i++)
                        sb.Append(pair[i]);
                    val = sb.ToString();
                }
                // The indexer overwrites a repeated key, so its last occurrence wins.
                dictionary[key] = val;
            }
            return dictionary;
        }
    }
}
