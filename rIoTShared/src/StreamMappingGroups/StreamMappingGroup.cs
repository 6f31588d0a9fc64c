using rIoTCommon;
using System;
using System.Collections.Concurrent;

namespace rIoTShared.StreamMappingGroups
{
    /// <summary>
    /// This class maps incoming data to different targets
    /// </summary>
    [Serializable]
    public class StreamMappingGroup : IEquatable<StreamMappingGroup>
    {
        /// <summary>
        /// Name of the mapping
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The device doing the mapping
        /// </summary>
        public Device InputClientDevice { get; set; }

        /// <summary>
        /// The stream that will be mapped
        /// </summary>
        public DeviceStream InputClientStream { get; set; }

        /// <summary>
        /// Criteria for transmission of data
        /// </summary>
        public TransmissionCriteria TransmissionCriteria { get; set; }

        /// <summary>
        /// List of mappings for this stream
        /// </summary>
        public ConcurrentDictionary<string, StreamMappingBase> Mappings { get; set; }

        /// <summary>
        /// Serialize the mappings list only when dynamic fields are configured to be serialized
        /// </summary>
        public bool ShouldSerializeMappings()
        {
            // Newtonsoft.Json calls a ShouldSerialize method named after a property to decide
            // whether to write it. When the flag is off, Mappings is left out of the JSON.
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }

        /// <summary>
        /// Scale value at which the incoming stream data value shall be multiplied 
        /// </summary>
        public double ScaleMultiplier { get; set; }

        /// <summary>
        /// Scale value at which the incoming stream data value shall have added to it
        /// </summary>
        public double ScaleConstant { get; set; }

        /// <summary>
        /// This is a unique ID
        /// </summary>
        public Guid DataQueueId { get; set; }

        /// <summary>
        /// Default constructor for JSON purposes
        /// </summary>
        public StreamMappingGroup()
        {

        }

        /// <summary>
        /// Constructor for mapping object
        /// </summary>
        /// <name="_name">Name of the map</name>
        /// <name="_inputClientDevice">Client device responsible for mapping</name>
        /// <name="_inputClientStream">Stream being mapped</name>
        /// <name="_transmissionCriteria">Criteria for transmission</name>
        /// <name="_mappings">List of individual mappings for this stream.  Defaults are in GV</name>
        /// <name="_scaleMultiplier">Default scale</name>
        /// <name="_scaleConstant">Constant to be added</name>
        public StreamMappingGroup(string _name, Device _inputClientDevice, DeviceStream _inputClientStream, TransmissionCriteria _transmissionCriteria, ConcurrentDictionary<string, StreamMappingBase> _mappings, double _scaleMultiplier = 1, double _scaleConstant = 0)
        {
            // Only this constructor assigns a new DataQueueId. The parameterless one leaves it for
            // deserialization to fill.
            Name = _name;
            InputClientDevice = _inputClientDevice;
            InputClientStream = _inputClientStream;
            TransmissionCriteria = _transmissionCriteria;
            Mappings = _mappings;
            ScaleMultiplier = _scaleMultiplier;
            ScaleConstant = _scaleConstant;
            DataQueueId = Guid.NewGuid();
        }

        /// <summary>
        /// Returns a list of mappings of a certain type
        /// </summary>
        /// <name="_type">The mapping type to be retrieved</name>
        public System.Collections.Generic.List<StreamMappingBase> GetMappings(MappingType _type)
        {
            // The result is never null. It is empty when no mapping has the requested type. If
            // Mappings is null, the loop throws NullReferenceException.
            System.Collections.Generic.List<StreamMappingBase> mapsByType = new System.Collections.Generic.List<StreamMappingBase>();
            foreach (StreamMappingBase map in Mappings.Values)
            {
                if (map.Type == _type) mapsByType.Add(map);
            }
            return mapsByType;
        }

        /// <summary>
        /// Scales data based on the scale multiplier and constant
        /// </summary>
        /// <name="_unscaledData">Data to be scaled</name>
        /// <returns>Returns data that has been processed through the multiplier and constant</returns>
        public StreamData ScaleData(StreamData _unscaledData)
        {
            // Scaling works on a new StreamData, so the caller's object keeps its unscaled value.
            StreamData scaledData = new StreamData(_unscaledData.Timestamp, _unscaledData.Value, _unscaledData.Quality, _unscaledData.Forced);
            // Only numeric stream types are scaled. Every other type comes back as an unchanged
            // copy.
            if (InputClientStream.Type == StreamType.CriticalNumeric || InputClientStream.Type == StreamType.Numeric)
            {
                // The value goes through its text form, so anything whose text does not parse as a
                // number throws FormatException. Example: 10 with multiplier 2 and constant 5
                // gives 25. The defaults, 1 and 0, return the value unchanged.
                double newValue = double.Parse(scaledData.Value.ToString()) * ScaleMultiplier + ScaleConstant;
                scaledData.Value = newValue;
            }
            return scaledData;
        }

        /// <summary>
        /// Equality looks at Name alone. Groups with the same Name compare equal even when their
        /// devices, streams, mappings or scales differ.
        /// </summary>
        public bool Equals(StreamMappingGroup other)
        {
            if (this == null || other == null)
                return false;
            return this.Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StreamMappingGroup);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply by 397 wrap on overflow instead of throwing. Like Equals,
            // the hash looks at Name alone, so it stays the same as mappings or scales change.
            unchecked
            {
                int hash = 37;
                hash = (hash * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                return hash;
            }
        }

        /// <summary>
        /// The casts to object and ReferenceEquals keep the null checks from calling this operator
        /// again.
        /// </summary>
        public static bool operator ==(StreamMappingGroup a, StreamMappingGroup b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
                return false;

            // Return true if the fields match
            return a.Name == b.Name;
        }

        public static bool operator !=(StreamMappingGroup a, StreamMappingGroup b)
        {
            return !(a == b);
        }
    }
}
