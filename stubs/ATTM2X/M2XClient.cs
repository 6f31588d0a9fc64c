// Stand-in for the AT&T M2X .NET client library (namespace ATTM2X), which no package registry
// serves. Only the members the program calls, doing real HTTP against the endpoint it is given.
// When the M2X_ENDPOINT environment variable is set, it replaces the endpoint the code names, so
// runs and tests reach a local M2X stand-in server instead of the internet host.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace ATTM2X
{
    public enum M2XClientMethod
    {
        GET,
        POST,
        PUT,
        DELETE
    }

    /// <summary>
    /// The status and body of one M2X request.
    /// </summary>
    public class M2XResponse
    {
        public int Status { get; set; }
        public string Raw { get; set; }

        public bool Success => Status >= 200 && Status < 300;
        public bool ClientError => Status >= 400 && Status < 500;
        public bool ServerError => Status >= 500 || Status == 0;
        public bool Error => ClientError || ServerError;

        public T Json<T>()
        {
            return JsonConvert.DeserializeObject<T>(Raw);
        }
    }

    public class M2XClient
    {
        private static readonly HttpClient httpClient = new HttpClient();

        public string ApiKey { get; }
        public string Endpoint { get; }

        public M2XClient(string _apiKey, string _endpoint)
        {
            ApiKey = _apiKey;
            string endpointOverride = Environment.GetEnvironmentVariable("M2X_ENDPOINT");
            Endpoint = (string.IsNullOrEmpty(endpointOverride) ? _endpoint : endpointOverride).TrimEnd('/');
        }

        public Task<M2XResponse> Keys() => MakeRequest("/keys");
        public Task<M2XResponse> Devices() => MakeRequest("/devices");
        public Task<M2XResponse> CreateDevice(object _parms) => MakeRequest("/devices", M2XClientMethod.POST, _parms);
        public M2XDevice Device(string _deviceId) => new M2XDevice(this, _deviceId);

        /// <summary>
        /// GET and DELETE send _parms as query parameters (its non-null properties); POST and PUT
        /// send it as the JSON body (a string is sent as it is).
        /// </summary>
        public async Task<M2XResponse> MakeRequest(string _path, M2XClientMethod _method = M2XClientMethod.GET, object _parms = null)
        {
            string url = Endpoint + _path;
            bool hasBody = _method == M2XClientMethod.POST || _method == M2XClientMethod.PUT;
            if (!hasBody && _parms != null)
            {
                var query = HttpUtility.ParseQueryString(string.Empty);
                foreach (var property in _parms.GetType().GetProperties())
                {
                    object value = property.GetValue(_parms);
                    if (value != null)
                        query[property.Name] = value.ToString();
                }
                if (query.Count > 0)
                    url += "?" + query;
            }
            var request = new HttpRequestMessage(new HttpMethod(_method.ToString()), url);
            request.Headers.Add("X-M2X-KEY", ApiKey);
            if (hasBody)
            {
                string body = _parms as string ?? JsonConvert.SerializeObject(_parms ?? new object(), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                request.Content = new StringContent(body, Encoding.UTF8, "application/json");
            }
            var response = new M2XResponse();
            try
            {
                using (var httpResponse = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    response.Status = (int)httpResponse.StatusCode;
                    response.Raw = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (HttpRequestException e)
            {
                response.Raw = JsonConvert.SerializeObject(new { message = e.Message });
            }
            return response;
        }
    }

    public class M2XDevice
    {
        private readonly M2XClient client;
        public string DeviceId { get; }

        public M2XDevice(M2XClient _client, string _deviceId)
        {
            client = _client;
            DeviceId = _deviceId;
        }

        public string Path => "/devices/" + HttpUtility.UrlPathEncode(DeviceId);
        public Task<M2XResponse> Delete() => client.MakeRequest(Path, M2XClientMethod.DELETE);
        public M2XStream Stream(string _streamName) => new M2XStream(client, this, _streamName);
    }

    public class M2XStream
    {
        private readonly M2XClient client;
        private readonly M2XDevice device;
        public string StreamName { get; }

        public M2XStream(M2XClient _client, M2XDevice _device, string _streamName)
        {
            client = _client;
            device = _device;
            StreamName = _streamName;
        }

        private string Path => device.Path + "/streams/" + HttpUtility.UrlPathEncode(StreamName);

        /// <summary>
        /// Creates the stream or changes its type, unit or name.
        /// </summary>
        public Task<M2XResponse> Update(object _parms) => client.MakeRequest(Path, M2XClientMethod.PUT, _parms);
        public Task<M2XResponse> Delete() => client.MakeRequest(Path, M2XClientMethod.DELETE);
    }
}

namespace ATTM2X.Classes
{
    public class DeviceList
    {
        public List<DeviceDetails> devices { get; set; }
    }

    public class DeviceDetails
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }

    public class StreamParams
    {
        public string type { get; set; }
        public StreamUnit unit { get; set; }
    }

    public class StreamUnit
    {
        public string label { get; set; }
        public string symbol { get; set; }
    }
}
