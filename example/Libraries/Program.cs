/*
 * Main runs its checks in a fixed order: JSON, then the query string, then the ring buffer, then
 * one HTTP round trip between HttpClient and HttpServer, which share one host MonoBehaviour. In
 * that round trip the server must be listening and waiting for a context before the client sends.
 * StepUntil advances frames until the server holds the request, and again until the client has
 * read the answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Telravel.Core;
using Telravel.Http;
using Telravel.Json.Parser;
using Telravel.Unity.Http;
using UnityEngine;
using HttpClient = Telravel.Unity.Http.HttpClient;

namespace BrateRel.Libraries
{
    /// <summary>
    /// Calls the main jobs of the maker's libraries on input it makes and prints what comes back:
    /// Telravel.Json parses a JSON text and a broken one, Telravel.Http builds and parses a query
    /// string and a request, Telravel.Core writes and reads a ring buffer, and Telravel.Unity.Http's
    /// HttpClient sends the request to its HttpServer on the engine stand-in's frame loop.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // A JSON object comes back as a Dictionary and an array as an object[], so "parts" has
            // length 3.
            var car = (Dictionary<string, object>)JsonParser.ParseString("{\"name\": \"car\", \"speed\": 12.5, \"parts\": [1, true, null]}");
            Console.WriteLine("json: name " + car["name"] + ", speed " + car["speed"] + ", parts " + ((object[])car["parts"]).Length);
            try
            {
                // The value after "name" is missing; the ParserException carries the token where
                // parsing stopped.
                JsonParser.ParseString("{\"name\": }");
            }
            catch (ParserException ex)
            {
                Console.WriteLine("broken json: " + ex.GetType().Name + " at " + ex.Token.Type + " '" + ex.Token.Lexeme + "'");
            }

            // Both "lap" pairs go under one key, so ParseQueryString gives back both values and
            // the line prints "1,2".
            string query = HttpUtility.ToQueryString(HttpUtility.ToQueryDictionary(Pair("car", "red one"), Pair("lap", "1"), Pair("lap", "2")), true);
            Console.WriteLine("query: " + query + " -> lap " + string.Join(",", HttpUtility.ParseQueryString(query)["lap"]));

            // The buffer holds 8 bytes; after 6 are written and 4 read, Size reports 2 left.
            var ring = new RingBuffer(8);
            ring.Write(Encoding.ASCII.GetBytes("abcdef"), 0, 6);
            Console.WriteLine("ring: read " + Encoding.ASCII.GetString(ring.Read(4)) + ", " + ring.Size + " left");

            // Port 0 lets the system pick a free port; the probe then releases it so the server
            // can bind it.
            string url = "http://127.0.0.1:" + FreePort() + "/";
            MonoBehaviour host = new GameObject("Host").AddComponent<MonoBehaviour>();
            using (var server = new HttpServer(host))
            {
                server.Prefixes.Add(url);
                server.StartServer();
                server.GetContextAsync();
                // The "car" pair becomes the POST body, while lap=3 stays in the URL's query.
                HttpRequestMessage request = HttpUtility.CreateHttpRequestMessage(new Uri(url + "race?lap=3"), HttpMethod.Post, Pair("car", "red one"));
                Console.WriteLine("request: " + request.Method + " " + request.Url + ", " + request.Content.ContentType);
                var client = new HttpClient(host);
                client.SendAsync(request);
                StepUntil(() => server.Context != null);

                HttpListenerRequest received = server.Context.Request;
                string body = new StreamReader(received.InputStream).ReadToEnd();
                Console.WriteLine("server got: " + received.HttpMethod + " " + received.RawUrl + " car " + HttpUtility.ParseQueryString(body)["car"][0]);
                byte[] answer = Encoding.UTF8.GetBytes("{\"lap\": 3, \"rank\": 1}");
                server.Context.Response.OutputStream.Write(answer, 0, answer.Length);
                // Closing the response ends the reply, which lets the client read it and set
                // StatusCode.
                server.Context.Response.Close();
                // StatusCode is set once the reply has been read.
                StepUntil(() => client.StatusCode != 0);

                Console.WriteLine("client got: " + client.StatusCode + " " + client.ResponseContent
                    + " -> rank " + ((Dictionary<string, object>)JsonParser.ParseString(client.ResponseContent))["rank"]);
                server.StopServer();
                Console.WriteLine("server stopped: listening " + server.IsListening);
            }
        }

        private static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Each pass steps one frame and sleeps 16 ms; after 600 passes it returns even if done()
        /// is still false.
        /// </summary>
        private static void StepUntil(Func<bool> done)
        {
            for (int frame = 0; !done() && frame < 600; frame++)
            {
                PlayerLoop.Step();
                Thread.Sleep(16);
            }
        }
    }
}
