// Stand-in for the rIoT target device: keeps in memory what the client sends (name, hardware type,
// logging mode, config, extensions, firmware, graphics, forced values, credentials) and returns it.
// Configs are kept as plain JSON, typed only for their hash; there is no engine, and licensing is always refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using rIoTShared;

namespace rIoTTarget
{
    public class TargetState
    {
        private class ReferenceComparer : IEqualityComparer<JToken>
        {
            public bool Equals(JToken _a, JToken _b) { return ReferenceEquals(_a, _b); }
            public int GetHashCode(JToken _t) { return RuntimeHelpers.GetHashCode(_t); }
        }

        // The licence state LicenseConfig defaults to; this stand-in never reports a licensed one.
        private const string licenseStatus = "Trial";

        private readonly object lockObj = new object();
        private readonly string version;
        private readonly string environmentType;
        private string name = "Unassigned";
        private string hardwareType = "Unassigned";
        private bool loggingMode = true;
        private JToken credentials;
        private string configJson = "{}";
        private string configHash;
        private string extensionsJson = "{\"RuntimeLibFiles\":{},\"AuxLibFiles\":{},\"GenericRuntimeConfigFiles\":{},\"GenericDeviceConfigFiles\":{}}";
        private string firmwareJson = "{\"ExecutableFiles\":{}}";
        private string graphicsJson = "{\"GraphicsFiles\":{}}";
        private readonly List<KeyValuePair<DateTime, string>> errorLog = new List<KeyValuePair<DateTime, string>>();

        // Runtime view of the stored config: the parsed tree, its "$id" objects, and per stream the
        // plain value from the config and the value forced by the client.
        private JObject config;
        private Dictionary<string, JToken> ids;
        private Dictionary<JToken, JToken> plainValues;
        private Dictionary<JToken, JToken> forcedValues;

        public TargetState(string _version, string _environmentType)
        {
            version = _version;
            environmentType = _environmentType;
            LoadConfig();
        }

        public (int, string) Handle(HttpRequest _request)
        {
            lock (lockObj)
            {
                try
                {
                    return Route(_request, Encoding.UTF8.GetString(_request.Body));
                }
                catch (Exception ex)
                {
                    return Fail(500, _request.Path + " failed: " + ex.Message);
                }
            }
        }

