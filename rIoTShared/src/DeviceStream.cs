using Newtonsoft.Json;
using rIoTCommon;
using rIoTShared.DevicesAndStreams;
using System;

namespace rIoTShared
{
    /// <summary>
    /// One named stream of a device; the stream's type decides which criteria and mappings can use
    /// it, and its queues carry the data to every asset that reads it.
    /// </summary>
    [Serializable]
    public class DeviceStream
    {
        public string Name { get; set; }
        public Device ParentDevice { get; set; }
        public StreamType Type { get; set; }
        public string Unit { get; set; }

        [JsonIgnore]
        public string TypeString => Enum.GetName(typeof(StreamType), Type);

        /// <summary>
        /// Category specific settings, such as SimStreamAttributes for a simulation stream.
        /// </summary>
        public object SpecialAttributes { get; set; }

        public StreamData LastStreamData { get; set; }

        /// <summary>
        /// Live data, left out where the config's dynamic fields are (as for its hash).
        /// </summary>
        public bool ShouldSerializeLastStreamData()
        {
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }

        [JsonIgnore]
        public DeviceStreamDataQueues DataQueues { get; set; } = new DeviceStreamDataQueues();

        public DeviceStream()
        {
        }

        public DeviceStream(string _name, Device _parent, StreamType _type, string _unit = "", object _specialAttributes = null)
        {
            Name = _name;
            ParentDevice = _parent;
            Type = _type;
            Unit = _unit;
            SpecialAttributes = _specialAttributes;
        }
    }
}
