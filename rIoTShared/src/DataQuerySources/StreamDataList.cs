using System.Collections.Generic;
using rIoTCommon;

namespace rIoTShared.DataQuerySources
{
  /// <summary>
  /// List of stream data for one stream
  /// </summary>
  public class StreamDataList
  {
    /// <summary>
    /// True if the data is fine
    /// </summary>
    public bool Success { get; set; }

    /// <summary>
    /// True if data querying worked, but there is no data yet - on a new datastream, for example
    /// </summary>
    public bool NoDataExists { get; set; }

    /// <summary>
    /// The raw data as received from the server, not in the desired format and not sorted by time. Can be empty
    /// </summary>
    public List<StreamData> DataList { get; set; }

    /// <summary>
    /// Error message if there was a problem
    /// </summary>
    public string ErrorMessage { get; set; }

    /// <summary>
    /// A convenience function for checking if this object actually contains data. Check Success as well, though
    /// </summary>
    public bool HasData => DataList != null && DataList.Count > 0;

    /// <summary>
    /// Starts as a failed result with an empty list, so HasData is false until a source fills
    /// DataList and sets Success.
    /// </summary>
    public StreamDataList()
    {
      Success = false;
      NoDataExists = false;
      // Empty rather than null lets callers count or loop without checking, while NoDataExists
      // separates "queried, nothing there" from a failure.
      DataList = new List<StreamData>();
      ErrorMessage = string.Empty;
    }
  }
}
