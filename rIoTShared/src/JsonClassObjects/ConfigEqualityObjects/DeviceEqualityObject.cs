/*
 * Copies a Device's name, description, category, attributes and streams, putting the collections
 * into SortedDictionary instances. Entries then enumerate in key order whatever the source's
 * insertion order was. The entries themselves are added as they are; only the containers are new.
 */
using System;
using System.Collections.Generic;

namespace rIoTShared.JsonClassObjects.ConfigEqualityObjects
{
    [Serializable]
    public class DeviceEqualityObject
    {

        #region Structures

        public string Name { get; set; }
        public string Description { get; set; }
        public SortedDictionary<string, object> SortedDeviceAttributes { get; set; }
        public DeviceCategory Category { get; set; }
        public SortedDictionary<string, DeviceStream> SortedStreams { get; set; }

        #endregion

        #region Methods

        public DeviceEqualityObject(Device _device)
        {

            this.Name = _device.Name;
            this.Description = _device.Description;

            this.SortedDeviceAttributes = new SortedDictionary<string, object>();
            // A null attribute collection yields an empty sorted dictionary rather than null.
            if(_device.DeviceAttributes != null)
            {
                foreach(KeyValuePair<string, object> kvp in _device.DeviceAttributes)
                {
                    this.SortedDeviceAttributes.Add(kvp.Key, kvp.Value);
                }
            }

            this.Category = _device.Category;
            
            this.SortedStreams = new SortedDictionary<string, DeviceStream>();
            // Add throws an ArgumentException if a key repeats, and it also throws on a null key,
            // which aborts construction.
            foreach (KeyValuePair<string, DeviceStream> kvp in _device.Streams)
            {
                this.SortedStreams.Add(kvp.Key, kvp.Value);
            }

        }
        #endregion
    }
}
