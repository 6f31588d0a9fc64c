/*
 * Wraps a client bound to one API key and builds GET requests for M2X device and stream data. Each
 * method formats a path from the device ID and stream name, and where a time window applies it
 * adds an anonymous query object with millisecond-precision timestamps and a result limit;
 * AttM2xDataSource keeps one instance per key and parses the raw replies.
 */
using ATTM2X;
using System;
using System.Threading.Tasks;

namespace rIoTShared.DataQuerySources.AttM2x
{
    public class AttM2xRepository
    {
        /// <summary>
        /// Fixed for the life of the repository to the API key and base address given in the
        /// constructor.
        /// </summary>
        M2XClient client;

        public AttM2xRepository(string apiKey)
        {
            this.client = new M2XClient(apiKey, "https://api-m2x.att.com/v2");
        }

        public async Task<M2XResponse> ListDeviceValuesAsync(string _deviceId, DateTime _startDate, DateTime _endDate, string _streams = null, int _limit = 10000)
        {
            // Start and end are written as text with milliseconds and a UTC offset; the limit is
            // sent as a number here but as text in the stream queries below.
            object query = new
            {
                start = _startDate.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"),
                end = _endDate.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"),
                limit = _limit,
                streams = _streams
            };

            return await client.MakeRequest(string.Format("/devices/{0}/values", _deviceId), M2XClientMethod.GET, query);
        }

        public async Task<M2XResponse> GetAllDeviceStreamsLatestAsync(string _deviceId)
        {
            return await client.MakeRequest(string.Format("/devices/{0}/streams", _deviceId), M2XClientMethod.GET);
        }

        public async Task<M2XResponse> GetDeviceStreamLatestAsync(string _deviceId, string _streamName)
        {
            return await client.MakeRequest(string.Format("/devices/{0}/streams/{1}", _deviceId, _streamName), M2XClientMethod.GET);
        }

        /// <summary>
        /// Sends only an end time with a limit of one, so the reply holds at most a single value at
        /// or before _endDate.
        /// </summary>
        public async Task<M2XResponse> GetLastDeviceStreamValueBeforeATime(string _deviceId, string _streamName, DateTime _endDate)
        {
            object query = new
            {
                end = _endDate.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"),
                limit = "1"
            };

            return await client.MakeRequest(string.Format("/devices/{0}/streams/{1}/values", _deviceId, _streamName), M2XClientMethod.GET, query);
        }

        /// <summary>
        /// Ascending order gives GetStreamHistoricPeriod its points oldest first; a window holding
        /// more than 10000 points is cut at that limit.
        /// </summary>
        public async Task<M2XResponse> GetDeviceStreamValuesAsync(string _deviceId, string _streamName, DateTime _startDate, DateTime _endDate)
        {
            object query = new
            {
                start = _startDate.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"),
                end = _endDate.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"),
                limit = "10000",
                sort_order = "asc",
            };

            return await client.MakeRequest(string.Format("/devices/{0}/streams/{1}/values", _deviceId, _streamName), M2XClientMethod.GET, query);
        }
    }
}
