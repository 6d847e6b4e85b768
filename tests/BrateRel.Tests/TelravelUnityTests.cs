/*
 * Runs the Unity HTTP pieces inside a test process by driving PlayerLoop by hand: coroutines start
 * on a TestHost MonoBehaviour, and frames are stepped until a condition holds. Each HTTP test
 * opens an HttpServer on a free loopback port and sends with HttpClient.SendAsync. It steps until
 * server.Context is filled, inspects the received request and writes a reply with Answer. Only
 * after the client coroutine has run to its end are StatusCode, Error and the response read. The
 * "Unity" collection keeps these tests from running in parallel with others that share the loop,
 * and the loop is reset around each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Telravel.Http;
using Telravel.Http.HttpContents;
using Telravel.Unity.Core;
using Telravel.Unity.Core.Extensions;
using Telravel.Unity.Http;
using Telravel.Unity.Http.HttpContents;
using UnityEngine;
using Xunit;
using HttpClient = Telravel.Unity.Http.HttpClient;

namespace BrateRel.Tests
{
    /// <summary>
    /// WaitFor yields the given Coroutine and then sets Done, which gives synchronous test code a
    /// flag to poll.
    /// </summary>
    public class TestHost : MonoBehaviour
    {
        public bool Done;

        public IEnumerator WaitFor(Coroutine routine)
        {
            yield return routine;
            Done = true;
        }
    }

    [Collection("Unity")]
    public class TelravelUnityTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own host.
        /// </summary>
        private readonly TestHost host;

        /// <summary>
        /// Exposes RelayMonoBehavior's Run and ReturnValue through public members so that a test
        /// can start a routine and read the last value it yielded.
        /// </summary>
        private class Relay : RelayMonoBehavior
        {
            public Relay(MonoBehaviour mb) : base(mb)
            {
            }

            public Coroutine Start(IEnumerator routine)
            {
                return Run(routine);
            }

            public object Last
            {
                get { return ReturnValue; }
            }
        }

        public TelravelUnityTests()
        {
            // The reset comes before the host is created, so the host and its coroutines start in
            // a freshly reset loop.
            PlayerLoop.Reset();
            host = new GameObject("Host").AddComponent<TestHost>();
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
        }

        /// <summary>
        /// Alternates a frame step with a 1 ms sleep, so coroutines advance and background I/O gets
        /// time. The 20-second limit turns a hang into a failed assertion.
        /// </summary>
        private static void StepUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                PlayerLoop.Step();
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// A Coroutine has no completion flag, so it is wrapped in WaitFor and the loop is stepped
        /// until Done flips. Done is cleared first because the host is reused across calls.
        /// </summary>
        private void RunToEnd(Coroutine routine)
        {
            host.Done = false;
            host.StartCoroutine(host.WaitFor(routine));
            StepUntil(() => host.Done);
        }

        private static IEnumerator Count(int to)
        {
            for (int i = 1; i <= to; i++)
            {
                yield return i;
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick a free port, which is read back and released so the server
            // can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private HttpServer StartServer(out string url)
        {
            // HttpListener prefixes must end with '/'.
            url = "http://127.0.0.1:" + FreePort() + "/";
            HttpServer server = new HttpServer(host);
            server.Prefixes.Add(url);
            server.StartServer();
            return server;
        }

        /// <summary>
        /// Closing the response is what lets the waiting client coroutine finish. The X-Answer
        /// header lets the tests check that response headers reach the client.
        /// </summary>
        private static void Answer(HttpListenerContext context, int status, string body)
        {
            context.Response.StatusCode = status;
            context.Response.Headers["X-Answer"] = "yes";
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            // Disposing the reader also disposes the request's input stream, so each body can be
            // read only once.
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void RelayMonoBehavior_RunsRoutineOnTheFrameLoopAndReportsItsLastValue()
        {
            Relay relay = new Relay(host);
            Assert.Null(relay.Last);

            // Run advances the routine to its first yield at once, so Last is already 1 before any
            // frame is stepped. After the routine ends, Last holds 3, the final value yielded.
            Coroutine routine = relay.Start(Count(3));
            Assert.Equal(1, relay.Last);

            RunToEnd(routine);
            Assert.Equal(3, relay.Last);
        }

        [Fact]
        public void HttpClient_GetIsAnsweredThroughServerContext()
        {
            string url;
            using (HttpServer server = StartServer(out url))
            {
                HttpClient client = new HttpClient(host);
                // The first call starts waiting for a request and returns its Coroutine; a second
                // call while that wait is pending returns null.
                Assert.NotNull(server.GetContextAsync());
                Assert.Null(server.GetContextAsync());

                HttpRequestMessage request = new HttpRequestMessage(Telravel.Http.HttpMethod.Get, url + "items?id=7");
                // A body is attached to a GET, yet the server sees a content length of 0 below, so
                // no content goes out with GET.
                request.Content = new ByteArrayHttpContent(new byte[] { 1, 2 });
                Coroutine send = client.SendAsync(request);
                // The request has arrived but no answer has been written, so the client coroutine
                // is still pending here.
                StepUntil(() => server.Context != null);

                HttpListenerRequest received = server.Context.Request;
                Assert.Equal("GET", received.HttpMethod);
                Assert.Equal("/items?id=7", received.RawUrl);
                // The client adds a cymevo-os header carrying Application.platform as text.
                Assert.Equal(Application.platform.ToString(), received.Headers["cymevo-os"]);
                Assert.Equal(0, received.ContentLength64);
                Answer(server.Context, 200, "{\"ok\":true}");
                RunToEnd(send);

                Assert.Equal(200, client.StatusCode);
                Assert.Null(client.Error);
                Assert.Equal("{\"ok\":true}", client.ResponseContent);
                Assert.Equal("yes", client.ResponseHeaders["X-Answer"]);
            }
        }

        [Fact]
        public void HttpClient_PostSendsBodyAndContentTypeAndReadsErrorStatus()
        {
            string url;
            using (HttpServer server = StartServer(out url))
            {
                HttpClient client = new HttpClient(host);
                server.GetContextAsync();
                HttpRequestMessage request = new HttpRequestMessage(Telravel.Http.HttpMethod.Post, url + "login");
                request.Content = new FormUrlEncodedHttpContent(new KeyValuePair<string, string>("user", "a b"));
                Coroutine send = client.SendAsync(request);
                StepUntil(() => server.Context != null);

                Assert.Equal("POST", server.Context.Request.HttpMethod);
                Assert.Equal(request.Content.ContentType, server.Context.Request.ContentType);
                // The body read on the server must match the content's raw bytes decoded as UTF-8.
                Assert.Equal(Encoding.UTF8.GetString(request.Content.Data), ReadBody(server.Context.Request));
                Answer(server.Context, 404, "missing");
                RunToEnd(send);

                // A 404 still fills StatusCode and ResponseContent, and Error holds the status
                // line '404 Not Found'.
                Assert.Equal(404, client.StatusCode);
                Assert.Equal("404 Not Found", client.Error);
                Assert.Equal("missing", client.ResponseContent);
            }
        }

        [Fact]
        public void StopServer_EndsTheWaitAndClosedPortGivesErrorAndNoStatus()
        {
            string url;
            using (HttpServer server = StartServer(out url))
            {
                Coroutine wait = server.GetContextAsync();
                // Stopping ends the pending wait without a request, so Context stays null and
                // IsListening turns false.
                server.StopServer();
                RunToEnd(wait);
                Assert.Null(server.Context);
                Assert.False(server.IsListening);

                HttpClient client = new HttpClient(host);
                // With nothing listening, the send fails before any response: Error is non-empty
                // and StatusCode is -1.
                RunToEnd(client.SendAsync(new HttpRequestMessage(Telravel.Http.HttpMethod.Get, url)));
                Assert.False(string.IsNullOrEmpty(client.Error));
                Assert.Equal(-1, client.StatusCode);
            }
        }

        [Fact]
        public void MultipartFormDataHttpContent_PostsPartsUnderTheBoundaryOfItsContentType()
        {
            string url;
            using (HttpServer server = StartServer(out url))
            {
                MultipartFormDataHttpContent content = new MultipartFormDataHttpContent(
                    new PostContentBinaryData("file", Encoding.UTF8.GetBytes("PNGDATA"), "a.png", "image/png"),
                    new PostContentBinaryData("blob", new byte[] { 65 }));
                // The boundary is the text after 'boundary=', which is 9 characters long, with any
                // quotes trimmed; the body framing is checked against it.
                string boundary = content.ContentType.Substring(content.ContentType.IndexOf("boundary=") + 9).Trim('"');
                Assert.StartsWith("multipart/form-data", content.ContentType);

                server.GetContextAsync();
                HttpRequestMessage request = new HttpRequestMessage(Telravel.Http.HttpMethod.Post, url + "upload");
                request.Content = content;
                Coroutine send = new HttpClient(host).SendAsync(request);
                StepUntil(() => server.Context != null);

                string body = ReadBody(server.Context.Request);
                Assert.Equal(content.ContentType, server.Context.Request.ContentType);
                // The body opens with the first delimiter line and ends with the closing
                // '--boundary--' plus CRLF. The file part carries its disposition, its
                // Content-Type, a blank line, the raw bytes and CRLF.
                Assert.StartsWith("--" + boundary + "\r\n", body);
                Assert.EndsWith("--" + boundary + "--\r\n", body);
                Assert.Contains("name=\"file\"; filename=\"a.png\"\r\nContent-Type: image/png\r\n\r\nPNGDATA\r\n", body);
                Assert.Contains("name=\"blob\"", body);
                // The answer lets the client coroutine finish before the using block disposes the
                // server.
                Answer(server.Context, 200, string.Empty);
                RunToEnd(send);
            }
        }

        [Fact]
        public void GetContentType_ReadsTheFormHeaderOrNull()
        {
            WWWForm empty = new WWWForm();
            WWWForm files = new WWWForm();
            files.AddBinaryData("f", new byte[] { 1 }, null, null);

            // Called on a null form, the extension method gives null instead of throwing. A form
            // with no fields gives the urlencoded type, and one with binary data gives multipart
            // with a boundary.
            Assert.Null(((WWWForm)null).GetContentType());
            Assert.Equal("application/x-www-form-urlencoded", empty.GetContentType());
            Assert.StartsWith("multipart/form-data; boundary=", files.GetContentType());
        }
    }
}
