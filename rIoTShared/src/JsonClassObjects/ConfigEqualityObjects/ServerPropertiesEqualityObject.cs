/*
 * Copies a ServerProperties' API key, devices and server attributes into sorted dictionaries. Each
 * device is wrapped in DeviceEqualityObject, so its own attributes and streams are sorted too. The
 * result enumerates in key order at every level.
 */
using System;
using System.Collections.Generic;
using rIoTShared.Config;

namespace rIoTShared.JsonClassObjects.ConfigEqualityObjects
{
    [Serializable]
    public class ServerPropertiesEqualityObject
    {
        public string ApiKey { get; set; }
        public SortedDictionary<string, DeviceEqualityObject> SortedDevices { get; set; }
        public SortedDictionary<string,string> SortedServerAttributes { get; internal set; }

        public ServerPropertiesEqualityObject(ServerProperties _serverProperties)
        {
            this.ApiKey = _serverProperties.ApiKey;
            this.SortedDevices = new SortedDictionary<string, DeviceEqualityObject>();
            foreach(KeyValuePair<string, Device> kvp in _serverProperties.Devices)
            {
                // Each wrap runs DeviceEqualityObject's constructor, so an exception thrown there
                // aborts this constructor as well.
                this.SortedDevices.Add(kvp.Key, new DeviceEqualityObject(kvp.Value));
            }
            this.SortedServerAttributes = new SortedDictionary<string, string>();
            foreach(KeyValuePair<string,string> kvp in _serverProperties.ServerAttributes)
            {
                this.SortedServerAttributes.Add(kvp.Key, kvp.Value);
            }
        }

    }
}
