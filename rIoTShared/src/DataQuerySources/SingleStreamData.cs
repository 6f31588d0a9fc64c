using System;
using rIoTCommon;

namespace rIoTShared.DataQuerySources
{
  /// <summary>
  /// Single stream value
  /// </summary>
  public class SingleStreamData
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
    /// The actual data. Can be null
    /// </summary>
    public StreamData Data { get; set; }

    /// <summary>
    /// Error message if there was a problem
    /// </summary>
    public string ErrorMessage { get; set; }

    /// <summary>
    /// A convenience function for checking if this object actually contains data. Check Success as well, though
    /// </summary>
    public bool HasData => Data != null;

    /// <summary>
    /// A fresh object means failure with no data and no "no data yet" state; a source must set
    /// Success itself.
    /// </summary>
    public SingleStreamData()
    {
      Success = false;
      NoDataExists = false;
      // Null here is what makes HasData false, which is also the expected state when NoDataExists
      // is true.
      Data = null;
      ErrorMessage = string.Empty;
    }
  }
}
