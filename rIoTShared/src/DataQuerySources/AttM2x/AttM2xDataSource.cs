/*
 * Reads device and stream data from the M2X service and turns it into the program's stream-data
 * result objects, implementing IDataQuerySource. Every public query follows the same path.
 * GetRepositoryAndDeviceId finds or creates the shared AttM2xRepository for the device's API key
 * and looks up the remote device ID. The repository sends the request, and
 * AttM2xResponseSuccessful turns a failed response into an error message. The raw JSON is then
 * walked to build StreamData values with UTC timestamps. Failures are reported through
 * ErrorMessage rather than thrown, and Success is set only after the whole reply has been parsed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using rIoTCommon;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.DataQuerySources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace rIoTShared.DataQuerySources.AttM2x
{
    /// <summary>
    /// Marked serializable while its repository cache is static, so the cache is never part of a
    /// serialized instance.
    /// </summary>
    [Serializable]
    public class AttM2xDataSource : IDataQuerySource
    {
        /// <summary>
        /// Maps each API key to one repository, created on first use in GetRepositoryAndDeviceId;
        /// being static, it is shared by all instances for the life of the process.
        /// </summary>
        static ConcurrentDictionary<string, AttM2xRepository> apiKeyToAttM2xRepository =
            new ConcurrentDictionary<string, AttM2xRepository>();

        /// <summary>
        /// Fetches values of a device's streams between _startTime and _endTime, filtered by
        /// _streamNamesList and capped by _limit, and flattens them into one list of name/value
        /// pairs. Example: two timestamped points that each carry temperature and humidity give
        /// four entries, with each stream name appearing twice; entries keep response order and are
        /// not sorted.
        /// </summary>
        public async Task<DeviceStreamsDataList> ListAllDeviceValues(Device _device, DateTime _startTime,
            DateTime _endTime, string _streamNamesList, int _limit)
        {
            DeviceStreamsDataList currDeviceValues = new DeviceStreamsDataList();
            try
            {
                AttM2xRepository repository = null;
                string deviceId = null;
                // Fails when reading the API key throws or the device has no remote device ID; the
                // message names the device with its category.
                if (!GetRepositoryAndDeviceId(_device, out repository, out deviceId))
                {
                    currDeviceValues.ErrorMessage = string.Format("Could not find the ATT M2X device ID for the device named {0}.",
                        _device.GetNameWithCategory());
                    return currDeviceValues;
                }

                ATTM2X.M2XResponse response = await repository.ListDeviceValuesAsync(deviceId, _startTime, _endTime, _streamNamesList, _limit);
                string errorMessage = null;
                if (!AttM2xResponseSuccessful(response, out errorMessage))
                {
                    currDeviceValues.ErrorMessage = errorMessage;
                    return currDeviceValues;
                }

                // Timestamps are kept as text here and parsed per point below with DateTime.Parse,
                // then converted to UTC.
                dynamic responseAsJson = JsonConvert.DeserializeObject(response.Raw, WebProperties.NoDateParseHandling);

                // Any failure while walking the JSON, such as a missing "values" array or a point
                // without a "timestamp", is reported as no data rather than as a request error,
                // and Success stays false.
                try
                {
                    // Each element is one timestamped point whose "values" object holds one
                    // property per stream reported at that time.
                    foreach (var dataPoint in (JArray)responseAsJson["values"])
                    {
                        DateTime dataPointTime = DateTime.Parse(dataPoint["timestamp"].ToString()).ToUniversalTime();

                        foreach (KeyValuePair<string, JToken> dataPointValue in dataPoint["values"] as JObject)
                        {
                            KeyValuePair<string, StreamData> NewDP = new KeyValuePair<string, StreamData>(
                                dataPointValue.Key, new StreamData(dataPointTime, dataPointValue.Value));

                            currDeviceValues.DataByName.Add(NewDP);
                        }
                    }

                    currDeviceValues.Success = true;
                }
                catch
                {
                    currDeviceValues.ErrorMessage = "No data exists for the device named " + _device.Name + " on the ATT M2X server.";
                }

                return currDeviceValues;
            }
            catch (Exception _exc)
            {
                // Unexpected failures, including exceptions from the request itself, land here
                // with the full exception text in the message.
                currDeviceValues.ErrorMessage = "Error listing the values for device named " + _device.Name +
                    " from the ATT M2X server: " + _exc.ToString();
                return currDeviceValues;
            }
        }

        /// <summary>
        /// Gets the newest value of every stream on the device, one entry per stream, sorted by
        /// stream name.
        /// </summary>
        public async Task<DeviceStreamsDataList> GetAllDeviceStreamsLatestValues(Device _device)
        {
            DeviceStreamsDataList currDeviceValues = new DeviceStreamsDataList();
            try
            {
                AttM2xRepository repository = null;
                string deviceId = null;
                if (!GetRepositoryAndDeviceId(_device, out repository, out deviceId))
                {
                    currDeviceValues.ErrorMessage = string.Format("Could not find the ATT M2X device ID for the device named {0}.",
                        _device.GetNameWithCategory());
                    return currDeviceValues;
                }

                ATTM2X.M2XResponse response = await repository.GetAllDeviceStreamsLatestAsync(deviceId);
                string errorMessage = null;
                if (!AttM2xResponseSuccessful(response, out errorMessage))
                {
                    currDeviceValues.ErrorMessage = errorMessage;
                    return currDeviceValues;
                }

                dynamic responseAsJson = JsonConvert.DeserializeObject(response.Raw, WebProperties.NoDateParseHandling);

                try
                {
                    foreach (var stream in responseAsJson["streams"] as JArray)
                    {
                        string streamName = stream["name"].ToString();
                        string dataPointTimeString = stream["latest_value_at"].ToString();
                        // When the latest time is an empty string or JSON null (whose ToString is
                        // empty), the entry gets DateTime.MinValue instead of failing the whole
                        // parse.
                        DateTime dataPointTime = string.IsNullOrEmpty(dataPointTimeString) ?
                            DateTime.MinValue : DateTime.Parse(dataPointTimeString).ToUniversalTime();
                        // An empty or null value becomes the string token "N/A", so streams
                        // without data still appear in the list.
                        JToken dataPointValue = string.IsNullOrEmpty(stream["value"].ToString()) ? "N/A" : stream["value"];
                        KeyValuePair<string, StreamData> NewDP = new KeyValuePair<string, StreamData>(
                               streamName, new StreamData(dataPointTime, dataPointValue));

                        currDeviceValues.DataByName.Add(NewDP);
                    }

                    // string.CompareTo is culture-sensitive, so order follows the current culture
                    // rather than character codes. Example: "Temp" and "humidity" sort as
                    // "humidity", "Temp" under typical cultures, while an ordinal sort would put
                    // "Temp" first.
                    currDeviceValues.DataByName.Sort((x, y) => { return x.Key.CompareTo(y.Key); });

                    currDeviceValues.Success = true;
                }
                catch
                {
                    currDeviceValues.ErrorMessage = "No data exists for the device named " + _device.Name + " on the ATT M2X server.";
                }

                return currDeviceValues;
            }
            catch (Exception _exc)
            {
                currDeviceValues.ErrorMessage = "Error listing the latest stream values for device named " + _device.Name +
                    " from the ATT M2X server: " + _exc.ToString();
                return currDeviceValues;
            }
        }

        public async Task<SingleStreamData> GetStreamLatestValue(DeviceStream _stream)
        {
            SingleStreamData singleData = new SingleStreamData();
            // ParentDevice is read before the try so the catch blocks can name the device in their
            // messages.
            Device device = _stream.ParentDevice;
            try
            {
                AttM2xRepository repository = null;
                string deviceId = null;
                if (!GetRepositoryAndDeviceId(device, out repository, out deviceId))
                {
                    singleData.ErrorMessage = string.Format("Could not find the ATT M2X device ID for the device named {0}.",
                        device.GetNameWithCategory());
                    return singleData;
                }

                ATTM2X.M2XResponse response = await repository.GetDeviceStreamLatestAsync(deviceId, _stream.Name);
                string errorMessage = null;
                if (!AttM2xResponseSuccessful(response, out errorMessage))
                {
                    singleData.ErrorMessage = errorMessage;
                    return singleData;
                }

                dynamic responseAsJson = JsonConvert.DeserializeObject(response.Raw, WebProperties.NoDateParseHandling);

                try
                {
                    // Left as a JToken so StreamData receives the value in its JSON form, whether
                    // number or text.
                    var dataPointValue = responseAsJson["value"];
                    DateTime dataPointTime = DateTime.Parse(responseAsJson["latest_value_at"].ToString()).ToUniversalTime();

                    singleData.Data = new StreamData(dataPointTime, dataPointValue);
                    singleData.Success = true;
                }
                catch
                {
                    singleData.ErrorMessage = "No data exists for the stream named " + _stream.Name +
                        " on the device named " + device.Name + " on the ATT M2X server.";
                    // NoDataExists lets callers tell a missing or unparsable latest value apart
                    // from request errors, which leave it unset.
                    singleData.NoDataExists = true;
                }

                return singleData;
            }
            catch (Exception _exc)
            {
                singleData.ErrorMessage = "Error getting latest tag values for device named " + device.Name +
                        " from the ATT M2X server: " + _exc.ToString();
                return singleData;
            }
        }

        /// <summary>
        /// Gets the historic value for the data stream queried right before the passed in time
        /// </summary>
        public async Task<SingleStreamData> GetStreamHistoricValues(DeviceStream _stream, DateTime _endTime)
        {
            SingleStreamData singleData = new SingleStreamData();
            Device device = _stream.ParentDevice;
            try
            {
                AttM2xRepository repository = null;
                string deviceId = null;
                if (!GetRepositoryAndDeviceId(device, out repository, out deviceId))
                {
                    singleData.ErrorMessage = string.Format("Could not find the ATT M2X device ID for the device named {0}.",
                        device.GetNameWithCategory());
                    return singleData;
                }

                // The repository asks for at most one value ending at _endTime, so the array
                // parsed below holds zero or one point.
                ATTM2X.M2XResponse response = await repository.GetLastDeviceStreamValueBeforeATime(deviceId, _stream.Name, _endTime);
                string errorMessage = null;
                if (!AttM2xResponseSuccessful(response, out errorMessage))
                {
                    singleData.ErrorMessage = errorMessage;
                    return singleData;
                }

                dynamic responseAsJson = JsonConvert.DeserializeObject(response.Raw, WebProperties.NoDateParseHandling);

                try
                {
                    JArray dataPoints = (JArray)responseAsJson["values"];
                    // An empty array means no point exists at or before _endTime, which is reported
                    // as NoDataExists like the catch below.
                    if (dataPoints.Count == 0)
                    {
                        singleData.ErrorMessage = "No data exists at the time queried for the stream named " + _stream.Name +
                        " on the device named " + device.Name + " on the ATT M2X server.";
                        singleData.NoDataExists = true;
                        return singleData;
                    }

                    // Only the first element is used, since the request limits the reply to one
                    // point.
                    JToken mostRecentValue = dataPoints[0];
                    DateTime dataPointTime = DateTime.Parse(mostRecentValue["timestamp"].ToString()).ToUniversalTime();

                    singleData.Data = new StreamData(dataPointTime, mostRecentValue["value"]);
                    singleData.Success = true;
                }
                catch
                {
                    singleData.ErrorMessage = "No data exists for the stream named " + _stream.Name +
                        " on the device named " + device.Name + " on the ATT M2X server.";
                    singleData.NoDataExists = true;
                }

                return singleData;
            }
            catch (Exception _exc)
            {
                singleData.ErrorMessage = "Error getting historic tag values for device named " + device.Name +
                        " from the ATT M2X server: " + _exc.ToString();
                return singleData;
            }
        }

        /// <summary>
        /// Returns every value of one stream in the window in ascending time order, as requested by
        /// the repository, up to its limit of 10000 points.
        /// </summary>
        public async Task<StreamDataList> GetStreamHistoricPeriod(DeviceStream _stream, DateTime _startTime, DateTime _endTime)
        {
            StreamDataList streamDataList = new StreamDataList();
            Device device = _stream.ParentDevice;
            try
            {
                AttM2xRepository repository = null;
                string deviceId = null;
                if (!GetRepositoryAndDeviceId(device, out repository, out deviceId))
                {
                    streamDataList.ErrorMessage = string.Format("Could not find the ATT M2X device ID for the device named {0}.",
                        device.GetNameWithCategory());
                    return streamDataList;
                }

                ATTM2X.M2XResponse response = await repository.GetDeviceStreamValuesAsync(deviceId, _stream.Name, _startTime, _endTime);
                string errorMessage = null;
                if (!AttM2xResponseSuccessful(response, out errorMessage))
                {
                    streamDataList.ErrorMessage = errorMessage;
                    return streamDataList;
                }

                dynamic responseAsJson = JsonConvert.DeserializeObject(response.Raw, WebProperties.NoDateParseHandling);

                try
                {
                    foreach (var dataPoint in responseAsJson["values"] as JArray)
                    {
                        var dataPointValue = dataPoint["value"];
                        DateTime dataPointTime = DateTime.Parse(dataPoint["timestamp"].ToString()).ToUniversalTime();
                        streamDataList.DataList.Add(new StreamData(dataPointTime, dataPointValue));
                    }

                    streamDataList.Success = true;
                }
                catch
                {
                    streamDataList.ErrorMessage = "No data exists for the stream named " + _stream.Name +
                        " on the device named " + device.Name + " on the ATT M2X server.";
                    // Only a parse failure marks NoDataExists here; an empty "values" array
                    // instead yields Success with an empty list.
                    streamDataList.NoDataExists = true;
                }

                return streamDataList;
            }
            catch (Exception _exc)
            {
                streamDataList.ErrorMessage = "Error getting the values for device named " + device.Name +
                        " from the ATT M2X server: " + _exc.ToString();
                return streamDataList;
            }
        }

        /// <summary>
        /// Returns false when reading the API key throws or the device has no remote device ID.
        /// Because the repository is assigned before the ID lookup, it may be set even on a false
        /// return, so callers rely on the result alone.
        /// </summary>
        private bool GetRepositoryAndDeviceId(Device device, out AttM2xRepository repository, out string deviceId)
        {
            repository = null;
            deviceId = null;
            try
            {
                // A null key makes the dictionary throw ArgumentNullException, which the catch
                // turns into a false return.
                string apiKey = device.GetDeviceAttribute("apikey");
                // If two threads add the same key at once, TryAdd stores only one repository and
                // the indexer below returns that stored one, so both callers share it.
                if (!apiKeyToAttM2xRepository.ContainsKey(apiKey))
                    apiKeyToAttM2xRepository.TryAdd(apiKey, new AttM2xRepository(apiKey));

                repository = apiKeyToAttM2xRepository[apiKey];

                if (!ServerDeviceAttributes.AttM2x.GetDeviceId(device, out deviceId))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks run in order: null response, Success false, ClientError, ServerError; the first
        /// match sets the message and returns false. Only a response that passes all four returns
        /// true, with the message left null.
        /// </summary>
        private bool AttM2xResponseSuccessful(ATTM2X.M2XResponse _m2xResponse, out string _errorMessage)
        {
            _errorMessage = null;
            string errorBase = "Error on the ATT M2X server:";
            // Built before the null check, so it guards against a null response itself; it quotes
            // the raw body only when one exists.
            string responseStr = _m2xResponse != null && !string.IsNullOrEmpty(_m2xResponse.Raw) ?
                string.Format("Raw response from server: {0}", _m2xResponse.Raw) :
                "No response was returned from the server.";
            if (_m2xResponse == null)
            {
                _errorMessage = string.Format("{0} the response from the ATT M2X server is null.", errorBase);
                return false;
            }

            if (!_m2xResponse.Success)
            {
                _errorMessage = string.Format("{0} update was not successful: {1}", errorBase, responseStr);
                return false;
            }

            if (_m2xResponse.ClientError)
            {
                _errorMessage = string.Format("{0} client side error: {1}", errorBase, responseStr);
                return false;
            }

            if (_m2xResponse.ServerError)
            {
                _errorMessage = string.Format("{0} server side error: {1}", errorBase, responseStr);
                return false;
            }

            return true;
        }
    }
}
