// Stand-in for the game's server: an HttpListener on loopback that takes the client's envelopes
// {"media","ver","tt","cmd","at","body":{...}} on any path and answers each with one JSON object,
// the reply body, carrying "result": 0 on success. Usable in-process from tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// The server. Start it on a loopback address, post envelopes to it, Stop it. Players are kept
    /// in memory for the life of the object; requests are handled one at a time.
    /// </summary>
    public sealed partial class Server
    {
        // Reply "result" values.
        public const int Ok = 0;
        public const int BadRequest = 1;
        public const int NotLoggedIn = 2;
        public const int NotEnough = 3;
        public const int NotAllowed = 4;
        public const int NotFound = 5;

        private static readonly JsonSerializerOptions Relaxed = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly HashSet<string> Open = new HashSet<string> { "AMS", "VERCHK", "LOGIN" };

        private readonly object gate = new object();
        private readonly Dictionary<string, Func<Request, JsonObject>> handlers;
        private readonly List<Player> players = new List<Player>();
        private readonly Dictionary<string, Player> byDid = new Dictionary<string, Player>();
        private readonly Dictionary<string, Player> byToken = new Dictionary<string, Player>();
        private readonly List<string> reports = new List<string>();
        private readonly Random random = new Random();
        private HttpListener listener;
        private int mailCount;
        private int arenaCount;

        public Server()
        {
            handlers = Handlers();
        }

        /// <summary>The settings each request reads; may be replaced at any time.</summary>
        public ServerSettings Settings { get; set; } = new ServerSettings();

        /// <summary>The address listened on, ending with "/".</summary>
        public string Url { get; private set; }

        /// <summary>Gets one line per request ("CMD result=N"), if set.</summary>
        public Action<string> Log { get; set; }

        /// <summary>
        /// Starts listening. url must be a loopback http address (GAME_SERVER's form); null means
        /// http://127.0.0.1:8843/. settings null keeps the current Settings.
        /// </summary>
        public void Start(string url, ServerSettings settings)
        {
            Uri uri = new Uri(string.IsNullOrEmpty(url) ? "http://127.0.0.1:8843/" : url);
            IPAddress address;
            if (uri.Scheme != "http" || !(uri.IsLoopback || (IPAddress.TryParse(uri.Host, out address) && IPAddress.IsLoopback(address))))
            {
                throw new ArgumentException("The server listens on a loopback http address only: " + url);
            }
            Settings = settings ?? Settings;
            Url = uri.GetLeftPart(UriPartial.Authority) + "/";
            HttpListener l = new HttpListener();
            l.Prefixes.Add(Url);
            l.Start();
            listener = l;
            Task.Run(() => Listen(l));
        }

        /// <summary>Starts on a free port of 127.0.0.1 and returns the address.</summary>
        public string Start(ServerSettings settings)
        {
            Start(FreeLoopbackUrl(), settings);
            return Url;
        }

        public void Stop()
        {
            HttpListener l = listener;
            listener = null;
            if (l != null) l.Close();
        }

        /// <summary>An address on 127.0.0.1 with a port that was free a moment ago.</summary>
        public static string FreeLoopbackUrl()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        /// <summary>The record of the player who logged in with did, or null. Read it only while no request runs.</summary>
        public Player FindPlayer(string did)
        {
            lock (gate)
            {
                Player p;
                return byDid.TryGetValue(did, out p) ? p : null;
            }
        }

        /// <summary>The bug reports received ("uid app: contents"), oldest first.</summary>
        public List<string> Reports
        {
            get { lock (gate) { return new List<string>(reports); } }
        }

        private async Task Listen(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await l.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Task.Run(() => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                int status = 405;
                string reply = "{\"result\":1,\"msg\":\"POST only\"}";
                if (context.Request.HttpMethod == "POST")
                {
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        reply = Handle(reader.ReadToEnd(), out status);
                    }
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                context.Response.Abort();
            }
        }

        /// <summary>
        /// One envelope in, one reply body out. A text that is not an envelope gets status 400.
        /// </summary>
        private string Handle(string text, out int status)
        {
            status = 400;
            string cmd;
            JsonObject reply;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(text))
                {
                    JsonElement root = doc.RootElement, cmdElement, atElement, body;
                    if (root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("cmd", out cmdElement)
                        || cmdElement.ValueKind != JsonValueKind.String)
                    {
                        return "{\"result\":1,\"msg\":\"not an envelope\"}";
                    }
                    cmd = cmdElement.GetString();
                    string at = root.TryGetProperty("at", out atElement) && atElement.ValueKind == JsonValueKind.String ? atElement.GetString() : string.Empty;
                    root.TryGetProperty("body", out body);
                    lock (gate)
                    {
                        reply = Dispatch(cmd, at, body);
                    }
                }
            }
            catch (JsonException)
            {
                return "{\"result\":1,\"msg\":\"not JSON\"}";
            }
            status = 200;
            if (!reply.ContainsKey("result")) reply["result"] = Ok;
            Action<string> log = Log;
            if (log != null) log(cmd + " result=" + reply["result"].GetValue<int>());
            return reply.ToJsonString(Relaxed);
        }

        private JsonObject Dispatch(string cmd, string at, JsonElement body)
        {
            Func<Request, JsonObject> handler;
            Player player = null;
            try
            {
                if (!handlers.TryGetValue(cmd, out handler)) throw new Refused(BadRequest, "unknown command " + cmd);
                if (!Open.Contains(cmd) && !byToken.TryGetValue(at, out player)) throw new Refused(NotLoggedIn, "unknown token");
                return handler(new Request(player, body));
            }
            catch (Refused e)
            {
                return new JsonObject { ["result"] = e.Result, ["msg"] = e.Message };
            }
        }

        /// <summary>
        /// Ends a request with a result other than Ok; nothing of the request is kept.
        /// Handlers check before they change anything.
        /// </summary>
        private sealed class Refused : Exception
        {
            public readonly int Result;

            public Refused(int result, string message) : base(message)
            {
                Result = result;
            }
        }

        /// <summary>
        /// The player who sent the request (null for AMS, VERCHK, LOGIN) and readers for its body.
        /// A missing key reads as 0 or empty; a value of another JSON type is a bad request.
        /// </summary>
        private sealed class Request
        {
            public readonly Player P;
            private readonly JsonElement body;

            public Request(Player player, JsonElement body)
            {
                P = player;
                this.body = body;
            }

            private bool Get(string key, JsonValueKind kind, out JsonElement value)
            {
                value = default(JsonElement);
                if (body.ValueKind != JsonValueKind.Object || !body.TryGetProperty(key, out value)) return false;
                if (value.ValueKind != kind) throw new Refused(BadRequest, key + " must be a JSON " + kind.ToString().ToLowerInvariant());
                return true;
            }

            public double D(string key)
            {
                JsonElement v;
                return Get(key, JsonValueKind.Number, out v) ? v.GetDouble() : 0;
            }

            public long L(string key)
            {
                JsonElement v;
                long n = 0;
                if (Get(key, JsonValueKind.Number, out v) && !v.TryGetInt64(out n)) throw new Refused(BadRequest, key + " must be an integer");
                return n;
            }

            /// <summary>An amount or cost: an integer, not negative.</summary>
            public long Amount(string key)
            {
                long n = L(key);
                if (n < 0) throw new Refused(BadRequest, key + " may not be negative");
                return n;
            }

            public int I(string key, int min, int max)
            {
                long n = L(key);
                if (n < min || n > max) throw new Refused(BadRequest, key + " must be " + min + ".." + max);
                return (int)n;
            }

            public string S(string key)
            {
                JsonElement v;
                return Get(key, JsonValueKind.String, out v) ? v.GetString() : string.Empty;
            }
        }
    }
}
