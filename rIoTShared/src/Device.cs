/*
 * Defines a fixed set of device categories and a serializable device record. Each category has a
 * display name, two flags and, for most, a list of attribute labels. A device holds named
 * attributes, its category and named data streams, and builds its data query source from its
 * category the first time that source is read. Incoming stream data gets a timestamp if it has
 * none, is copied, and is queued on the named stream. Attributes and streams are written to JSON
 * only when the global configuration flag allows it.
 */
using Newtonsoft.Json;
using rIoTCommon;
using rIoTShared.DataQuerySources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace rIoTShared
{
    public class DeviceCategories
    {
        public DeviceCategories()
        {
        }

        public static DeviceCategory ModbusTcp = new DeviceCategory("Modbus TCP", true, true,
        new List<string>
        {
            "Name",
            "Description",
            "Modbus Device ID",
            "Unit ID",
            "Num Coils",
            "Num Discrete Inputs",
            "Num Holding Registers",
            "Num Input Registers",
            "Host",
            "Ip Port",
            "Polling Rate",
            "Timeout Rate",
            "Max Packet Retries"
        });

        public static DeviceCategory Opc = new DeviceCategory("OPC", true, true,
        new List<string>()
        {
            "Name",
            "Description",
            "OPC Server Name"
        });

        public static DeviceCategory Simulation = new DeviceCategory("Simulation", true, true);

        public static DeviceCategory Scripting = new DeviceCategory("Scripting", true, false);

        public static DeviceCategory AttM2x = new DeviceCategory("ATT M2X", false, false, new List<string>()
        {
            "Name",
            "Description",
            "Protocol"
        });

        public static DeviceCategory GePredix = new DeviceCategory("GE Predix", false, true, new List<string>()
        {
            "Name",
            "Description",
            "UAA URI",
            "Client ID",
            "Client Secret",
            "Time Series URI",
            "Time Series Zone ID"
        });

        public static DeviceCategory WonderwareInSights = new DeviceCategory("Wonderware InSights", false, false, new List<string>()
        {
            "Name",
            "Description",
            "Endpoint",
            "API Key"
        });

        /// <summary>
        /// Static fields are initialised in text order, so this list must stay below the category
        /// fields it uses, or it would hold nulls. Its order (Scripting before Simulation) differs
        /// from the order of the declarations above.
        /// </summary>
        public static List<DeviceCategory> StaticDeviceCategories { get; } = new List<DeviceCategory>()
        {
            ModbusTcp,
            Opc,
            Scripting,
            Simulation,
            AttM2x,
            GePredix,
            WonderwareInSights
        };
    }

    [Serializable]
    public class Device
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public ConcurrentDictionary<string, object> DeviceAttributes { get; set; }

        public bool ShouldSerializeDeviceAttributes()
        {
            // Newtonsoft.Json calls ShouldSerialize{Property} during each serialization, so the
            // global flag is read at write time, not when the device is built.
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }

        public DeviceCategory Category { get; set; } // e.g. modbus tcp or some other driver
        public ConcurrentDictionary<string, DeviceStream> Streams { get; set; }

        public bool ShouldSerializeStreams()
        {
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }

        private IDataQuerySource dataQuerySource;

        [JsonIgnore]
        [JsonProperty(Required = Required.Default)]
        public IDataQuerySource DataQuerySource
        {
            get
            {
                // The source is created on the first read and cached, so later changes to Category
                // do not replace it. A null Category throws here.
                if (this.dataQuerySource == null)
                {
                    this.dataQuerySource = this.Category.CreateAnimatorDataSource();
                }

                return this.dataQuerySource;
            }
        }

        /// <summary>
        /// Leaves Category, DeviceAttributes and Streams null, so EnqueueStreamData throws until
        /// Streams is assigned.
        /// </summary>
        public Device()
        {
        }

        public Device(string _name, string _description, ConcurrentDictionary<string, object> _deviceAttributes, DeviceCategory _category)
        {
            Name = _name;
            Description = _description;
            // A null attribute map becomes an empty one, and Streams always starts empty.
            DeviceAttributes = _deviceAttributes ?? new ConcurrentDictionary<string, object>();
            Category = _category;
            Streams = new ConcurrentDictionary<string, DeviceStream>();
        }

        /// <summary>
        /// gets the Name with Category. This is useful when creating Bindings to external devices.
        /// e.g. if adding an Element from another application it would be useful to know the particular Category of
        /// where that information is coming from.
        /// </summary>
        public string GetNameWithCategory()
        {
            // For a category displayed as "Modbus TCP" and a device named "Pump1", this yields
            // "Modbus TCP - Pump1".
            return this.Category.Display + " - " + this.Name;
        }

        /// <summary>
        /// fetches a device atribute
        /// </summary>
        public string GetDeviceAttribute(string key)
        {
            // Returns the text "Not found" when the map is null or the key is absent, so a stored
            // value with that same text cannot be told apart from a miss.
            var val = "Not found";
            if (DeviceAttributes != null && DeviceAttributes.ContainsKey(key))
            {
                val = DeviceAttributes[key].ToString();
            }
            return val;
        }

        /// <summary>
        /// Tried to enqueue DeviceStream Data
        /// </summary>
        public bool EnqueueStreamData(string _streamName, StreamData _data)
        {
            // DateTime.MinValue counts as unset and is replaced with local time on the caller's
            // object itself, before the stream check.
            if (_data.Timestamp == DateTime.MinValue)
            {
                _data.Timestamp = DateTime.Now;
            }

            // Returns false for an unknown stream or one without queues, and nothing is stored.
            if (!Streams.ContainsKey(_streamName) || Streams[_streamName].DataQueues == null)
            {
                return false;
            }
            // Queues a copy, so later changes to the caller's object do not alter the queued
            // entry.
            var dataObj = new StreamData(_data.Timestamp, _data.Value, _data.Quality, _data.Forced);

            // While the stream's queues are forced, LastStreamData keeps its previous value, but
            // the data is still queued.
            if (!Streams[_streamName].DataQueues.Forced)
            {
                Streams[_streamName].LastStreamData = dataObj;
            }

            Streams[_streamName].DataQueues.Enqueue(dataObj);
            return true;
        }
    }
}
