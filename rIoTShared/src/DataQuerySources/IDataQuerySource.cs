using System;
using System.Threading.Tasks;

namespace rIoTShared.DataQuerySources
{
    /// <summary>
    /// Where a device's values are read from: its server for server devices. Failures come back
    /// as Success false with an ErrorMessage.
    /// </summary>
    public interface IDataQuerySource
    {
        Task<DeviceStreamsDataList> ListAllDeviceValues(Device _device, DateTime _startTime, DateTime _endTime, string _streamNamesList, int _limit);
        Task<DeviceStreamsDataList> GetAllDeviceStreamsLatestValues(Device _device);
        Task<SingleStreamData> GetStreamLatestValue(DeviceStream _stream);
        Task<SingleStreamData> GetStreamHistoricValues(DeviceStream _stream, DateTime _endTime);
        Task<StreamDataList> GetStreamHistoricPeriod(DeviceStream _stream, DateTime _startTime, DateTime _endTime);
    }
}
