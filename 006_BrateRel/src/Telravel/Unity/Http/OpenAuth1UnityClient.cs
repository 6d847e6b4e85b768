/*
 * Adapts the OpenAuth1 client base to Unity by sending each request as a coroutine on the
 * MonoBehaviour given at construction. SendAsync adds a version header taken from
 * ECPNCheck.mobleNowVersion, which holds whatever getMobileVersion last stored. It then starts
 * AwaitResponse, which waits on a new HttpClient and turns its result into a GenericHttpResponse
 * for the callback.
 */
namespace Telravel.Unity.Http
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Telravel.Http;
    using Telravel.OpenAuth1;

    using UnityEngine;
    using Telravel.Core.Extensions;

    public class OpenAuth1UnityClient : OpenAuth1ClientBase
    {
        #region Private fields

        private MonoBehaviour runner;

        #endregion

        #region Constructors
        public OpenAuth1UnityClient(MonoBehaviour runner, string serviceBaseUrl, string consumerKey, string consumerSecret)
            : base(serviceBaseUrl, consumerKey, consumerSecret)
        {
            // Every send needs the runner to start a coroutine, so a null runner is rejected here
            // rather than on the first send.
            if (runner == null)
            {
                throw new ArgumentNullException("runner");
            }

            this.runner = runner;
        }

        #endregion

        #region Protected methods
			protected override void SendAsync (HttpRequestMessage request, Action<GenericHttpResponse> callback)
			{
				request.Headers.Add ("cymevo-version", BrateRel.vt.root.ECPNCheck.mobleNowVersion);
				this.runner.StartCoroutine (this.AwaitResponse (request, callback));
			}
        #endregion

        #region Private methods

        private IEnumerator AwaitResponse(HttpRequestMessage request, Action<GenericHttpResponse> callback)
        {
            var client = new HttpClient(this.runner);

            yield return client.SendAsync(request);

            // The request has already gone out; with no callback, only the result is dropped.
            if (callback == null)
            {
                yield break;
            }

            if (client.Error.IsNullOrWhiteSpace())
            {
                // Each response header holds one value, so it is wrapped in a one-element array to
                // fit the string[] header map.
                var headers = client.ResponseHeaders.ToDictionary(x => x.Key, y => (string[])new[] { y.Value });

                callback(new GenericHttpResponse(client.StatusCode, client.ResponseContent, headers));
            }
            else
            {
                // A non-blank error gives a response with the status code and an Exception built
                // from the error text, and with no body.
                callback(new GenericHttpResponse(client.StatusCode, new Exception(client.Error)));
            }
        }
        #endregion
    }
}
