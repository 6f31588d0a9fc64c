using rIoTCommon;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace rIoTShared.DataQuerySources.GePredix
{
    public partial class GePredixDataSource : IDataQuerySource
    {
        /// <summary>
        /// Returns a result with Success false and an ErrorMessage on any failure; a request that
        /// succeeds but yields no parsable reading is a success with Data unset.
        /// </summary>
        public Task<SingleStreamData> GetStreamLatestValue(DeviceStream _stream)
        {
            return GetStreamValue(_stream, "/v1/datapoints/latest?tags=" + _stream.Name);
        }

        /// <summary>
        /// The first point that _query (a datapoints request) answers for the stream's tag.
        /// </summary>
        private async Task<SingleStreamData> GetStreamValue(DeviceStream _stream, string _query)
        {
            // Get the tag value for this device from the Predix instance
            SingleStreamData singleData = new SingleStreamData();
            Device device = _stream.ParentDevice;

            try
            {
                // Get the client, made anew once the shared token it carries has expired or been renewed
                if (!predixDeviceToHttpClient.ContainsKey(device) || DateTime.Now > uaaBearerTokenExpirationTime
                    || predixDeviceToHttpClient[device].DefaultRequestHeaders.Authorization.Parameter != uaaBearerToken)
                {
                    System.Net.Http.HttpClient client;
                    string errMsg;

                    if (!CreateTimeSeriesHttpClient(device, out client, out errMsg))
                    {
                        singleData.ErrorMessage = "There was an issue creating the time series HTTP client for the GE Predix device named " + device.Name + ": " + errMsg;
                        singleData.Success = false;
                        return singleData;
                    }

                    predixDeviceToHttpClient[device] = client;
                }


                // Make the request
                HttpResponseMessage response = await predixDeviceToHttpClient[device].GetAsync(_query);
                // The body is read before the status check so a failed request can report the
                // server's own error text.
                string responseBody = await response.Content.ReadAsStringAsync();

                if(!response.IsSuccessStatusCode ) // Operation failed
                {
                    singleData.ErrorMessage = "Error getting latest tag values for device named " + device.Name + " from the GE Predix server: " + responseBody;
                    singleData.Success = false;
                    return singleData;
                }

                dynamic jsonResponse = Newtonsoft.Json.JsonConvert.DeserializeObject(responseBody);

                // Parse the results
                dynamic tags = jsonResponse["tags"];

                List<string> tagNames = new List<string>();

                // Every returned tag overwrites Data, so with several tags the last parsable one
                // wins.
                foreach (var tag in tags)
                {
                    // Get the tag name
                    string tagName = tag["name"].ToString();

                    // Get the result for this tag
                    dynamic results = tag["results"];

                    // These -1 values are placeholders; Data is only set once both TryParse calls
                    // succeed.
                    long latestTS = -1;
                    double latestValue = -1;

                    if (results.Count > 0)
                    {
                        dynamic values = results[0]["values"];

                        // Only the first point is read, and it must hold at least a timestamp and
                        // a value.
                        if (values.Count > 0 && values[0].Count > 1)
                        {
                            string timestampStr = values[0][0].ToString();
                            string valueStr = values[0][1].ToString();

                            if (Int64.TryParse(timestampStr, out latestTS ))
                            {
                                if (Double.TryParse(valueStr, out latestValue))
                                {
                                    // Convert timestamp to DateTime

                                    // Convert from unix milliseconds to a UTC DateTime
                                    DateTimeOffset dto = DateTimeOffset.FromUnixTimeMilliseconds(latestTS);
                                    // Unix milliseconds, e.g. 1000 becomes one second after
                                    // 1970-01-01 UTC.
                                    DateTime tsDT = dto.UtcDateTime;

                                    singleData.Data = new StreamData(tsDT, latestValue, Quality.Ok, false);
                                }
                            }
                        }
                    }
                }

                singleData.Success = true;
                return singleData;
            }
            catch (Exception ex)
            {
                // Network, parsing and missing-key errors all end here with the full exception
                // text.
                singleData.ErrorMessage = "Error getting latest tag values for device named " + device.Name + " from the GE Predix server: " + ex.ToString();
                singleData.Success = false;
                return singleData;
            }
        }
    }
}
