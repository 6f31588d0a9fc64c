// Stand-in for the AT&T M2X v2 REST API (api-m2x.att.com), which can no longer be reached.
// Devices, streams and values live in memory; it answers on 127.0.0.1 only and checks the
// X-M2X-KEY header against the key it was started with. Paths are taken with or without "/v2".
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace M2xServer
{
    class M2xDevice
    {
        public string Id, Name, Description, Visibility, Serial, Key;
        public JArray Tags = new JArray();
        public DateTime Created, Updated;
        public Dictionary<string, M2xStream> Streams = new Dictionary<string, M2xStream>();
    }

    class M2xStream
    {
        public string Name, DisplayName, Type = "numeric", UnitLabel, UnitSymbol;
        public DateTime Created, Updated;
        // Kept sorted by timestamp, oldest first; one value per timestamp.
        public SortedDictionary<DateTime, JToken> Values = new SortedDictionary<DateTime, JToken>();
    }

    /// <summary>
    /// Thrown by a handler to answer with an M2X error body.
    /// </summary>
    class M2xError : Exception
    {
        public int Status;
        public JObject Body;
        public M2xError(int _status, string _code, string _message, JObject _errors = null) : base(_message)
        {
            Status = _status;
            Body = new JObject { ["code"] = _code, ["message"] = _message };
            if (_errors != null) Body["errors"] = _errors;
        }
        public static M2xError Invalid(string _field, string _reason) =>
            new M2xError(422, "unprocessable_entity", "Validation Failed", new JObject { [_field] = new JArray(_reason) });
    }

    static class Program
    {
        static string apiKey, baseUrl;
        static readonly DateTime startedAt = DateTime.UtcNow;
        static readonly object sync = new object();
        static readonly Dictionary<string, M2xDevice> devices = new Dictionary<string, M2xDevice>();

        static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--key") apiKey = args[i + 1];
            }
            if (port <= 0 || string.IsNullOrEmpty(apiKey))
            {
                Console.Error.WriteLine("usage: M2xServer.exe --port PORT --key APIKEY");
                return 2;
            }

            baseUrl = "http://127.0.0.1:" + port;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            Console.WriteLine("M2X stand-in listening on " + baseUrl + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        static void Handle(HttpListenerContext _context)
        {
            int status;
            JToken body;
            try
            {
                lock (sync) status = Route(_context.Request, out body);
            }
            catch (M2xError e) { status = e.Status; body = e.Body; }
            catch (JsonException) { status = 400; body = new JObject { ["code"] = "bad_request", ["message"] = "Malformed JSON" }; }
            catch (Exception e) { status = 500; body = new JObject { ["code"] = "internal_error", ["message"] = e.Message }; }

            Console.WriteLine("{0} {1} -> {2}", _context.Request.HttpMethod, _context.Request.RawUrl, status);
            HttpListenerResponse response = _context.Response;
            response.StatusCode = status;
            byte[] bytes = body == null ? new byte[0] : Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            if (body != null) response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        static int Route(HttpListenerRequest _request, out JToken _body)
        {
            _body = null;
            string[] rawParts = _request.RawUrl.Split(new[] { '?' }, 2);
            List<string> seg = rawParts[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToList();
            if (seg.Count > 0 && seg[0] == "v2") seg.RemoveAt(0);
            Dictionary<string, string> query = ParseQuery(rawParts.Length > 1 ? rawParts[1] : "");
            string method = _request.HttpMethod;

            if (_request.Headers["X-M2X-KEY"] != apiKey)
                throw new M2xError(401, "unauthorized", "Unauthorized. Please verify your API Key and try again.");

            if (seg.Count == 1 && seg[0] == "keys" && method == "GET")
            {
                JObject key = new JObject
                {
                    ["name"] = "Master Key", ["key"] = apiKey, ["master"] = true, ["device"] = null, ["stream"] = null,
                    ["expires_at"] = null, ["expired"] = false, ["origin"] = null,
                    ["permissions"] = new JArray("GET", "POST", "PUT", "DELETE"), ["created"] = Ts(startedAt)
                };
                _body = new JObject { ["keys"] = new JArray(key), ["total"] = 1, ["pages"] = 1, ["limit"] = 1, ["current_page"] = 1 };
                return 200;
            }

            if (seg.Count == 0 || seg[0] != "devices") throw NotFound("Resource");

            if (seg.Count == 1 && method == "GET")
            {
                JArray list = new JArray(devices.Values.OrderBy(d => d.Created).Select(DeviceJson));
                _body = new JObject { ["devices"] = list, ["total"] = list.Count, ["pages"] = 1, ["limit"] = list.Count, ["current_page"] = 1 };
                return 200;
            }
            if (seg.Count == 1 && method == "POST")
            {
                M2xDevice device = new M2xDevice { Id = Guid.NewGuid().ToString("N"), Key = Guid.NewGuid().ToString("N"), Created = DateTime.UtcNow };
                SetDeviceDetails(device, ReadBody(_request));
                devices[device.Id] = device;
                _body = DeviceJson(device);
                return 201;
            }

            if (seg.Count < 2 || !devices.TryGetValue(seg[1], out M2xDevice dev)) throw NotFound("Device");

            if (seg.Count == 2)
            {
                if (method == "GET") { _body = DeviceJson(dev); return 200; }
                if (method == "PUT") { SetDeviceDetails(dev, ReadBody(_request)); return 204; }
                if (method == "DELETE") { devices.Remove(dev.Id); return 204; }
            }
            else if (seg.Count == 3 && seg[2] == "streams" && method == "GET")
            {
                _body = new JObject { ["streams"] = new JArray(dev.Streams.Values.OrderBy(s => s.Name).Select(s => StreamJson(dev, s))) };
                return 200;
            }
            else if (seg.Count == 3 && seg[2] == "values" && method == "GET")
            {
                return DeviceValues(dev, query, out _body);
            }
            else if (seg.Count >= 4 && seg[2] == "streams")
            {
                dev.Streams.TryGetValue(seg[3], out M2xStream stream);
                if (seg.Count == 4 && method == "PUT") return PutStream(dev, seg[3], stream, ReadBody(_request), out _body);
                if (seg.Count == 5 && seg[4] == "value" && method == "PUT")
                {
                    JObject update = ReadBody(_request);
                    if (update["value"] == null) throw M2xError.Invalid("value", "not_present");
                    DateTime at = update["timestamp"] == null ? DateTime.UtcNow : ParseTime("timestamp", update["timestamp"].ToString());
                    AddValue(dev, seg[3], stream, at, update["value"]);
                    _body = new JObject { ["status"] = "accepted" };
                    return 202;
                }
                if (seg.Count == 5 && seg[4] == "values" && method == "POST")
                {
                    JArray values = ReadBody(_request)["values"] as JArray;
                    if (values == null || values.Count == 0) throw M2xError.Invalid("values", "not_present");
                    foreach (JToken point in values)
                    {
                        if (point["timestamp"] == null) throw M2xError.Invalid("timestamp", "not_present");
                        if (point["value"] == null) throw M2xError.Invalid("value", "not_present");
                        stream = AddValue(dev, seg[3], stream, ParseTime("timestamp", point["timestamp"].ToString()), point["value"]);
                    }
                    _body = new JObject { ["status"] = "accepted" };
                    return 202;
                }

                if (stream == null) throw NotFound("Stream");
                if (seg.Count == 4 && method == "GET") { _body = StreamJson(dev, stream); return 200; }
                if (seg.Count == 4 && method == "DELETE") { dev.Streams.Remove(stream.Name); return 204; }
                if (seg.Count == 5 && seg[4] == "values" && method == "GET") return StreamValues(stream, query, out _body);
            }
            throw NotFound("Resource");
        }

        /// <summary>
        /// Create and update share the rules: name and visibility (public or private) are required.
        /// </summary>
        static void SetDeviceDetails(M2xDevice _device, JObject _details)
        {
            string name = (string)_details["name"];
            string visibility = (string)_details["visibility"];
            if (string.IsNullOrWhiteSpace(name)) throw M2xError.Invalid("name", "not_present");
            if (visibility == null) throw M2xError.Invalid("visibility", "not_present");
            if (visibility != "public" && visibility != "private") throw M2xError.Invalid("visibility", "inclusion");

            _device.Name = name;
            _device.Visibility = visibility;
            if (_details["description"] != null) _device.Description = (string)_details["description"];
            if (_details["serial"] != null) _device.Serial = (string)_details["serial"];
            if (_details["tags"] is JArray tags) _device.Tags = tags;
            else if (_details["tags"] != null) _device.Tags = new JArray(_details["tags"].ToString().Split(',').Select(t => t.Trim()).Where(t => t.Length > 0));
            _device.Updated = DateTime.UtcNow;
        }

        /// <summary>
        /// Creates the stream (201 with its details) or updates it (204). A "name" in the body that
        /// differs from the one in the path renames the stream.
        /// </summary>
        static int PutStream(M2xDevice _device, string _name, M2xStream _stream, JObject _params, out JToken _body)
        {
            _body = null;
            string type = (string)_params["type"];
            if (type != null && type != "numeric" && type != "alphanumeric") throw M2xError.Invalid("type", "inclusion");
            string newName = (string)_params["name"];
            if (!string.IsNullOrEmpty(newName) && newName != _name && _device.Streams.ContainsKey(newName)) throw M2xError.Invalid("name", "taken");

            bool created = _stream == null;
            if (created) _stream = new M2xStream { Name = _name, Created = DateTime.UtcNow };
            if (type == "numeric" && _stream.Values.Values.Any(v => !IsNumber(v))) throw M2xError.Invalid("type", "values_not_numeric");

            if (type != null) _stream.Type = type;
            if (_params["display_name"] != null) _stream.DisplayName = (string)_params["display_name"];
            if (_params["unit"] is JObject unit)
            {
                _stream.UnitLabel = (string)unit["label"];
                _stream.UnitSymbol = (string)unit["symbol"];
            }
            if (!string.IsNullOrEmpty(newName) && newName != _name)
            {
                _device.Streams.Remove(_stream.Name);
                _stream.Name = newName;
            }
            _stream.Updated = DateTime.UtcNow;
            _device.Streams[_stream.Name] = _stream;

            if (!created) return 204;
            _body = StreamJson(_device, _stream);
            return 201;
        }

        /// <summary>
        /// Stores one value, creating the stream (typed by the value) when it does not exist yet.
        /// </summary>
        static M2xStream AddValue(M2xDevice _device, string _name, M2xStream _stream, DateTime _at, JToken _value)
        {
            if (_stream == null)
            {
                _stream = new M2xStream { Name = _name, Created = DateTime.UtcNow, Updated = DateTime.UtcNow, Type = IsNumber(_value) ? "numeric" : "alphanumeric" };
                _device.Streams[_name] = _stream;
            }
            if (_stream.Type == "numeric")
            {
                if (!IsNumber(_value)) throw M2xError.Invalid("value", "not_numeric");
                _stream.Values[_at] = new JValue(double.Parse(_value.ToString(), CultureInfo.InvariantCulture));
            }
            else _stream.Values[_at] = new JValue(_value.ToString());
            return _stream;
        }

        static int StreamValues(M2xStream _stream, Dictionary<string, string> _query, out JToken _body)
        {
            ReadRange(_query, out DateTime? start, out DateTime? end, out int limit, out bool ascending);
            IEnumerable<KeyValuePair<DateTime, JToken>> points = _stream.Values.Where(p => (start == null || p.Key >= start) && (end == null || p.Key <= end));
            points = (ascending ? points : points.Reverse()).Take(limit);
            JArray values = new JArray(points.Select(p => new JObject { ["timestamp"] = Ts(p.Key), ["value"] = p.Value }));
            _body = new JObject { ["start"] = Opt(_query, "start"), ["end"] = Opt(_query, "end"), ["limit"] = limit, ["values"] = values };
            return 200;
        }

        /// <summary>
        /// Values of all (or the listed) streams, one entry per timestamp holding each stream's value.
        /// </summary>
        static int DeviceValues(M2xDevice _device, Dictionary<string, string> _query, out JToken _body)
        {
            ReadRange(_query, out DateTime? start, out DateTime? end, out int limit, out bool ascending);
            string names = Opt(_query, "streams");
            HashSet<string> wanted = string.IsNullOrEmpty(names) ? null : new HashSet<string>(names.Split(','));
            var points = _device.Streams.Values.Where(s => wanted == null || wanted.Contains(s.Name))
                .SelectMany(s => s.Values.Select(v => new { s.Name, At = v.Key, v.Value }))
                .Where(p => (start == null || p.At >= start) && (end == null || p.At <= end))
                .GroupBy(p => p.At);
            points = (ascending ? points.OrderBy(g => g.Key) : points.OrderByDescending(g => g.Key)).Take(limit);
            JArray values = new JArray(points.Select(g => new JObject
            {
                ["timestamp"] = Ts(g.Key),
                ["values"] = new JObject(g.OrderBy(p => p.Name).Select(p => new JProperty(p.Name, p.Value)))
            }));
            _body = new JObject { ["start"] = Opt(_query, "start"), ["end"] = Opt(_query, "end"), ["limit"] = limit, ["values"] = values };
            return 200;
        }

        /// <summary>
        /// start and end are ISO 8601 times, limit defaults to 100 and newest values come first unless
        /// sort_order is asc.
        /// </summary>
        static void ReadRange(Dictionary<string, string> _query, out DateTime? _start, out DateTime? _end, out int _limit, out bool _ascending)
        {
            _start = Opt(_query, "start") == null ? (DateTime?)null : ParseTime("start", _query["start"]);
            _end = Opt(_query, "end") == null ? (DateTime?)null : ParseTime("end", _query["end"]);
            _limit = 100;
            if (Opt(_query, "limit") != null && (!int.TryParse(_query["limit"], out _limit) || _limit < 1)) throw M2xError.Invalid("limit", "not_valid");
            string order = Opt(_query, "sort_order") ?? "desc";
            if (order != "asc" && order != "desc") throw M2xError.Invalid("sort_order", "inclusion");
            _ascending = order == "asc";
        }

        static JObject DeviceJson(M2xDevice _device)
        {
            DateTime lastActivity = _device.Streams.Values.SelectMany(s => s.Values.Keys).DefaultIfEmpty(_device.Updated).Max();
            return new JObject
            {
                ["id"] = _device.Id, ["name"] = _device.Name, ["description"] = _device.Description,
                ["visibility"] = _device.Visibility, ["status"] = "enabled", ["serial"] = _device.Serial,
                ["tags"] = _device.Tags, ["location"] = new JObject(), ["metadata"] = new JObject(), ["key"] = _device.Key,
                ["url"] = baseUrl + "/v2/devices/" + _device.Id, ["created"] = Ts(_device.Created),
                ["updated"] = Ts(_device.Updated), ["last_activity"] = Ts(lastActivity)
            };
        }

        static JObject StreamJson(M2xDevice _device, M2xStream _stream)
        {
            bool any = _stream.Values.Count > 0;
            return new JObject
            {
                ["name"] = _stream.Name, ["display_name"] = _stream.DisplayName,
                ["value"] = any ? _stream.Values.Last().Value : null,
                ["latest_value_at"] = any ? Ts(_stream.Values.Last().Key) : null,
                ["type"] = _stream.Type,
                ["unit"] = new JObject { ["label"] = _stream.UnitLabel, ["symbol"] = _stream.UnitSymbol },
                ["url"] = baseUrl + "/v2/devices/" + _device.Id + "/streams/" + Uri.EscapeDataString(_stream.Name),
                ["created"] = Ts(_stream.Created), ["updated"] = Ts(_stream.Updated)
            };
        }

        static JObject ReadBody(HttpListenerRequest _request)
        {
            string text;
            using (StreamReader reader = new StreamReader(_request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            if (string.IsNullOrWhiteSpace(text)) return new JObject();
            return JToken.Parse(text) as JObject ?? throw new M2xError(400, "bad_request", "Malformed JSON");
        }

        /// <summary>
        /// Form-style decoding, as the real service does: "+" stands for a space.
        /// </summary>
        static Dictionary<string, string> ParseQuery(string _query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string pair in _query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                result[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return result;
        }

        static string Opt(Dictionary<string, string> _query, string _name) =>
            _query.TryGetValue(_name, out string value) && value.Length > 0 ? value : null;

        static DateTime ParseTime(string _field, string _text)
        {
            if (!DateTime.TryParse(_text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime time))
                throw M2xError.Invalid(_field, "not_valid");
            return time;
        }

        static bool IsNumber(JToken _value) =>
            _value.Type == JTokenType.Integer || _value.Type == JTokenType.Float ||
            (_value.Type == JTokenType.String && double.TryParse((string)_value, NumberStyles.Float, CultureInfo.InvariantCulture, out _));

        static string Ts(DateTime _time) => _time.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);

        static M2xError NotFound(string _what) => new M2xError(404, "not_found", _what + " not found");
    }
}
