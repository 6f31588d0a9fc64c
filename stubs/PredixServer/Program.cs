// Stand-in for GE Predix: the UAA token service (client credentials) and the Time Series service
// (tags, latest and ranged data point queries, and ingestion), which can no longer be reached.
// Data lives in memory; it answers on 127.0.0.1 only. Ingestion, which Predix takes over a
// websocket, is taken here as an HTTP POST of the same message to /v1/stream/messages.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace PredixServer
{
    /// <summary>
    /// Thrown by a handler to answer with an error body.
    /// </summary>
    class PredixError : Exception
    {
        public int Status;
        public JObject Body;
        public PredixError(int _status, JObject _body) : base(_body.ToString()) { Status = _status; Body = _body; }

        // Time series errors follow the service's own (Spring) error body.
        public static PredixError TimeSeries(int _status, string _error, string _message, string _path) =>
            new PredixError(_status, new JObject
            {
                ["timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ["status"] = _status,
                ["error"] = _error, ["message"] = _message, ["path"] = _path
            });

        // UAA and token errors follow OAuth2.
        public static PredixError OAuth(int _status, string _error, string _description) =>
            new PredixError(_status, new JObject { ["error"] = _error, ["error_description"] = _description });
    }

    static class Program
    {
        static string clientId, clientSecret, zoneId;
        static int expiresIn = 43199;
        static readonly object sync = new object();
        static readonly Dictionary<string, DateTime> tokens = new Dictionary<string, DateTime>();
        // Tag name -> data points by epoch milliseconds: [value, quality].
        static readonly SortedDictionary<string, SortedDictionary<long, JToken[]>> tags = new SortedDictionary<string, SortedDictionary<long, JToken[]>>(StringComparer.Ordinal);

        static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--client-id") clientId = args[i + 1];
                else if (args[i] == "--client-secret") clientSecret = args[i + 1];
                else if (args[i] == "--zone") zoneId = args[i + 1];
                else if (args[i] == "--expires-in") expiresIn = int.Parse(args[i + 1]);
            }
            if (port <= 0 || string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(clientSecret) || string.IsNullOrEmpty(zoneId))
            {
                Console.Error.WriteLine("usage: PredixServer.exe --port PORT --client-id ID --client-secret SECRET --zone ZONEID [--expires-in SECONDS]");
                return 2;
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Predix stand-in listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        static void Handle(HttpListenerContext _context)
        {
            int status = 200;
            JToken body;
            try
            {
                lock (sync) body = Route(_context.Request);
            }
            catch (PredixError e) { status = e.Status; body = e.Body; }
            catch (JsonException e) { status = 400; body = PredixError.TimeSeries(400, "Bad Request", "Malformed JSON: " + e.Message, _context.Request.Url.AbsolutePath).Body; }
            catch (Exception e) { status = 500; body = PredixError.TimeSeries(500, "Internal Server Error", e.Message, _context.Request.Url.AbsolutePath).Body; }

            Console.WriteLine("{0} {1} -> {2}", _context.Request.HttpMethod, _context.Request.RawUrl, status);
            HttpListenerResponse response = _context.Response;
            response.StatusCode = status;
            response.ContentType = "application/json;charset=UTF-8";
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        static JToken Route(HttpListenerRequest _request)
        {
            string path = _request.Url.AbsolutePath.TrimEnd('/');
            string method = _request.HttpMethod;
            if (path == "/oauth/token" && method == "POST") return IssueToken(_request);

            CheckTimeSeriesAccess(_request, path);
            if (path == "/v1/tags" && method == "GET")
                return new JObject { ["results"] = new JArray(tags.Keys) };
            if (path == "/v1/datapoints/latest" && method == "GET")
                return LatestQuery(_request, path);
            if (path == "/v1/datapoints" && method == "GET")
                return RangeQuery(ParseJson(_request.QueryString["query"], path), path);
            if (path == "/v1/stream/messages" && method == "POST")
                return Ingest(ParseJson(ReadBody(_request), path), path);
            throw PredixError.TimeSeries(404, "Not Found", "No message available", path);
        }

        /// <summary>
        /// UAA client-credentials grant: HTTP Basic client id and secret, form body grant_type.
        /// </summary>
        static JToken IssueToken(HttpListenerRequest _request)
        {
            string authorization = _request.Headers["Authorization"] ?? "";
            string credentials = null;
            if (authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                try { credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim())); }
                catch (FormatException) { }
            }
            if (credentials != clientId + ":" + clientSecret)
                throw PredixError.OAuth(401, "unauthorized", "Bad credentials");

            Dictionary<string, string> form = ReadBody(_request).Split('&').Select(p => p.Split(new[] { '=' }, 2))
                .GroupBy(kv => Uri.UnescapeDataString(kv[0].Replace('+', ' ')))
                .ToDictionary(g => g.Key, g => g.First().Length > 1 ? Uri.UnescapeDataString(g.First()[1].Replace('+', ' ')) : "");
            if (!form.TryGetValue("grant_type", out string grant) || grant != "client_credentials")
                throw PredixError.OAuth(400, "unsupported_grant_type", "Only the client_credentials grant is served.");

            string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            tokens[token] = DateTime.UtcNow.AddSeconds(expiresIn);
            string scope = string.Join(" ", new[] { "user", "query", "ingest" }.Select(s => "timeseries.zones." + zoneId + "." + s)) + " uaa.none";
            return new JObject
            {
                ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = expiresIn,
                ["scope"] = scope, ["jti"] = token.Substring(0, 32)
            };
        }

        static void CheckTimeSeriesAccess(HttpListenerRequest _request, string _path)
        {
            string authorization = _request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                throw PredixError.OAuth(401, "unauthorized", "Full authentication is required to access this resource");
            string token = authorization.Substring(7).Trim();
            if (!tokens.TryGetValue(token, out DateTime expires) || DateTime.UtcNow >= expires)
                throw PredixError.OAuth(401, "invalid_token", "Invalid or expired access token: " + token);

            string zone = _request.Headers["Predix-Zone-Id"];
            if (string.IsNullOrEmpty(zone))
                throw PredixError.TimeSeries(400, "Bad Request", "Predix-Zone-Id header is missing", _path);
            if (zone != zoneId)
                throw PredixError.TimeSeries(403, "Forbidden", "Unauthorized zone: " + zone, _path);
        }

        /// <summary>
        /// Latest data point of each asked-for tag, named either in the query JSON
        /// (query={"tags":[{"name":...}]}) or as a comma-separated tags parameter.
        /// </summary>
        static JToken LatestQuery(HttpListenerRequest _request, string _path)
        {
            string queryText = _request.QueryString["query"];
            IEnumerable<string> names = queryText != null
                ? TagQueries(ParseJson(queryText, _path), _path).Select(t => (string)t["name"])
                : (_request.QueryString["tags"] ?? "").Split(',').Where(n => n.Length > 0);
            if (!names.Any()) throw PredixError.TimeSeries(400, "Bad Request", "No tags given", _path);

            return new JObject
            {
                ["tags"] = new JArray(names.Select(name =>
                {
                    tags.TryGetValue(name, out SortedDictionary<long, JToken[]> points);
                    var latest = points == null || points.Count == 0 ? new KeyValuePair<long, JToken[]>[0] : new[] { points.Last() };
                    return TagResult(name, latest);
                }))
            };
        }

        /// <summary>
        /// Data points of each tag from start to end (epoch milliseconds, end defaults to now), in
        /// the tag's order (asc by default) and up to its limit.
        /// </summary>
        static JToken RangeQuery(JObject _query, string _path)
        {
            if (_query["start"] == null) throw PredixError.TimeSeries(400, "Bad Request", "start is required", _path);
            long start = EpochMs(_query["start"], "start", _path);
            long end = _query["end"] == null ? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : EpochMs(_query["end"], "end", _path);

            return new JObject
            {
                ["start"] = start, ["end"] = end,
                ["tags"] = new JArray(TagQueries(_query, _path).Select(tag =>
                {
                    string name = (string)tag["name"];
                    string order = (string)tag["order"] ?? "asc";
                    if (order != "asc" && order != "desc") throw PredixError.TimeSeries(400, "Bad Request", "order must be asc or desc", _path);
                    tags.TryGetValue(name, out SortedDictionary<long, JToken[]> points);
                    var selected = (points ?? new SortedDictionary<long, JToken[]>()).Where(p => p.Key >= start && p.Key <= end);
                    if (order == "desc") selected = selected.Reverse();
                    if (tag["limit"] != null) selected = selected.Take((int)tag["limit"]);
                    return TagResult(name, selected);
                }))
            };
        }

        /// <summary>
        /// {"messageId": ..., "body": [{"name": tag, "datapoints": [[ms, value, quality?], ...], "attributes": {...}}]}
        /// </summary>
        static JToken Ingest(JObject _message, string _path)
        {
            if (!(_message["body"] is JArray body)) throw PredixError.TimeSeries(400, "Bad Request", "body is required", _path);
            // The whole message is checked before anything is stored.
            var received = body.Select(entry =>
            {
                string name = (string)entry["name"];
                if (string.IsNullOrEmpty(name) || !(entry["datapoints"] is JArray points))
                    throw PredixError.TimeSeries(400, "Bad Request", "each body entry needs a name and datapoints", _path);
                return new
                {
                    Name = name,
                    Points = points.Select(point => point is JArray p && p.Count >= 2
                        ? new KeyValuePair<long, JToken[]>(EpochMs(p[0], "datapoint time", _path), new[] { p[1], p.Count > 2 ? p[2] : new JValue(3) })
                        : throw PredixError.TimeSeries(400, "Bad Request", "a data point is [time, value, quality]", _path)).ToList()
                };
            }).ToList();
            foreach (var entry in received)
            {
                if (!tags.TryGetValue(entry.Name, out SortedDictionary<long, JToken[]> stored))
                    tags[entry.Name] = stored = new SortedDictionary<long, JToken[]>();
                foreach (KeyValuePair<long, JToken[]> point in entry.Points) stored[point.Key] = point.Value;
            }
            return new JObject { ["messageId"] = _message["messageId"], ["statusCode"] = 202 };
        }

        static JObject TagResult(string _name, IEnumerable<KeyValuePair<long, JToken[]>> _points)
        {
            JArray values = new JArray(_points.Select(p => new JArray(p.Key, p.Value[0], p.Value[1])));
            return new JObject
            {
                ["name"] = _name,
                ["results"] = new JArray(new JObject
                {
                    ["groups"] = new JArray(new JObject { ["name"] = "type", ["type"] = "number" }),
                    ["attributes"] = new JObject(), ["values"] = values
                }),
                ["stats"] = new JObject { ["rawCount"] = values.Count }
            };
        }

        static IEnumerable<JToken> TagQueries(JObject _query, string _path)
        {
            JToken tagsToken = _query["tags"];
            IEnumerable<JToken> list = tagsToken is JArray array ? (IEnumerable<JToken>)array : tagsToken is JObject one ? new[] { one } : null;
            if (list == null || list.Any(t => string.IsNullOrEmpty((string)t["name"])))
                throw PredixError.TimeSeries(400, "Bad Request", "tags with a name are required", _path);
            return list.ToList();
        }

        static long EpochMs(JToken _value, string _field, string _path)
        {
            if (_value.Type != JTokenType.Integer) throw PredixError.TimeSeries(400, "Bad Request", _field + " must be epoch milliseconds", _path);
            return (long)_value;
        }

        static JObject ParseJson(string _text, string _path)
        {
            if (string.IsNullOrWhiteSpace(_text)) throw PredixError.TimeSeries(400, "Bad Request", "A JSON query is required", _path);
            return JToken.Parse(_text) as JObject ?? throw PredixError.TimeSeries(400, "Bad Request", "A JSON object is required", _path);
        }

        static string ReadBody(HttpListenerRequest _request)
        {
            using (StreamReader reader = new StreamReader(_request.InputStream, Encoding.UTF8)) return reader.ReadToEnd();
        }
    }
}
