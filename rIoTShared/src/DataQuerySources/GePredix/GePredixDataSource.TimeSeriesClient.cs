using System;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;
using System.Collections.Concurrent;
using System.Net.Http.Headers;

namespace rIoTShared.DataQuerySources.GePredix
{
    public partial class GePredixDataSource : IDataQuerySource
    {
        #region - Instance Fields -

        // Keys are Predix devices. Values are HttpClient objects with a Predix bearer authorization header, and a Predix Zone Id header.
        private static ConcurrentDictionary<Device, HttpClient> predixDeviceToHttpClient = new ConcurrentDictionary<Device, HttpClient>();
        private static string uaaBearerToken = string.Empty;
        // The UAA URI and base64 client credentials the shared token was issued for.
        private static string uaaBearerTokenIssuedFor = string.Empty;

        #endregion

        #region - Interface Implementation -

        /// <summary>
        /// The tag's last point at or before _endTime: its points up to then, newest first, one.
        /// </summary>
        public Task<SingleStreamData> GetStreamHistoricValues(DeviceStream _stream, DateTime _endTime)
        {
            string query = new Newtonsoft.Json.Linq.JObject { ["start"] = 0, ["end"] = new DateTimeOffset(_endTime).ToUnixTimeMilliseconds(), ["tags"] = new Newtonsoft.Json.Linq.JArray(new Newtonsoft.Json.Linq.JObject { ["name"] = _stream.Name, ["limit"] = 1, ["order"] = "desc" }) }.ToString(Formatting.None);
            return GetStreamValue(_stream, "/v1/datapoints?query=" + Uri.EscapeDataString(query));
        }

        public async Task<StreamDataList> GetStreamHistoricPeriod(DeviceStream _stream, DateTime _startTime, DateTime _endTime)
        {
            return new StreamDataList();
        }

        #endregion

        #region - Static Methods -

        /// <summary>
        /// Returns false with _httpClient set to null when the device attributes or the token
        /// cannot be got.
        /// </summary>
        private static bool CreateTimeSeriesHttpClient(Device _predixDevice, out HttpClient _httpClient, out string _errorMessage)
        {
            _httpClient = null;

            // Get the device's GE Predix configuration properties.
            string uaaUri, clientId, clientSecret, timeSeriesIngestUri, timeSeriesZone;
            if (!ServerDeviceAttributes.GePredix.GetAttributes(_predixDevice, out uaaUri, out clientId, out clientSecret, out timeSeriesIngestUri, out timeSeriesZone))
            {
                _errorMessage = "Could not retrieve the device's GE Predix configuration properties needed.";
                return false;
            }

            // Encode the client ID and secret to base64, for the UAA token request.
            byte[] authByteArray = Encoding.UTF8.GetBytes(string.Format("{0}:{1}", clientId, clientSecret));
            string base64ClientCredential = Convert.ToBase64String(authByteArray);

            // Check the UAA bearer token, and generate it if it is invalid or expired.
            if (!CheckBearerToken(uaaUri, clientId, base64ClientCredential, out _errorMessage))
            {
                return false;
            }

            // Create the HttpClient.
            _httpClient = new HttpClient();
            // The query base address comes from the device's ingest URI rather than being
            // configured separately.
            _httpClient.BaseAddress = new Uri(ServerDeviceAttributes.GePredix.ConvertIngestToQueryUri(timeSeriesIngestUri));
            // The header takes the shared token as it is at this moment.
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", uaaBearerToken);
            _httpClient.DefaultRequestHeaders.Add("Predix-Zone-Id", timeSeriesZone);
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            return true;
        }

        private static bool CheckBearerToken(string uaaUri, string clientId, string base64ClientCredential, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // Add "https://" to the uaa url if it names no scheme.
                uaaUri = uaaUri.Contains("://") ? uaaUri : "https://" + uaaUri;

                // Regenerate bearer token if needed, or if it was issued for another UAA server or client.
                if (string.IsNullOrEmpty(uaaBearerToken) || DateTime.Now > uaaBearerTokenExpirationTime || uaaBearerTokenIssuedFor != uaaUri + " " + base64ClientCredential)
                {
                    // Both statics are passed straight in as out targets, so they are overwritten
                    // even on failure: the token may end up null or partly set and the expiry set
                    // to the current time, which makes the next call try again.
                    if (!GetUaaBearerToken(uaaUri, clientId, base64ClientCredential, out uaaBearerToken, out uaaBearerTokenExpirationTime, out _errorMessage))
                    {
                        _errorMessage = "There was an issue getting the GE Predix UAA bearer token: " + _errorMessage;
                        return false;
                    }

                    uaaBearerTokenIssuedFor = uaaUri + " " + base64ClientCredential;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions end up only in the error message text; the caller gets false and no
                // exception.
                _errorMessage = ex.Message;
                return false;
            }
        }

        private static bool GetUaaBearerToken(string _uaaUrl, string _clientId, string _base64ClientCredentials, out string _uaaBearerToken, out DateTime _tokenExpiration, out string _errorMessage)
        {
            _uaaBearerToken = null;
            // If the token request fails, the expiry stays at the current time, so the token
            // counts as expired on the next check.
            _tokenExpiration = DateTime.Now;
            _errorMessage = null;

            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(_uaaUrl);
                client.DefaultRequestHeaders.Add("Authorization", "Basic " + _base64ClientCredentials); // ClientId:secret Base64 encoded.

                // .Result blocks the calling thread until the token response arrives, so this
                // method runs synchronously.
                HttpResponseMessage response = client.PostAsync(predixUaaTokenEndpoint, new StringContent("client_id=" + _clientId + "&grant_type=client_credentials", Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
                if (response.IsSuccessStatusCode)
                {
                    dynamic data = JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result);

                    _uaaBearerToken = data.access_token;
                    double expiration = -1;
                    // The token expiry is now plus expires_in seconds; for example, 43199 means
                    // about twelve hours from now.
                    if (!double.TryParse(data.expires_in.ToString(), out expiration))
                    {
                        _errorMessage = "Could not parse bearer token's \"expires_in\" attribute.";
                        return false;
                    }

                    _tokenExpiration = DateTime.Now.AddSeconds(expiration);

                    return true;
                }
                else
                {
                    _errorMessage = "Response success code was false.";
                    return false;
                }
            }
        }

        #endregion
    }
}
