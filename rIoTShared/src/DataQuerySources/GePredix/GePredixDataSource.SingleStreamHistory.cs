using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using rIoTCommon;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using System.Collections.Concurrent;
using System.Net.Http.Headers;

namespace rIoTShared.DataQuerySources.GePredix
{
    /// <summary>
    /// Looks up historical data from a GE Predix server.
    /// </summary>
    public partial class GePredixDataSource : IDataQuerySource
    {
        /// <summary>
        /// Gets the historical data for a single, specified stream. This routine assumes that the caller has already confirmed
        /// that this specific DataQuerySource can upload the requested stream, possibly by calling CanQueryStream().
        /// </summary>
        /// <param name="_stream">The stream for which we will retrieve historical data.</param>
        /// <param name="_startTime">The time of the earliest data to retrieve.  Only samples taken at or after this time are
        /// returned, unless there are no such samples for this stream.</param>
        /// <param name="_endTime">The time of the most recent data to retrieve.  No samples taken after this time are
        /// retrieved.</param>
        /// <returns>A Task returning a SingleStreamData object, which returns the best data available to fill
        /// the request, or Success = false if no data exists for the stream or its associated device.</returns>
        public async Task<SingleStreamData> GetSingleStreamHistoryAsync(DeviceStream _stream, DateTime _startTime, DateTime _endTime)
        {
            SingleStreamData returnValue = new SingleStreamData();
            Device device = _stream.ParentDevice;

            try
            {
                // The check and the store are separate steps, so two concurrent calls for one
                // device may both create a client; the last one stored is kept and the other is
                // discarded without being disposed.
                if (!predixDeviceToHttpClient.ContainsKey(device) || DateTime.Now > uaaBearerTokenExpirationTime
                    || predixDeviceToHttpClient[device].DefaultRequestHeaders.Authorization.Parameter != uaaBearerToken)
                {
                    // There is no client to GE Predix server for this device yet, or its token has expired or been renewed, so create it.
                    string httpClientErrorInfo;
                    if (!CreateTimeSeriesHttpClient(device, out HttpClient httpClientCreated, out httpClientErrorInfo))
                    {
                        returnValue.ErrorMessage = "There was an issue creating the time series HTTP client for the GE Predix device named " + device.Name + ": " + httpClientErrorInfo;
                        returnValue.Success = false;
                        return returnValue;
                    }

                    // Now add the created client to our dictionary, replacing any old one.
                    predixDeviceToHttpClient[device] = httpClientCreated;
                }

                // Get the HttpClient associated to the device named device.
                HttpClient httpClient = predixDeviceToHttpClient[device];

                // Here we need to create the request.
                dynamic request = new JObject();

                // Both bounds are sent as UNIX-based epoch milliseconds.
                request["start"] = new DateTimeOffset(_startTime).ToUnixTimeMilliseconds();
                request["end"] = new DateTimeOffset(_endTime).ToUnixTimeMilliseconds();

                dynamic tag = new JObject();
                tag["name"] = _stream.Name;
                // At most five samples per tag are requested, though only the first is used.
                tag["limit"] = 5;

                request["tags"] = new JArray(tag);

                // The relative path relies on the client's BaseAddress set at creation. The query
                // object is serialized to JSON and URL-escaped so its braces and quotes survive as
                // one query parameter.
                var response = await httpClient.GetAsync("/v1/datapoints?query=" + Uri.EscapeDataString(JsonConvert.SerializeObject(request)));

                // This is an example of the (return) JSON.
                /*{
                  "tags": [
                    {
                      "name": "Temperature",
                      "results": [
                        {
                          "values": [
                            [
                              1482249528572,
                              73.0,
                              3,
                              "msg"
                            ],
                            [
                              1482249528578,
                              74.4,
                              3,
                              "msg"
                            ],
                            [
                              1482249529578,
                              75.0,
                              3,
                              "msg"
                            ],...*/

                var stringReturned = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    returnValue.ErrorMessage = "Error getting historic tag values for device named " + device.Name + " from the GE Predix server: " + stringReturned;
                    returnValue.Success = false;
                    return returnValue;
                }

                // The body is read before the status check so that a failed call can report the
                // server's own error text.
                dynamic jsonReturned = JsonConvert.DeserializeObject<dynamic>(stringReturned);

                // Navigate the JSON object.
                dynamic tags = jsonReturned["tags"];

                // Each tag overwrites Data, so with several tags the last one holding a parsable
                // first sample wins. If no tag yields one, Data keeps whatever value new
                // SingleStreamData() gave it.
                foreach (var jsonTag in tags)
                {
                    // Now get the values of this tag.
                    dynamic results = jsonTag["results"];
                    // Defaults stay -1 only when parsing fails, and then the sample is not used.
                    long timestampMs = -1;
                    double sampleValue = -1;
                    if (results.Count == 0)
                    {
                        continue;
                    }

                    dynamic values = results[0]["values"];

                    // Each Predix sample is an array of time, value, quality and an optional user-defined string.
                    if (values.Count > 0 && values[0].Count > 1 && long.TryParse(values[0][0].ToString(), out timestampMs) && double.TryParse(values[0][1].ToString(), out sampleValue))
                    {
                        // Convert the UNIX-based epoch milliseconds to a UTC DateTime
                        var time = DateTimeOffset.FromUnixTimeMilliseconds(timestampMs);
                        DateTime utcDateTime = time.UtcDateTime;

                        // Quality is always reported as Good; the quality element of the sample is
                        // ignored.
                        returnValue.Data = new StreamData(utcDateTime, sampleValue, Quality.Ok, false);
                    }
                }

                returnValue.Success = true;
            }
            catch (Exception e)
            {
                // Any exception, including a missing JSON member hit through dynamic access,
                // becomes Success = false with the full exception text.
                returnValue.ErrorMessage = "Error getting historic tag values for the device named " + device.Name + " from the GE Predix server: " + e.ToString();
                returnValue.Success = false;
            }

            return returnValue;
        }
    }
}
