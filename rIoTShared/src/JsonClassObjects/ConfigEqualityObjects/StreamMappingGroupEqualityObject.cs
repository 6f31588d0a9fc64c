/*
 * Copies a StreamMappingGroup so that its nested collections enumerate in key order. The input
 * device is wrapped in DeviceEqualityObject and stored as ClientDevice, the input stream is stored
 * as ClientStream, and the mappings are re-keyed into a SortedDictionary. The scale multiplier and
 * constant are copied as plain numbers.
 */
using System;
using System.Collections.Generic;
using rIoTShared.StreamMappingGroups;

namespace rIoTShared.JsonClassObjects.ConfigEqualityObjects
{
    [Serializable]
    public class StreamMappingGroupEqualityObject
    {
        #region Properties

        public string Name { get; set; }
        public DeviceEqualityObject ClientDevice { get; set; }
        public DeviceStream ClientStream { get; set; }
        public SortedDictionary<string, StreamMappingBase> SortedMappings { get; set; }
        public double ScaleMultiplier { get; set; }
        public double ScaleConstant { get; set; }
        #endregion Properties

        #region Methods

        public StreamMappingGroupEqualityObject(StreamMappingGroup _streamMappingGroup)
        {
            this.Name = _streamMappingGroup.Name;
            this.ClientDevice = new DeviceEqualityObject(_streamMappingGroup.InputClientDevice);
            this.ClientStream = _streamMappingGroup.InputClientStream;
            this.SortedMappings = new SortedDictionary<string, StreamMappingBase>();
            // Mappings keep their source keys and objects; a repeated or null key makes Add throw.
            foreach(KeyValuePair<string,StreamMappingBase> kvp in _streamMappingGroup.Mappings)
            {
                this.SortedMappings.Add(kvp.Key, kvp.Value);
            }
            this.ScaleMultiplier = _streamMappingGroup.ScaleMultiplier;
            this.ScaleConstant = _streamMappingGroup.ScaleConstant;
        }

        #endregion Methods
    }
}
