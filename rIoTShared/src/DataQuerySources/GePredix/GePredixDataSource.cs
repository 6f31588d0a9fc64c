/*
 * Answers device-value queries for GE Predix devices by reporting them as unsupported, keeping
 * only the endpoint paths and token-expiration state in this part of the class. Both query methods
 * build a failed DeviceStreamsDataList with no data and wrap it in Task.Run.
 */
using Newtonsoft.Json;
using rIoTCommon;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace rIoTShared.DataQuerySources.GePredix
{
    [Serializable]
    public partial class GePredixDataSource : IDataQuerySource
    {
        /// <summary>
        /// Static, so one expiration time is shared by every instance instead of being held per
        /// data source.
        /// </summary>
        private static DateTime uaaBearerTokenExpirationTime;

        /// <summary>
        /// Relative paths with a leading slash, for the UAA OAuth token and authorization requests
        /// and the time series tag and datapoint queries.
        /// </summary>
        private const String predixUaaTokenEndpoint = "/oauth/token";
        private const String predixUaaAuthorizationEndpoint = "/oauth/authorize";
        private const String predixTimeSeriesListTags = "/v1/tags";
        private const String predixTimeSeriesDataPoints = "/v1/datapoints";
        private const String predixTimeSeriesLatestDataPoints = "/v1/datapoints/latest";

        /// <summary>
        /// Ignores every argument and always returns Success false with an empty list, so callers
        /// must check Success and not just the data.
        /// </summary>
        public Task<DeviceStreamsDataList> ListAllDeviceValues(Device _device, DateTime _startTime, DateTime _endTime, String _streamNamesList, int _limit)
        {
            return Task.Run(() =>
            {
                return new DeviceStreamsDataList()
                {
                    Success = false,
                    DataByName = new List<KeyValuePair<string, StreamData>>(),
                    ErrorMessage = "GE Predix devices do not currently support the animator data source's search device values feature."
                };
            });
        }

        /// <summary>
        /// Returns the same failed result as ListAllDeviceValues, including its message about the
        /// search feature.
        /// </summary>
        public Task<DeviceStreamsDataList> GetAllDeviceStreamsLatestValues(Device _device)
        {
            return Task.Run(() =>
            {
                return new DeviceStreamsDataList()
                {
                    Success = false,
                    DataByName = new List<KeyValuePair<string, StreamData>>(),
                    ErrorMessage = "GE Predix devices do not currently support the animator data source's search device values feature."
                };
            });
        }
    }
}
