/*
 * Sends one HTTP request through Unity's WWW class and exposes the outcome through the properties
 * on this instance. SendAsync adds a platform header to the request and copies its headers into a
 * Hashtable. It attaches a body and its Content-Type only in some cases, then runs WaitForRequest
 * through Run. When the WWW finishes, WaitForRequest fills ResponseContent, Error, ResponseHeaders
 * and StatusCode. Callers should read these only after yielding on the returned Coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telravel.Core.Extensions;
using Telravel.Http;
using Telravel.Unity.Core;
using UnityEngine;

namespace Telravel.Unity.Http
{
    public class HttpClient : RelayMonoBehavior
    {
        public string ResponseContent { get; private set; }
        public int StatusCode { get; private set; }
        public string Error { get; private set; }
        public IDictionary<string, string> ResponseHeaders { get; private set; }

        public HttpClient(MonoBehaviour monoBehavior)
            : base(monoBehavior)
        {
        }

        public Coroutine SendAsync(HttpRequestMessage request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // Add headers whose sole purpose is to provide otherwise
            // unavailable information to the remote server.
            request.Headers["cymevo-os"] = Application.platform.ToString();

            // Clears values left by an earlier call so they are not read while this request is
            // pending; StatusCode is not cleared here and is set to -1 later by WaitForRequest.
            ResetReturnValues();

            Hashtable headers = null;

            if (request.Headers.Count > 0)
            {
                headers = new Hashtable();
                foreach (var header in request.Headers)
                {
                    headers.Add(header.Key, header.Value);
                }
            }

            byte[] postData = null;

            // A body is sent only for non-GET methods whose content has at least one byte;
            // otherwise postData stays null, and WWW then issues a GET.
            if (request.Method != Telravel.Http.HttpMethod.Get && request.Content != null &&
                request.Content.Data != null && request.Content.Data.Length > 0)
            {
                if (!request.Content.ContentType.IsNullOrWhiteSpace())
                {
                    if (headers == null)
                    {
                        headers = new Hashtable();
                    }
                    headers["Content-Type"] = request.Content.ContentType;
                }

                postData = request.Content.Data;
            }

            // Run receives the coroutine; the Coroutine it returns lets a caller yield until
            // WaitForRequest has filled the result properties.
            return Run(WaitForRequest(new WWW(request.Url.AbsoluteUri, postData, headers)));
        }

        private void ResetReturnValues()
        {
            ResponseContent = null;
            Error = null;
            ResponseHeaders = null;
        }

        private IEnumerator WaitForRequest(WWW client)
        {
            yield return client;

            ResponseContent = client.text;
            Error = client.error;
            ResponseHeaders = client.responseHeaders;

            // -1 remains when there are no response headers, no STATUS key, or a STATUS value
            // whose second word is not an integer.
            StatusCode = -1;
            if (ResponseHeaders != null)
            {
                foreach (var keyValuePair in ResponseHeaders)
                {
                    if (keyValuePair.Key == "STATUS")
                    {
                        // The STATUS value is a status line: "HTTP/1.1 404 Not Found" splits into
                        // words with words[1] = "404", which becomes StatusCode 404.
                        var words = keyValuePair.Value.Split(' ');
                        if (words.Length >= 2)
                        {
                            int statusCode;
                            if (int.TryParse(words[1], out statusCode))
                            {
                                StatusCode = statusCode;
                            }
                        }
                        // Stops at the first STATUS key, even if its value could not be parsed.
                        break;
                    }
                }
            }
        }
    }
}
