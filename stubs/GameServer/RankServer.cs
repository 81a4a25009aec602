// A plain stand-in of the game's server (login, best-score upload, world ranking pages), on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// Answers the game's POSTed JSON {"data":{"rpc":N,...}}: 101 login (deviceID, nickName,
    /// avatarID for the device), 201 upload (keeps the device's best, answers its place), 301 the
    /// page of bests from rankIndex on. Kept in memory.
    /// </summary>
    public sealed class RankServer : IDisposable
    {
        const int PageSize = 20;

        class Player
        {
            public string deviceID;
            public string nickName;
            public string avatarID;
            public int score = -1;   // -1: nothing uploaded yet
        }

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        readonly object gate = new object();

        public string Url { get; }

        public RankServer()
        {
            // Asks the system for a free port, then listens on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Loop);
        }

        async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }   // stopped
                Handle(ctx);
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            int status = 200;
            string reply;
            try
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                using (JsonDocument doc = JsonDocument.Parse(body))
                {
                    JsonElement data = doc.RootElement.GetProperty("data");
                    int rpc = data.GetProperty("rpc").GetInt32();
                    lock (gate)
                    {
                        switch (rpc)
                        {
                            case 101: reply = Login(data); break;
                            case 201: reply = Upload(data); break;
                            case 301: reply = Page(data); break;
                            default:
                                status = 400;
                                reply = JsonSerializer.Serialize(new { error = "unknown rpc " + rpc });
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                status = 400;
                reply = JsonSerializer.Serialize(new { error = e.Message });
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Text(JsonElement data, string name)
        {
            if (!data.TryGetProperty(name, out JsonElement v)) return string.Empty;
            return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
        }

        // A device the server has not seen gets a name and an avatar (0..5); an empty deviceID
        // gets a new one.
        Player Known(string deviceID)
        {
            if (deviceID == string.Empty) deviceID = Guid.NewGuid().ToString("N");
            if (!players.TryGetValue(deviceID, out Player p))
            {
                int n = players.Count + 1;
                p = new Player { deviceID = deviceID, nickName = "Guest" + n, avatarID = (n % 6).ToString() };
                players[deviceID] = p;
            }
            return p;
        }

        string Login(JsonElement data)
        {
            Player p = Known(Text(data, "deviceID"));
            return JsonSerializer.Serialize(new { data = new { p.deviceID, p.nickName, p.avatarID } });
        }

        string Upload(JsonElement data)
        {
            Player p = Known(Text(data, "deviceID"));
            int score = int.Parse(Text(data, "score"));
            if (score > p.score) p.score = score;
            List<Player> board = Board();
            return JsonSerializer.Serialize(new { data = new { rankIndex = board.IndexOf(p) + 1 } });
        }

        string Page(JsonElement data)
        {
            int from = int.Parse(Text(data, "rankIndex"));
            List<Player> board = Board();
            var page = new List<object>();
            for (int i = Math.Max(from, 0); i < board.Count && page.Count < PageSize; i++)
                page.Add(new { rankIndex = i + 1, board[i].avatarID, board[i].nickName, board[i].score });
            return JsonSerializer.Serialize(new { data = page });
        }

        // Uploaded bests, highest first; equal scores keep the order the devices were first seen.
        List<Player> Board()
        {
            var board = new List<Player>();
            foreach (Player p in players.Values)
                if (p.score >= 0) board.Add(p);
            var order = new List<Player>(board);
            board.Sort((a, b) => b.score != a.score ? b.score.CompareTo(a.score) : order.IndexOf(a).CompareTo(order.IndexOf(b)));
            return board;
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }
    }
}
