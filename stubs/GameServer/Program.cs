// Stand-in for the game's REST server: answers the endpoints the game calls at
// /rest/<appVersion>/<endpoint> with JSON of the shapes its model classes read, from the data
// folder beside it and a per-user state kept in memory. Signatures are not checked; the OAuth
// token in the Authorization header picks the user.
namespace GameServer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.Json;
    using System.Threading;

    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = 8080;
            var at = Array.IndexOf(args, "--port");

            if (at >= 0 && (at + 1 >= args.Length || !int.TryParse(args[at + 1], out port)))
            {
                Console.Error.WriteLine("usage: GameServer [--port N]   (0 picks a free port)");
                return 2;
            }

            var server = new Server();
            Console.WriteLine("listening on " + server.Start(port));
            Console.Out.Flush();

            var quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            server.Stop();
            return 0;
        }
    }

    /// <summary>
    /// A request failure answered with an HTTP status (and a short JSON body).
    /// </summary>
    public class ServerError : Exception
    {
        public ServerError(int status, string message) : base(message)
        {
            this.Status = status;
        }

        public int Status { get; private set; }
    }

    /// <summary>
    /// One request: its query parameters and the user its token names.
    /// </summary>
    public class Call
    {
        public NameValueCollection Query;
        public User User;
        public State State;
        public string BaseUrl;

        public string Str(string key)
        {
            return this.Query[key] ?? string.Empty;
        }

        public int Int(string key, int fallback = 0)
        {
            int value;
            return int.TryParse(this.Query[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }

        public string[] Values(string key)
        {
            return (this.Query.GetValues(key) ?? new string[0]).Where(v => v.Length > 0).ToArray();
        }
    }

    public class Server
    {
        private enum Auth
        {
            None,
            Register,
            Session
        }

        private readonly Dictionary<string, Func<Call, object>> routes = new Dictionary<string, Func<Call, object>>();
        private readonly Dictionary<string, int> failNext = new Dictionary<string, int>();
        private HttpListener listener;
        private Thread loop;

        public Server(string dataFolder = null)
        {
            this.State = new State(dataFolder ?? Path.Combine(AppContext.BaseDirectory, "data"));
            AccountHandlers.Register(this.routes);
            HomeHandlers.Register(this.routes);
            PlayHandlers.Register(this.routes);
            GarageHandlers.Register(this.routes);
            ShopHandlers.Register(this.routes);
            SocialHandlers.Register(this.routes);
        }

        public State State { get; private set; }

        /// <summary>
        /// The REST base, http://127.0.0.1:PORT/rest, that the game's --server option takes.
        /// </summary>
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Starts listening on 127.0.0.1 (port 0 picks a free one) and returns the REST base URL.
        /// </summary>
        public string Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            this.listener = new HttpListener();
            this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.listener.Start();
            this.BaseUrl = "http://127.0.0.1:" + port + "/rest";
            this.loop = new Thread(this.Loop) { IsBackground = true, Name = "GameServer" };
            this.loop.Start();
            return this.BaseUrl;
        }

        public void Stop()
        {
            if (this.listener != null)
            {
                this.listener.Close();
                this.listener = null;
            }
        }

        /// <summary>
        /// The next call of the endpoint is answered with this status instead (e.g. 503 for
        /// maintenance, 426 for PleaseUpdateApp, 401 for a lost session).
        /// </summary>
        public void FailNext(string endpoint, int status)
        {
            lock (this.State)
            {
                this.failNext[endpoint] = status;
            }
        }

        private void Loop()
        {
            var current = this.listener;

            while (current.IsListening)
            {
                HttpListenerContext context;

                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    this.Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("GameServer: " + e);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            int status;
            byte[] body;

            if (path.StartsWith("/assets/", StringComparison.Ordinal))
            {
                // Asset bundles: the engine stand-in makes blank objects from any bytes.
                status = 200;
                body = Encoding.UTF8.GetBytes("asset bundle stand-in: " + path);
            }
            else
            {
                lock (this.State)
                {
                    this.Handle(context.Request, path, out status, out body);
                }
            }

            Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.RawUrl, status);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private void Handle(HttpListenerRequest request, string path, out int status, out byte[] body)
        {
            object reply;
            status = 200;

            try
            {
                // /rest/<version>/<endpoint>: the version segment is not checked (the client may
                // even repeat it), so the endpoint is the last segment.
                if (!path.StartsWith("/rest/", StringComparison.Ordinal))
                {
                    throw new ServerError(404, "not found");
                }

                var endpoint = path.Substring(path.LastIndexOf('/') + 1);
                Func<Call, object> handler;

                if (!this.routes.TryGetValue(endpoint, out handler))
                {
                    throw new ServerError(404, "unknown endpoint " + endpoint);
                }

                int forced;

                if (this.failNext.TryGetValue(endpoint, out forced))
                {
                    this.failNext.Remove(endpoint);
                    throw new ServerError(forced, "forced by the test");
                }

                var call = new Call { Query = request.QueryString, State = this.State, BaseUrl = this.BaseUrl };
                var token = OAuthToken(request.Headers["Authorization"]);
                var auth = endpoint == "register" ? Auth.None : (endpoint == "login" || endpoint == "associate") ? Auth.Register : Auth.Session;

                if (auth != Auth.None)
                {
                    call.User = auth == Auth.Register ? this.State.ByRegisterToken(token) : this.State.BySessionToken(token);

                    if (call.User == null)
                    {
                        throw new ServerError(401, "unknown token");
                    }
                }

                reply = handler(call);
            }
            catch (ServerError e)
            {
                status = e.Status;
                reply = new Dictionary<string, object> { { "error", e.Message } };
            }

            body = JsonSerializer.SerializeToUtf8Bytes(reply);
        }

        /// <summary>
        /// oauth_token from `Authorization: OAuth k="v", ...`, or null.
        /// </summary>
        private static string OAuthToken(string header)
        {
            if (header == null || !header.StartsWith("OAuth ", StringComparison.Ordinal))
            {
                return null;
            }

            foreach (var part in header.Substring(6).Split(','))
            {
                var pair = part.Trim().Split(new[] { '=' }, 2);

                if (pair.Length == 2 && pair[0] == "oauth_token")
                {
                    return Uri.UnescapeDataString(pair[1].Trim('"'));
                }
            }

            return null;
        }
    }
}