        private (int, string) Route(HttpRequest _request, string _body)
        {
            string path = _request.Path;
            if ((path.StartsWith("/get") || path.StartsWith("/put")) && (path.StartsWith("/get") ? "GET" : "PUT") != _request.Method)
            {
                return Fail(405, _request.Method + " is not served on " + path);
            }
            JObject stream;
            switch (path)
            {
                case "/getinfo":
                    return (200, new JObject
                    {
                        ["Properties"] = new JObject { ["Name"] = name, ["EnvironmentType"] = environmentType, ["HardwareType"] = hardwareType, ["LoggingMode"] = loggingMode },
                        ["IpAddress"] = _request.LocalAddress.ToString(),
                        ["Version"] = version,
                        ["ConfigSha256Hash"] = configHash,
                        ["HasCredentials"] = credentials != null,
                        ["LicenseStatus"] = licenseStatus
                    }.ToString(Formatting.None));
                case "/putping":
                    return (200, new JObject
                    {
                        ["LicenseStatus"] = licenseStatus,
                        ["ServiceTaskBenchmarks"] = new JObject { ["ClientInterfaceMs"] = -1, ["ScriptingMs"] = -1, ["SnapshotGroupMs"] = -1, ["StreamMappingGroupMs"] = -1 }
                    }.ToString(Formatting.None) + "\n");
                case "/putnewname":
                    if (_body.Trim().Length == 0) return Fail(400, "Empty target name.");
                    name = _body.Trim();
                    return (200, "");
                case "/putnewhardwaretype":
                    if (_body.Trim().Length == 0) return Fail(400, "Empty hardware type.");
                    hardwareType = _body.Trim();
                    return (200, "");
                case "/putnewloggingmode":
                    if (!bool.TryParse(_body.Trim(), out bool mode)) return Fail(400, "Logging mode must be True or False.");
                    loggingMode = mode;
                    return (200, "");
                case "/putstopengine":
                    return (200, "");
                case "/putrestartengine":
                    LoadConfig();
                    return (200, "");
                case "/getconfig": return (200, configJson);
                case "/putconfig":
                    if (!Store(_body, ref configJson)) return Fail(400, "The sent config is not JSON.");
                    LoadConfig();
                    return (200, "");
                case "/getextensions": return (200, extensionsJson);
                case "/putextensions": return Store(_body, ref extensionsJson) ? (200, "") : Fail(400, "The sent extensions are not JSON.");
                case "/getbinaries": return (200, firmwareJson);
                case "/putfirmware": return Store(_body, ref firmwareJson) ? (200, "") : Fail(400, "The sent firmware is not JSON.");
                case "/getgraphics": return (200, graphicsJson);
                case "/putgraphics": return Store(_body, ref graphicsJson) ? (200, "") : Fail(400, "The sent graphics are not JSON.");
                case "/getdevice":
                    JObject device = FindDevice(_request.Query);
                    if (device == null) return Fail(404, "No device matches " + Describe(_request.Query));
                    foreach (JObject s in Entries(device["Streams"]).OfType<JObject>()) Refresh(s);
                    return (200, Emit(new[] { device }, false));
                case "/getdevicestream":
                    if ((stream = FindStream(_request.Query)) == null) return Fail(404, "No stream matches " + Describe(_request.Query));
                    return (200, Emit(new[] { Refresh(stream) }, false));
                case "/getdevicestreams":
                    JObject parent = FindDevice(_request.Query);
                    if (parent == null) return Fail(404, "No device matches " + Describe(_request.Query));
                    return (200, Emit(Entries(parent["Streams"]).OfType<JObject>().Select(Refresh).ToList(), true));
                case "/getscript":
                    JToken script = _request.Query.TryGetValue("scriptName", out string scriptName) ? R((R(config["Scripts"]) as JObject)?[scriptName]) : null;
                    if (script == null) return Fail(404, "No script named " + scriptName);
                    return (200, Emit(new[] { script }, false));
                case "/getscripts": return (200, Emit(Entries(config["Scripts"]).ToList(), true));
                case "/geterrorlogs":
                    if (!_request.Query.TryGetValue("numberOfDays", out string days) || !decimal.TryParse(days, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal numberOfDays))
                        return Fail(400, "numberOfDays is missing or not a number.");
                    DateTime from = DateTime.Today.AddDays(1 - (double)numberOfDays);
                    return (200, new JArray(errorLog.Where(e => e.Key >= from).GroupBy(e => e.Key.Date).Select(g => new JObject
                    {
                        ["FileName"] = "ErrorLogs-" + g.Key.ToString("MMddyyyy", CultureInfo.InvariantCulture) + ".txt",
                        ["Bytes"] = Encoding.UTF8.GetBytes(string.Concat(g.Select(e => e.Key.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + e.Value + "\r\n")))
                    })).ToString(Formatting.None));
                case "/putforcedstreamvalue":
                    JToken sent = ParseLenient(_body);
                    if ((stream = FindStream(StreamQuery(_request.Query, sent))) == null) return Fail(404, "No stream matches " + Describe(StreamQuery(_request.Query, sent)));
                    JToken value = sent is JObject o ? (o["Value"] ?? (R(o["LastStreamData"]) as JObject)?["Value"]) : sent;
                    if (value == null || _body.Trim().Length == 0) return Fail(400, "No value was sent to force.");
                    forcedValues[stream] = value.DeepClone();
                    return (200, "");
                case "/putunforcestream":
                    if ((stream = FindStream(_request.Query)) == null) return Fail(404, "No stream matches " + Describe(_request.Query));
                    forcedValues.Remove(stream);
                    return (200, "");
                case "/putcredentials":
                    if (_body.Trim().Length == 0) return Fail(400, "Empty credentials.");
                    credentials = ParseLenient(_body);
                    return (200, "");
                case "/putlogin":
                    if (credentials == null || !JToken.DeepEquals(credentials, ParseLenient(_body))) return Fail(401, "Login refused: the credentials do not match.");
                    return (200, "");
                case "/putlicense":
                case "/gethardwareid":
                    return Fail(403, "Licensing is not available on this target; " + path + " refused.");
                default:
                    return Fail(404, "Unknown endpoint " + path);
            }
        }

