/*
 * Runs a chain of signed HTTP calls through an OpenAuth1 client, where each reply's callback
 * starts the next request. AuthStart builds the client and asks to register. The register reply
 * gives a token and secret that are set as credentials. The chain then gets user data, sets two
 * random values, reads user data again and finally fetches master data without a signature. The
 * client field is shared by every method and is only assigned in AuthStart, so AuthStart has to
 * run before any other call, including the two public table methods. Each callback treats a blank
 * body as failure, logs it and stops.
 */
namespace BrateRel.vt.root
{
    using System.Collections.Generic;

    using Telravel.Core.Extensions;
    using Telravel.Http;
    using Telravel.Json.Parser;
    using Telravel.OpenAuth1;
    using Telravel.Unity.Http;

    using UnityEngine;

    public class Test : MonoBehaviour
    {
        #region Private constants
        private const string serviceBaseUrl = "https://service.example/rest";
        private const string consumerKey = "abcd";
        private const string consumerSecret = "efgh";
        private const string userId = "<username>";
        #endregion

        #region Protected fields
        protected OpenAuth1ClientBase client;
        #endregion

        #region Protected methods
        protected void AuthStart()
        {
            this.client = new OpenAuth1UnityClient(this, serviceBaseUrl, consumerKey, consumerSecret);

            Debug.Log("1. register uid=" + userId);

            // The reply is handled later by OnRegisterResponse, which carries the chain on.
            this.client.Get("register?uid=<username>", null, this.OnRegisterResponse, SignatureLevel.AccessToken);
        }

        #endregion

        #region Private methods
        private void OnRegisterResponse(bool isSuccess, GenericHttpResponse response)
        {
            // A blank body counts as failure even when the transport reported success, so an empty
            // string never reaches the JSON parser below.
            if (response.ResponseContent.IsNullOrWhiteSpace())
            {
                isSuccess = false;
            }

            if (!isSuccess)
            {
                Debug.Log("Failed to register");

                return;
            }

            try
            {
                // If the JSON root is not an object, the cast throws InvalidCastException. If the
                // parser returns null, the cast yields null and TryGetValue throws. Both cases end
                // in the catch below.
                var dic = (Dictionary<string, object>)JsonParser.ParseString(response.ResponseContent);
                object token;
                object secret;
                // Both keys must be present and hold strings; for example {"token":"t","secret":5}
                // fails the type test and only logs a warning, so the chain stops here.
                if (dic.TryGetValue("token", out token) && dic.TryGetValue("secret", out secret) && token is string && secret is string)
                {
                    Debug.Log("2. " + "token " + token + " objSecret " + secret);
                    // The pair is stored on the client before OnRegistered sends the next request.
                    this.client.SetCredentials((string)token, (string)secret);

                    Debug.Log("3. Registered successfully");

                    this.OnRegistered();
                }
                else
                {
                    Debug.LogWarning("Impossible to obtain token and secret");
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("Exception occured: " + e.Message);
            }
        }

        private void OnRegistered()
        {
            // On a successful, non-blank reply the chain moves on to OnGotUserDataForFirstTime;
            // otherwise it stops with a warning.
            this.client.Get(
                "getUserData",
                null,
                (s, r) =>
                    {
                        if (r.ResponseContent.IsNullOrWhiteSpace())
                        {
                            s = false;
                        }

                        if (!s)
                        {
                            Debug.LogWarning("Failed to get user data");

                            return;
                        }

                        Debug.Log("4. Got user data: " + r.ResponseContent);

                        this.OnGotUserDataForFirstTime(r.ResponseContent);
                    },
                SignatureLevel.UserId);
        }

        private void OnGotUserDataForFirstTime(string content)
        {
            // Unity's integer Random.Range excludes its upper bound, so each value is a whole
            // number from 1 to 9.
            var postdatas = new[]
            {
                new KeyValuePair<string, string>("a", Random.Range(1, 10).ToString()),
                new KeyValuePair<string, string>("c", Random.Range(1, 10).ToString())
            };

            // The two pairs are sent as request parameters, and on success OnSetUserData reads the
            // data back.
            this.client.Get(
                "setUserData",
                postdatas,
                (s, r) =>
                    {
                        if (r.ResponseContent.IsNullOrWhiteSpace())
                        {
                            s = false;
                        }

                        if (!s)
                        {
                            Debug.LogWarning("Failed to set user data");

                            return;
                        }

                        this.OnSetUserData();
                    },
                SignatureLevel.UserId);
        }

        private void OnSetUserData()
        {
            Debug.Log("5. Could set data");

            // Reads user data again after the write and passes the body to
            // OnGotUserDataForSecondTime.
            this.client.Get(
                "getUserData",
                null,
                (s, r) =>
                    {
                        if (r.ResponseContent.IsNullOrWhiteSpace())
                        {
                            s = false;
                        }

                        if (!s)
                        {
                            Debug.LogWarning("Failed to get user data");

                            return;
                        }

                        this.OnGotUserDataForSecondTime(r.ResponseContent);
                    },
                SignatureLevel.UserId);
        }

        private void OnGotUserDataForSecondTime(string content)
        {
            Debug.Log("6. Got Master data: " + content);

            // This is the last step of the chain and the only call sent with
            // SignatureLevel.NoSign; its reply is only logged.
            this.client.Get(
                "getMasterData",
                null,
                (s, r) =>
                    {
                        if (r.ResponseContent.IsNullOrWhiteSpace())
                        {
                            s = false;
                        }

                        if (!s)
                        {
                            Debug.LogWarning("Failed to get master data");

                            return;
                        }

                        Debug.Log("Got master data: " + r.ResponseContent);
                    },
                SignatureLevel.NoSign);
                }

        /// <summary>
        /// Fetches the endpoint named by tableName and hands the body to callback. On a failed or
        /// blank reply callback is never called, so the caller gets no signal.
        /// </summary>
        public void OnGetTableValues (string tableName, System.Action<string> callback)
        {
			Debug.Log (">>>>> OnGetTableValues");
			this.client.Get(
				tableName,
				null,
				(s, r) =>
				{
					if (r.ResponseContent.IsNullOrWhiteSpace())
					{
						s = false;
					}

					if (!s)
					{
						Debug.Log("s is false.");
						return;
					}

					callback(r.ResponseContent);
				},
				SignatureLevel.UserId);
		}

		/// <summary>
		/// Works like OnGetTableValues but also sends parameters; callback runs only for a
		/// successful, non-blank reply.
		/// </summary>
		public void OnSetTableValues (string tableName, KeyValuePair<string, string>[] parameters, System.Action<string> callback)
		{
			this.client.Get(
				tableName,
				parameters,
				(s, r) =>
				{
					if (r.ResponseContent.IsNullOrWhiteSpace())
					{
						s = false;
					}

					if (!s)
					{
						Debug.Log("s is false.");
						return;
					}

					callback(r.ResponseContent);
				},
				SignatureLevel.UserId);
		}
        #endregion
    }
}
