using System.Collections.Generic;
using rIoTCommon;

namespace rIoTShared.DataQuerySources
{
  /// <summary>
  /// List of stream data, indexed by stream name
  /// </summary>
  public class DeviceStreamsDataList
  {
    /// <summary>
    /// True if the data is fine
    /// </summary>
    public bool Success { get; set; }

    /// <summary>
    /// The raw data containing the data for each stream name. Can be empty
    /// </summary>
    public List<KeyValuePair<string , StreamData>> DataByName { get; set; }

    /// <summary>
    /// Error message if there was a problem
    /// </summary>
    public string ErrorMessage{ get; set; }

    /// <summary>
    /// A convenience function for checking if this object actually contains data. Check Success as well, though
    /// </summary>
    public bool HasData => DataByName != null && DataByName.Count > 0;

    /// <summary>
    /// Defaults describe a failed, empty result, so a source that returns this object without
    /// setting anything reports failure rather than success.
    /// </summary>
    public DeviceStreamsDataList()
    {
      Success = false;
      // An empty list, never null, so callers can enumerate DataByName without a null check;
      // HasData still guards null because the setter is public.
      DataByName = new List<KeyValuePair<string , StreamData>>();
      ErrorMessage = string.Empty;
    }
  }
}
