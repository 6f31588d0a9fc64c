/*
 * Timestamped stream samples with a quality flag. The wrapper copies a sample's four fields and
 * adds the device name, category reference and stream name, so one sample can be routed between
 * modules.
 */
using System;

namespace rIoTCommon
{

    [Serializable]
    public class StreamDataWrapper : StreamData {

        public string DeviceName { get; }
        public string DeviceCategoryRef { get; }
        public string StreamName { get; }

        /// <summary>
        /// _data must be non-null, since its properties are read in the base call; Value is copied
        /// by reference.
        /// </summary>
        public StreamDataWrapper(string _deviceName, string _deviceCategoryRef, string _streamName, StreamData _data) : base(_data.Timestamp, _data.Value, _data.Quality, _data.Forced ) {
            this.DeviceName = _deviceName;
            this.DeviceCategoryRef = _deviceCategoryRef;
            this.StreamName = _streamName;
        }
    }

    [Serializable]
    public class StreamData {
        /// <summary>
        /// Leaves Timestamp at DateTime.MinValue, Value null, Forced false, and Quality at Ok, the
        /// enum's first member and so its default.
        /// </summary>
        public StreamData() {

        }

        /// <summary>
        /// Omitted arguments give Quality.Ok and Forced false.
        /// </summary>
        public StreamData( DateTime _timestamp, object _value, Quality _quality = Quality.Ok, bool _forced = false ) {
            this.Timestamp = _timestamp;
            this.Value = _value;
            this.Quality = _quality;
            this.Forced = _forced;
        }

        public DateTime Timestamp { get; set; }
        public object Value { get; set; }
        public Quality Quality { get; set; }
        public bool Forced { get; set; }
    }

}
