/*
 * Holds the program's whole configuration as concurrent dictionaries keyed by device category,
 * REST map template, event criteria type or name, plus several property objects, with one shared
 * instance reached through GRef. Assigning GRef runs Initialize, which fills any null collection
 * and adds an empty entry for every known category, template and criteria type, so the lookup
 * methods can index those keys directly. Read-only properties flatten or merge the dictionaries
 * into new collections on every access and are left out of data-contract serialization. DeepClone
 * copies the graph by a binary round trip, and GetSha256Hash fingerprints its JSON form for
 * VerifySha256Hash.
 */
using rIoTShared.Config;
using rIoTShared.EventCriteria;
using rIoTShared.Generic;
using rIoTShared.JsonClassObjects.ConfigEqualityObjects;
using rIoTShared.RestApi;
using rIoTShared.SnapshotGroups;
using rIoTShared.StreamMappingGroups;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace rIoTShared
{
    [Serializable]
    [DataContract]
    public class rIoTConfig
    {
        public const string rIoTConfigFileName = "config.rIoT";

        [IgnoreDataMember]
        private static rIoTConfig gRef;
        /// <summary>
        /// Setting this runs Initialize on the new instance, so a value whose stored data lacks
        /// some collections is filled in before anyone reads it; the assigned value must not be
        /// null.
        /// </summary>
        public static rIoTConfig GRef
        {
            get{ return gRef; }
            set
            {
                gRef = value;
                gRef.Initialize();
            }
        }

        [DataMember]
        public ConcurrentDictionary<DeviceCategory, ConcurrentDictionary<string, Device>> ClientDeviceDictionaries { get; set; }

        /// <summary>
        /// Builds a new list on each access by appending the devices of every client category.
        /// Adding to the returned list does not change the config, but the Device objects in it are
        /// the stored ones.
        /// </summary>
        [IgnoreDataMember]
        public List<Device> ClientDeviceList
        {
            get
            {
                List<Device> clientDeviceList = new List<Device>();
                foreach (ConcurrentDictionary<string, Device> clientDeviceDictionary in ClientDeviceDictionaries.Values)
                {
                    clientDeviceList.AddRange(clientDeviceDictionary.Values);
                }
                return clientDeviceList;
            }
        }

        [DataMember]
        public ConcurrentDictionary<DeviceCategory, ServerProperties> ServerDeviceProperties { get; set; }

        /// <summary>
        /// Same flattening as ClientDeviceList, but drawn from the Devices dictionary of each
        /// ServerProperties.
        /// </summary>
        [IgnoreDataMember]
        public List<Device> ServerDeviceList
        {
            get
            {
                List<Device> serverDeviceList = new List<Device>();
                foreach (ServerProperties serverProperties in ServerDeviceProperties.Values)
                {
                    serverDeviceList.AddRange(serverProperties.Devices.Values.ToList());
                }
                return serverDeviceList;
            }
        }

        /// <summary>
        /// Merges the client and server category maps into one new dictionary whose values are the
        /// same inner dictionaries, so adding a device through it changes the config. TryAdd keeps
        /// the first entry, so a category present in both maps keeps its client dictionary.
        /// </summary>
        [IgnoreDataMember]
        public ConcurrentDictionary<DeviceCategory, ConcurrentDictionary<string, Device>> AllDeviceCategoryDictionaries
        {
            get
            {
                ConcurrentDictionary<DeviceCategory, ConcurrentDictionary<string, Device>> allDeviceCategoryDictionaries = new ConcurrentDictionary<DeviceCategory, ConcurrentDictionary<string, Device>>();
                foreach (KeyValuePair<DeviceCategory, ConcurrentDictionary<string, Device>> clientPair in ClientDeviceDictionaries)
                {
                    allDeviceCategoryDictionaries.TryAdd(clientPair.Key, clientPair.Value);
                }
                foreach(KeyValuePair<DeviceCategory, ServerProperties> serverPair in ServerDeviceProperties)
                {
                    allDeviceCategoryDictionaries.TryAdd(serverPair.Key, serverPair.Value.Devices);
                }
                return allDeviceCategoryDictionaries;
            }
        }

        [DataMember]
        public ConcurrentDictionary<DeviceCategory, GenericClient> GenericClientDeviceCategories { get; set; }

        [DataMember]
        public ConcurrentDictionary<DeviceCategory, GenericServer> GenericServerDeviceCategories { get; set; }

        /// <summary>
        /// Same merge for the generic category objects, upcast to GenericBase; a category present
        /// in both maps keeps its client entry.
        /// </summary>
        [IgnoreDataMember]
        public ConcurrentDictionary<DeviceCategory, GenericBase> AllGenericDeviceCategories
        {
            get
            {
                ConcurrentDictionary<DeviceCategory, GenericBase> allGenericDeviceCategories = new ConcurrentDictionary<DeviceCategory, GenericBase>();
                foreach (KeyValuePair<DeviceCategory, GenericClient> clientPair in GenericClientDeviceCategories)
                {
                    allGenericDeviceCategories.TryAdd(clientPair.Key, (GenericBase)clientPair.Value);
                }
                foreach (KeyValuePair<DeviceCategory, GenericServer> serverPair in GenericServerDeviceCategories)
                {
                    allGenericDeviceCategories.TryAdd(serverPair.Key, (GenericBase)serverPair.Value);
                }
                return allGenericDeviceCategories;
            }
        }

        [DataMember]
        public ConcurrentDictionary<RestMapTemplateBase, ConcurrentDictionary<string, RestEndpoint>> RestMapTemplateDictionaries { get; set; }

        /// <summary>
        /// Flattens the endpoints of every template into a new list; EventCriteriaList below does
        /// the same for every criteria type.
        /// </summary>
        [IgnoreDataMember]
        public List<RestEndpoint> RestEndpointList
        {
            get
            {
                List<RestEndpoint> restEndpointList = new List<RestEndpoint>();
                foreach (ConcurrentDictionary<string, RestEndpoint> restMapTemplateToEndpoints in RestMapTemplateDictionaries.Values)
                {
                    restEndpointList.AddRange(restMapTemplateToEndpoints.Values);
                }
                return restEndpointList;
            }
        }

        [DataMember]
        public ConcurrentDictionary<EventCriteria.EventCriteriaType, ConcurrentDictionary<string, EventCriteria.EventCriteriaBase>> EventCriteriaTypeDictionaries { get; set; }

        [IgnoreDataMember]
        public List<EventCriteria.EventCriteriaBase> EventCriteriaList
        {
            get
            {
                List<EventCriteria.EventCriteriaBase> eventCriteriaList = new List<EventCriteria.EventCriteriaBase>();
                foreach (ConcurrentDictionary<string, EventCriteria.EventCriteriaBase> eventCriteriaTypeToCriteria in EventCriteriaTypeDictionaries.Values)
                {
                    eventCriteriaList.AddRange(eventCriteriaTypeToCriteria.Values);
                }
                return eventCriteriaList;
            }
        }

        /// <summary>
        /// Keyed by criteria name; Initialize makes sure the "default" key exists.
        /// </summary>
        [DataMember]
        public ConcurrentDictionary<string, TransmissionCriteria> TransmissionCriterias { get; set; }

        [DataMember]
        public ConcurrentDictionary<string, rIoTScript> Scripts { get; set; }

        [DataMember]
        public ConcurrentDictionary<string, object> StoredScriptObjects { get; set; }

        [DataMember]
        public ConcurrentDictionary<string, SnapshotGroup> SnapshotGroups { get; set; }

        [DataMember]
        public ConcurrentDictionary<string, StreamMappingGroup> StreamMappingGroups { get; set; }

        [DataMember]
        public ErrorProperties ErrorProperties { get; set; }

        [DataMember]
        public MiscProperties MiscProperties { get; set; }

        [DataMember]
        public WatchdogProperties WatchdogProperties { get; set; }

        [DataMember]
        public WebProperties WebProperties { get; set; }

        /// <summary>
        /// Left out of JSON. GetSha256Hash clears it for the length of its JSON serialization and
        /// sets it again afterwards.
        /// </summary>
        [JsonIgnore]
        public bool ShouldSerializeDynamicFields { get; set; } = true;
        #region Constructors
        /// <summary>
        /// Starts every collection and property object empty; the category, template and
        /// criteria-type entries come only from Initialize, which the GRef setter calls.
        /// </summary>
        public rIoTConfig()
        {
            ClientDeviceDictionaries = new ConcurrentDictionary<DeviceCategory, ConcurrentDictionary<string, Device>>();
            ServerDeviceProperties = new ConcurrentDictionary<DeviceCategory, ServerProperties>();
            GenericClientDeviceCategories = new ConcurrentDictionary<DeviceCategory, GenericClient>();
            GenericServerDeviceCategories = new ConcurrentDictionary<DeviceCategory, GenericServer>();
            RestMapTemplateDictionaries = new ConcurrentDictionary<RestMapTemplateBase, ConcurrentDictionary<string, RestEndpoint>>();
            EventCriteriaTypeDictionaries = new ConcurrentDictionary<EventCriteria.EventCriteriaType, ConcurrentDictionary<string, EventCriteria.EventCriteriaBase>>();
            TransmissionCriterias = new ConcurrentDictionary<string, TransmissionCriteria>();
            Scripts = new ConcurrentDictionary<string, rIoTScript>();
            StoredScriptObjects = new ConcurrentDictionary<string, object>();
            SnapshotGroups = new ConcurrentDictionary<string, SnapshotGroup>();
            StreamMappingGroups = new ConcurrentDictionary<string, StreamMappingGroup>();
            ErrorProperties = new ErrorProperties();
            MiscProperties = new MiscProperties();
            WatchdogProperties = new WatchdogProperties();
            WebProperties = new WebProperties();
        }
        #endregion

        /// <summary>
        /// Can be run more than once, because each step only creates what is null or adds keys that
        /// are absent, leaving existing entries and their contents as they are. It gives an
        /// instance whose stored data lacked some members the state the constructor would have
        /// given it.
        /// </summary>
        public void Initialize()
        {
            // The two device maps must exist before the category loop below adds keys to them.
            if (ClientDeviceDictionaries == null)
            {
                ClientDeviceDictionaries = new ConcurrentDictionary<DeviceCategory, ConcurrentDictionary<string, Device>>();
            }
            if (ServerDeviceProperties == null)
            {
                ServerDeviceProperties = new ConcurrentDictionary<DeviceCategory, ServerProperties>();
            }
            // Each known category gets a slot on its own side: a client category gets an empty
            // device dictionary and a server category a new ServerProperties. A category already
            // present is skipped, and a client category never reaches the server branch because of
            // the IsClient test.
            foreach (DeviceCategory deviceCategory in DeviceCategories.StaticDeviceCategories)
            {
                if (deviceCategory.IsClient && !ClientDeviceDictionaries.ContainsKey(deviceCategory))
                {
                    ClientDeviceDictionaries.TryAdd(deviceCategory, new ConcurrentDictionary<string, Device>());
                }
                else if (!deviceCategory.IsClient && !ServerDeviceProperties.ContainsKey(deviceCategory))
                {
                    ServerDeviceProperties.TryAdd(deviceCategory, new ServerProperties());
                }
            }
            if(GenericClientDeviceCategories == null)
            { 
                GenericClientDeviceCategories = new ConcurrentDictionary<DeviceCategory, GenericClient>();
            }
            if (GenericServerDeviceCategories == null)
            {
                GenericServerDeviceCategories = new ConcurrentDictionary<DeviceCategory, GenericServer>();
            }
            if (RestMapTemplateDictionaries == null)
            {
                RestMapTemplateDictionaries = new ConcurrentDictionary<RestMapTemplateBase, ConcurrentDictionary<string, RestEndpoint>>();
            }
            // Adds an empty endpoint dictionary for each template returned by
            // RestGeneral.GetMapTemplates; GetRestEndpoint relies on these keys to index without
            // checking.
            foreach (RestMapTemplateBase restMapTemplate in RestGeneral.GetMapTemplates())
            {
                if (!RestMapTemplateDictionaries.ContainsKey(restMapTemplate))
                {
                    RestMapTemplateDictionaries.TryAdd(restMapTemplate, new ConcurrentDictionary<string, RestEndpoint>());
                }
            }
            if (EventCriteriaTypeDictionaries == null)
            {
                EventCriteriaTypeDictionaries = new ConcurrentDictionary<EventCriteria.EventCriteriaType, ConcurrentDictionary<string, EventCriteria.EventCriteriaBase>>();
            }
            // One slot per EventCriteriaType enum value, so GetEventCriteria can index any enum
            // value directly.
            foreach (EventCriteria.EventCriteriaType criteriaType in Enum.GetValues(typeof(EventCriteria.EventCriteriaType)))
            {
                if (!EventCriteriaTypeDictionaries.ContainsKey(criteriaType))
                {
                    EventCriteriaTypeDictionaries.TryAdd(criteriaType, new ConcurrentDictionary<string, EventCriteria.EventCriteriaBase>());
                }
            }
            if (TransmissionCriterias == null)
            {
                TransmissionCriterias = new ConcurrentDictionary<string, TransmissionCriteria>();
            }
            // Makes sure a criteria named "default" exists, holding the parameterless
            // TransmissionCriteria settings.
            if (!TransmissionCriterias.ContainsKey("default"))
            {
                TransmissionCriterias.TryAdd("default", new TransmissionCriteria());
            }
            if (Scripts == null)
            {
                Scripts = new ConcurrentDictionary<string, rIoTScript>();
            }
            if (StoredScriptObjects == null)
            {
                StoredScriptObjects = new ConcurrentDictionary<string, object>();
            }
            if(SnapshotGroups == null)
            {
                SnapshotGroups = new ConcurrentDictionary<string, SnapshotGroup>();
            }
            if (StreamMappingGroups == null)
            {
                StreamMappingGroups = new ConcurrentDictionary<string, StreamMappingGroup>();
            }
            if (ErrorProperties == null)
            {
                ErrorProperties = new ErrorProperties();
            }
            if (MiscProperties == null)
            {
                MiscProperties = new MiscProperties();
            }
            if (WatchdogProperties == null)
            {
                WatchdogProperties = new WatchdogProperties();
            }
            if(WebProperties == null)
            {
                WebProperties = new WebProperties();
            }
        }

        #region Methods
        /// <summary>
        /// Clears the Forced flag on every stream of every client device; server devices are not
        /// visited.
        /// </summary>
        public void UnforceForcedStreams()
        {
            foreach (Device device in ClientDeviceList)
            {
                foreach (DeviceStream stream in device.Streams.Values)
                {
                    if (stream.DataQueues.Forced)
                    {
                        stream.DataQueues.Forced = false;
                    }
                }
            }
        }

        /// <summary>
        /// Matches both Display and IsClient across the merged category keys. It returns the first
        /// match found, or null and false when none matches.
        /// </summary>
        public bool GetDeviceCategory(string _display, bool _isClient, out DeviceCategory _deviceCategory)
        {
            _deviceCategory = AllDeviceCategoryDictionaries.Keys.FirstOrDefault(dc => dc.Display == _display && dc.IsClient == _isClient);
            return _deviceCategory != null;
        }

        /// <summary>
        /// Only a missing device name returns false; a category with no entry throws
        /// KeyNotFoundException from the indexer. AllDeviceCategoryDictionaries is rebuilt at each
        /// of its two uses here.
        /// </summary>
        public bool GetDevice(DeviceCategory _deviceCategory, string _deviceName, out Device _device)
        {
            _device = null;
            if (!AllDeviceCategoryDictionaries[_deviceCategory].ContainsKey(_deviceName))
            {
                return false;
            }
            _device = AllDeviceCategoryDictionaries[_deviceCategory][_deviceName];
            return true;
        }

        /// <summary>
        /// Same pattern: templates are expected to be keys after Initialize, so an unknown template
        /// throws while an unknown endpoint name returns false.
        /// </summary>
        public bool GetRestEndpoint(RestMapTemplateBase _restMapTemplate, string _endpointName, out RestEndpoint _restEndpoint)
        {
            _restEndpoint = null;
            if (!RestMapTemplateDictionaries[_restMapTemplate].ContainsKey(_endpointName))
            {
                return false;
            }
            _restEndpoint = RestMapTemplateDictionaries[_restMapTemplate][_endpointName];
            return true;
        }

        /// <summary>
        /// Every enum value is a key after Initialize, so only an unknown criteria name returns
        /// false.
        /// </summary>
        public bool GetEventCriteria(EventCriteria.EventCriteriaType _eventCriteriaType, string _eventCriteriaName, out EventCriteria.EventCriteriaBase _eventCriteria)
        {
            _eventCriteria = null;
            if (!EventCriteriaTypeDictionaries[_eventCriteriaType].ContainsKey(_eventCriteriaName))
            {
                return false;
            }
            _eventCriteria = EventCriteriaTypeDictionaries[_eventCriteriaType][_eventCriteriaName];
            return true;
        }

        /// <summary>
        /// Unlike the lookups above there is no outer key, so any missing name simply returns
        /// false.
        /// </summary>
        public bool GetSnapshotGroup(string _snapshotGroupName, out SnapshotGroup _snapshotGroup)
        {
            _snapshotGroup = null;
            if (!SnapshotGroups.ContainsKey(_snapshotGroupName))
            {
                return false;
            }
            _snapshotGroup = SnapshotGroups[_snapshotGroupName];
            return true;
        }

        /// <summary>
        /// Binary-serializes this instance into memory and reads it back, which gives a separate
        /// object graph with the same contents. Every object in the graph must be marked
        /// [Serializable], or Serialize throws. The copy is not assigned through GRef, so
        /// Initialize does not run on it.
        /// </summary>
        public rIoTConfig DeepClone()
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, this);
                // Rewinds so that Deserialize reads from the start of what was just written.
                ms.Position = 0;

                return (rIoTConfig)formatter.Deserialize(ms);
            }
        }

        /// <summary>
        /// Returns true with a 64-character lowercase hex SHA-256 of the JSON form of a
        /// SortedrIoTConfig built from this config, or false with the exception text if anything
        /// throws.
        /// </summary>
        public bool GetSha256Hash(out string _hash, out string _errorMessage)
        {
            _hash = null;
            _errorMessage = null;
            try
            {
                using (SHA256 sha256 = SHA256.Create())
                {
                    ShouldSerializeDynamicFields = false;
                    // These settings fix the text that is hashed: no indentation, $type names with
                    // short assembly names on every object, and $id/$ref markers for repeated
                    // objects. Changing any of them changes every hash.
                    string rIoTConfigWithoutOrderString = JsonConvert.SerializeObject(new SortedrIoTConfig(this), new JsonSerializerSettings()
                    {
                        Formatting = Formatting.None,
                        ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                        PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                        TypeNameHandling = TypeNameHandling.Objects,
                        TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
                    });
                    // Hashes the UTF-8 bytes of the JSON string, so the result depends on its
                    // exact characters, including the order of properties in the output.
                    byte[] data = sha256.ComputeHash(Encoding.UTF8.GetBytes(rIoTConfigWithoutOrderString));
                    StringBuilder builder = new StringBuilder();
                    // "x2" pads each byte to two lowercase digits, so 10 becomes "0a" and the 32
                    // bytes always give 64 characters.
                    for (int i = 0; i < data.Length; i++)
                    {
                        builder.Append(data[i].ToString("x2"));
                    }
                    ShouldSerializeDynamicFields = true;
                    _hash = builder.ToString();
                    return true;
                }
            }
            catch (Exception e)
            {
                _errorMessage = "There was an error computing the sorted config's SHA-256 hash. Config may be corrupted. " + e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Recomputes the hash and compares ordinally, ignoring case, so upper-case hex also
        /// matches. It returns false when hashing fails, when the hashes differ, or when _hash is
        /// null.
        /// </summary>
        public bool VerifySha256Hash(string _hash)
        {
            string comparisonHash, errorMessage;
            if (!GetSha256Hash(out comparisonHash, out errorMessage))
            {
                return false;
            }
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;
            if (comparer.Compare(comparisonHash, _hash) == 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
