/*
 * Stands in for IDataQuerySource on client devices: each of the five query methods ignores its
 * arguments and, through Task.Run, returns a new result object with Success false and one shared
 * error text. Callers await it like a real query and must branch on Success, not on the data
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using rIoTCommon;

namespace rIoTShared.DataQuerySources
{
  /// <summary>
  /// This animator data source is not supported for client devices: it always fails with an error message and returns no data.
  /// </summary>
  [Serializable]
  public class ClientDataSource : IDataQuerySource
  {
    /// <summary>
    /// The device, time range, stream-name list and limit are ignored, so any values, null
    /// included, give the same failed result.
    /// </summary>
    public Task<DeviceStreamsDataList> ListAllDeviceValues(Device _device , DateTime _startTime , DateTime _endTime , string _streamNamesList , int _limit)
    {
      // DataByName is an empty list, not null, so HasData reads false without a null check.
      return Task.Run(() => new DeviceStreamsDataList
                            {
                              Success = false ,
                              DataByName = new List<KeyValuePair<string , StreamData>>() ,
                              ErrorMessage = "Client devices do not support animator data sources."
                            });
    }

    public Task<DeviceStreamsDataList> GetAllDeviceStreamsLatestValues(Device _device)
    {
      return Task.Run(() => new DeviceStreamsDataList
                            {
                              Success = false ,
                              DataByName = new List<KeyValuePair<string , StreamData>>() ,
                              ErrorMessage = "Client devices do not support animator data sources."
                            });
    }

    public Task<SingleStreamData> GetStreamLatestValue(DeviceStream _stream)
    {
      // With Data null, HasData is false, and NoDataExists keeps its default of false, marking a
      // failure rather than a stream with no values yet.
      return Task.Run(() => new SingleStreamData
                            {
                              Success = false ,
                              Data = null ,
                              ErrorMessage = "Client devices do not support animator data sources."
                            });
    }
    
    public Task<SingleStreamData> GetStreamHistoricValues(DeviceStream _stream , DateTime _endTime)
    {
      return Task.Run(() => new SingleStreamData
                            {
                              Success = false ,
                              Data = null ,
                              ErrorMessage = "Client devices do not support animator data sources."
                            });
    }

    public Task<StreamDataList> GetStreamHistoricPeriod(DeviceStream _stream , DateTime _startTime , DateTime _endTime)
    {
      // DataList is empty rather than null, so iterating it yields zero items.
      return Task.Run(() => new StreamDataList
                            {
                              Success = false ,
                              DataList = new List<StreamData>() ,
                              ErrorMessage = "Client devices do not support animator data sources."
                            });
    }
  }
}
