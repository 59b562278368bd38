// The backend stand-in's live push: a plain SignalR 2.x server over long polling (negotiate, connect, start,
// poll, send, abort, reconnect, ping) with one hub, "LiveSummaries", whose client method "pushLiveSummaries"
// gets today's matches with their live scores as a JSON string, once after start and then whenever they change.
using System.Collections.Concurrent;
using System.Threading.Channels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public class LiveHub
    {
        class Connection
        {
            public readonly Channel<string> Messages = Channel.CreateUnbounded<string>();
            public long Cursor;
            public DateTime LastSeen = DateTime.UtcNow;
        }

        static readonly string[] verbs = { "negotiate", "connect", "reconnect", "poll", "send", "start", "abort", "ping" };
        readonly ConcurrentDictionary<string, Connection> connections = new ConcurrentDictionary<string, Connection>();
        readonly DataSet data;
        string lastPayload;
        Timer timer;

        /// <summary>How long a poll is held open when there is nothing to send.</summary>
        public TimeSpan PollHold = TimeSpan.FromSeconds(20);

        /// <summary>The clients connected now (a client's abort ends its connection).</summary>
        public int Connections => connections.Count;

        public LiveHub(DataSet data)
        {
            this.data = data;
        }

        /// <summary>
        /// The payload pushed: today's football as SoccerV2/AllEvents answers it (Value.LiveMatches, what the
        /// bulletin's football socket reads), with today's basketball beside it as BasketballAllEvents answers
        /// it (Value.myArray, what its basketball socket reads): both sockets listen on this one hub.
        /// </summary>
        public string Payload()
        {
            var today = data.Clock().Date;
            var payload = JObject.FromObject(HomeRoutes.Summaries(data, "soccer", "en", (f, s) => s.KickOff.Date == today));
            payload["Value"]["myArray"] = JArray.FromObject(FootballListsRoutes.BasketballLeagues(data, "en", (f, s) => s.KickOff.Date == today));
            return payload.ToString(Formatting.None);
        }

        public void Map(WebApplication app)
        {
            app.MapWhen(c => IsHubRequest(c.Request.Path), b => b.Run(Handle));
            lastPayload = Payload();
            timer = new Timer(_ => Tick(), null, TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(5));
            app.Lifetime.ApplicationStopping.Register(() => timer.Dispose());
        }

        /// <summary>A path under a "signalr" segment ending in one of the transport verbs.</summary>
        static bool IsHubRequest(PathString path)
        {
            var parts = (path.Value ?? "").Trim('/').Split('/');
            return parts.Length >= 2 && verbs.Contains(parts[^1].ToLowerInvariant())
                && parts.Take(parts.Length - 1).Any(p => p.Equals("signalr", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Pushes when the live summaries changed (scores and minutes move on), and drops connections gone quiet.</summary>
        void Tick()
        {
            var payload = Payload();
            if (payload != lastPayload)
            {
                lastPayload = payload;
                Broadcast(payload);
            }
            foreach (var c in connections.Where(x => DateTime.UtcNow - x.Value.LastSeen > TimeSpan.FromMinutes(2)).ToList())
            {
                connections.TryRemove(c.Key, out _);
            }
        }

        public void Broadcast(string payload)
        {
            foreach (var c in connections.Values)
            {
                Push(c, payload);
            }
        }

        static void Push(Connection c, string payload)
        {
            c.Messages.Writer.TryWrite(JsonConvert.SerializeObject(new { H = "LiveSummaries", M = "pushLiveSummaries", A = new[] { payload } }));
        }

        async Task Handle(HttpContext context)
        {
            var request = context.Request;
            var verb = request.Path.Value.TrimEnd('/').Split('/')[^1].ToLowerInvariant();
            var token = (string)request.Query["connectionToken"];
            connections.TryGetValue(token ?? "", out var connection);
            if (connection != null)
            {
                connection.LastSeen = DateTime.UtcNow;
            }
            object answer;
            switch (verb)
            {
                case "negotiate":
                    var id = Guid.NewGuid().ToString();
                    connections[id] = new Connection();
                    var basePath = request.Path.Value.Substring(0, request.Path.Value.Length - "/negotiate".Length);
                    answer = new
                    {
                        Url = basePath,
                        ConnectionToken = id,
                        ConnectionId = id,
                        KeepAliveTimeout = (double?)null,
                        DisconnectTimeout = 30.0,
                        ConnectionTimeout = PollHold.TotalSeconds,
                        TryWebSockets = false,
                        ProtocolVersion = (string)request.Query["clientProtocol"] ?? "1.5",
                        TransportConnectTimeout = 5.0,
                        LongPollDelay = 0.0,
                    };
                    break;
                case "connect":
                case "reconnect":
                case "poll":
                    if (connection == null)
                    {
                        context.Response.StatusCode = 400;
                        await context.Response.WriteAsync("Unknown connection");
                        return;
                    }
                    if (verb == "connect" && request.Query["transport"] != "longPolling")
                    {
                        // Long polling only (negotiate says TryWebSockets false): other transports are refused so the client falls back.
                        context.Response.StatusCode = 400;
                        await context.Response.WriteAsync("Only longPolling is served");
                        return;
                    }
                    if (verb == "connect")
                    {
                        answer = new { C = "s-0," + connection.Cursor.ToString("X"), S = 1, M = new object[0] };
                        break;
                    }
                    answer = await Poll(connection, context.RequestAborted);
                    break;
                case "start":
                    if (connection != null)
                    {
                        // The app subscribes to pushLiveSummaries right after Start returns: push shortly after.
                        _ = Task.Delay(1000).ContinueWith(_ => Push(connection, Payload()));
                    }
                    answer = new { Response = "started" };
                    break;
                case "send":
                    var form = request.HasFormContentType ? await request.ReadFormAsync() : null;
                    var invocation = JObject.Parse((string)form?["data"] ?? "{}");
                    answer = new { I = (string)invocation["I"] };
                    break;
                case "abort":
                    connections.TryRemove(token ?? "", out _);
                    connection?.Messages.Writer.TryComplete();
                    answer = new { };
                    break;
                default:
                    answer = new { Response = "pong" };
                    break;
            }
            context.Response.ContentType = "application/json; charset=UTF-8";
            await context.Response.WriteAsync(JsonConvert.SerializeObject(answer));
        }

        /// <summary>Holds until there are messages (or PollHold passes) and answers them with a new cursor.</summary>
        async Task<object> Poll(Connection c, CancellationToken aborted)
        {
            var messages = new List<JToken>();
            using (var hold = CancellationTokenSource.CreateLinkedTokenSource(aborted))
            {
                hold.CancelAfter(PollHold);
                try
                {
                    await c.Messages.Reader.WaitToReadAsync(hold.Token);
                }
                catch (OperationCanceledException)
                {
                }
            }
            while (c.Messages.Reader.TryRead(out var m))
            {
                messages.Add(JToken.Parse(m));
                c.Cursor++;
            }
            return new { C = "s-0," + c.Cursor.ToString("X"), M = messages };
        }
    }
}