        private (int, string) Fail(int _status, string _message)
        {
            errorLog.Add(new KeyValuePair<DateTime, string>(DateTime.Now, _message));
            Console.WriteLine("Error: " + _message);
            return (_status, _message);
        }

        private static bool Store(string _body, ref string _field)
        {
            try
            {
                Parse(_body);
            }
            catch (JsonException)
            {
                return false;
            }
            _field = _body;
            return true;
        }

        private static JToken Parse(string _json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(_json)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        private static JToken ParseLenient(string _body)
        {
            try
            {
                return Parse(_body);
            }
            catch (JsonException)
            {
                return new JValue(_body.Trim());
            }
        }

        /// <summary>
        /// The hash the client computes: the config read with NetworkingDriver.Initialize's settings,
        /// set as rIoTConfig.GRef (which makes it whole), then GetSha256Hash; null when it can't be read.
        /// </summary>
        private static string ConfigHash(string _json)
        {
            try
            {
                rIoTConfig typed = JsonConvert.DeserializeObject<rIoTConfig>(_json, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                    TypeNameHandling = TypeNameHandling.Auto,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
                });
                if (typed == null) return null;
                // The config's members read rIoTConfig.GRef while they are hashed, as on the client.
                rIoTConfig.GRef = typed;
                return typed.GetSha256Hash(out string hash, out string error) ? hash : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the runtime view from the stored config; forced values are dropped.
        /// </summary>
        private void LoadConfig()
        {
            config = Parse(configJson) as JObject ?? new JObject();
            configHash = ConfigHash(configJson);
            ids = new Dictionary<string, JToken>();
            foreach (JObject o in config.DescendantsAndSelf().OfType<JObject>().Where(o => o["$id"] is JValue))
            {
                ids[o["$id"].ToString()] = o;
            }
            plainValues = new Dictionary<JToken, JToken>(new ReferenceComparer());
            forcedValues = new Dictionary<JToken, JToken>(new ReferenceComparer());
        }

        /// <summary>
        /// Follows a "$ref" object to the object it names.
        /// </summary>
        private JToken R(JToken _token)
        {
            return _token is JObject o && o["$ref"] != null && ids.TryGetValue((string)o["$ref"], out JToken target) ? target : _token;
        }

        /// <summary>
        /// The values of a serialized dictionary, without its "$id"/"$type" entries.
        /// </summary>
        private IEnumerable<JToken> Entries(JToken _dictionary)
        {
            return R(_dictionary) is JObject o ? o.Properties().Where(p => !p.Name.StartsWith("$")).Select(p => R(p.Value)) : Enumerable.Empty<JToken>();
        }

        private IEnumerable<JObject> Devices()
        {
            IEnumerable<JToken> clients = Entries(config["ClientDeviceDictionaries"]).SelectMany(Entries);
            IEnumerable<JToken> servers = Entries(config["ServerDeviceProperties"]).OfType<JObject>().SelectMany(p => Entries(p["Devices"]));
            return clients.Concat(servers).OfType<JObject>();
        }

        private JObject FindDevice(Dictionary<string, string> _query)
        {
            _query.TryGetValue("deviceName", out string deviceName);
            _query.TryGetValue("deviceCategory", out string category);
            _query.TryGetValue("isClient", out string isClient);
            return Devices().FirstOrDefault(d =>
            {
                JObject c = R(d["Category"]) as JObject;
                return (string)d["Name"] == deviceName && (c == null || category == null || ((string)c["Display"] == category
                    && (isClient == null || string.Equals(c["IsClient"]?.ToString(), isClient, StringComparison.OrdinalIgnoreCase))));
            });
        }

        private JObject FindStream(Dictionary<string, string> _query)
        {
            JObject streams = R(FindDevice(_query)?["Streams"]) as JObject;
            _query.TryGetValue("streamName", out string streamName);
            if (streams == null || streamName == null) return null;
            return (R(streams[streamName]) ?? Entries(streams).FirstOrDefault(s => (string)s["Name"] == streamName)) as JObject;
        }

        /// <summary>
        /// The stream named by the query, or else by a DeviceStream sent as the body.
        /// </summary>
        private static Dictionary<string, string> StreamQuery(Dictionary<string, string> _query, JToken _body)
        {
            if (_query.ContainsKey("streamName") || !(_body is JObject stream) || !(stream["ParentDevice"] is JObject device)) return _query;
            return new Dictionary<string, string>
            {
                ["deviceCategory"] = (string)device["Category"]?["Display"],
                ["isClient"] = device["Category"]?["IsClient"]?.ToString(),
                ["deviceName"] = (string)device["Name"],
                ["streamName"] = (string)stream["Name"]
            };
        }

        private static string Describe(Dictionary<string, string> _query)
        {
            return string.Join(", ", _query.Select(kv => kv.Key + "=" + kv.Value));
        }

        /// <summary>
        /// Sets the stream's LastStreamData to its live value: the forced one where one is forced,
        /// otherwise the value the config holds for it or a plain value of its type, stamped now.
        /// </summary>
        private JObject Refresh(JObject _stream)
        {
            if (!plainValues.TryGetValue(_stream, out JToken plain))
            {
                plainValues[_stream] = plain = PlainValue(_stream);
            }
            bool forced = forcedValues.TryGetValue(_stream, out JToken value);
            _stream["LastStreamData"] = new JObject
            {
                ["Timestamp"] = DateTime.Now.ToString("o", CultureInfo.InvariantCulture),
                ["Value"] = (forced ? value : plain).DeepClone(),
                ["Forced"] = forced
            };
            if (R(_stream["DataQueues"]) is JObject queues)
            {
                queues["Forced"] = forced;
            }
            return _stream;
        }

        private JToken PlainValue(JObject _stream)
        {
            JToken last = (R(_stream["LastStreamData"]) as JObject)?["Value"];
            if (last != null && last.Type != JTokenType.Null)
            {
                return last.DeepClone();
            }
            string type = ((string)_stream["TypeString"] ?? _stream["Type"]?.ToString() ?? string.Empty).ToLowerInvariant();
            if (new[] { "bool", "discrete", "binary" }.Any(type.Contains)) return false;
            if (new[] { "string", "text", "alpha", "char", "label" }.Any(type.Contains)) return string.Empty;
            return 0;
        }

        /// <summary>
        /// Writes the tokens as one self-contained JSON document: "$ref"s into the rest of the config
        /// are followed, and objects get "$id"s numbered anew, as Json.NET's PreserveReferences does.
        /// </summary>
        private string Emit(IEnumerable<JToken> _tokens, bool _asArray)
        {
            Dictionary<JToken, string> seen = new Dictionary<JToken, string>(new ReferenceComparer());
            StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
            using (JsonTextWriter writer = new JsonTextWriter(sw))
            {
                if (_asArray) writer.WriteStartArray();
                foreach (JToken token in _tokens)
                {
                    Write(writer, token, seen);
                }
                if (_asArray) writer.WriteEndArray();
            }
            return sw.ToString();
        }

        private void Write(JsonWriter _writer, JToken _token, Dictionary<JToken, string> _seen)
        {
            _token = R(_token);
            if (_token is JObject o)
            {
                _writer.WriteStartObject();
                if (_seen.TryGetValue(o, out string id))
                {
                    _writer.WritePropertyName("$ref");
                    _writer.WriteValue(id);
                }
                else
                {
                    if (o["$id"] != null)
                    {
                        _seen[o] = id = (_seen.Count + 1).ToString(CultureInfo.InvariantCulture);
                        _writer.WritePropertyName("$id");
                        _writer.WriteValue(id);
                    }
                    foreach (JProperty p in o.Properties().Where(p => p.Name != "$id"))
                    {
                        _writer.WritePropertyName(p.Name);
                        Write(_writer, p.Value, _seen);
                    }
                }
                _writer.WriteEndObject();
            }
            else if (_token is JArray a)
            {
                _writer.WriteStartArray();
                foreach (JToken item in a)
                {
                    Write(_writer, item, _seen);
                }
                _writer.WriteEndArray();
            }
            else
            {
                _token.WriteTo(_writer);
            }
        }
    }
}
