/*
 * Holds the settings and token state for a REST client that uses a consumer key and secret.
 * DataBaseChangeService picks the base URL and consumer credentials from the debug play mode. A
 * configured server URL can then replace that URL, and the app version is appended last. The
 * registration token and secret are written to and read back from player prefs under fixed keys.
 */
using System;
using System.Collections.Generic;
using Telravel.OpenAuth1;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class DataBaseService
    {
        protected  OpenAuth1ClientBase client;
        protected  MonoBehaviour rootMono;
        protected  string ralbenorToken;
        protected  string registToken;
        protected  string registSecret;
        protected  string sessionToken;
        protected  string sessionSecret;
        protected  int loginType;
        protected bool isLinkToRalbenor;
        protected Action<string> getDataLoginCallback;
        protected Action<string, KeyValuePair<string, string>[]> setDataLoginCallback;
        protected KeyValuePair<string, string>[] setDataParames;
        protected string setTableName;
        protected string getTableName;
        protected RequestType mReqType;
        protected int mDbAccessCount;
        protected int mStatusCode;

        /// <summary>
        /// These defaults match the product branch below and stay in force until
        /// DataBaseChangeService runs.
        /// </summary>
        protected string serviceBaseUrl = "https://confirm.game-api.example/rest";
        protected string consumerKey = "abcd";
        protected string consumerSecret = "efgh";
        protected string userId = "<userId>";

        /// <summary>
        /// Writes both values to player prefs, then caches them in the fields; GetRegistTokenInfo
        /// reads the same keys back.
        /// </summary>
        protected void SaveRegistTokenInfo(string token, string secret)
        {
            PlayerPrefsUtils.SetStringToPlayerPrefs("RegistToken_DEV", token);
            PlayerPrefsUtils.SetStringToPlayerPrefs("RegistSecret_DEV", secret);
            registToken = token;
            registSecret = secret;
        }
        public void DataBaseChangeService()
        {
            // A play mode with no matching branch keeps the current values.
            if(GamePlayDebug.playMode == (int)GamePlayDebug.PlayMode.product)
            {
                serviceBaseUrl =  "https://confirm.game-api.example/rest";
                consumerKey =  "abcd";
                consumerSecret =  "efgh";
            }
            else if(GamePlayDebug.playMode == (int)GamePlayDebug.PlayMode.develop)
            {
                serviceBaseUrl =  "https://develop.game-api.example/rest";
                consumerKey =  "abcd";
                consumerSecret =  "efgh";
            }
            else if(GamePlayDebug.playMode == (int)GamePlayDebug.PlayMode.testing)
            {
                serviceBaseUrl =  "https://testing.game-api.example/rest";
                consumerKey =  "<consumer-key-1>";
                consumerSecret =  "<consumer-secret-1>";
            }
            else if(GamePlayDebug.playMode == (int)GamePlayDebug.PlayMode.staging)
            {
                serviceBaseUrl =  "https://staging.game-api.example/rest";
                consumerKey =  "<consumer-key-2>";
                consumerSecret =  "<consumer-secret-2>";
            }
            else if(GamePlayDebug.playMode == (int)GamePlayDebug.PlayMode.product_test)
            {
                serviceBaseUrl =  "https://game-api.example/rest";
                consumerKey =  "<consumer-key-1>";
                consumerSecret =  "<consumer-secret-1>";
            }
            // The server setting (DebugRoot) replaces the play mode's URL; the keys stay.
            if(!String.IsNullOrEmpty(GamePlayDebug.serviceBaseUrl))
            {
                serviceBaseUrl = GamePlayDebug.serviceBaseUrl;
            }
            // Runs after the override, so the version is appended to either URL, e.g. version 2
            // gives base + "/2".
            if(ECPNCheck.mobleNowVersion != String.Empty)//バージョンを設定
            {
                serviceBaseUrl = serviceBaseUrl+"/"+ECPNCheck.mobleNowVersion;
            }
        }
        /// <summary>
        /// Loads the saved token and secret into the fields, passing null as the fallback for keys
        /// that were never saved.
        /// </summary>
        public void GetRegistTokenInfo()
        {
            registToken = PlayerPrefsUtils.GetStringFromPlayerPrefs("RegistToken_DEV", null);
            registSecret = PlayerPrefsUtils.GetStringFromPlayerPrefs("RegistSecret_DEV", null);
        }
    }
}
