/*
 * Flattens an rIoTConfig into sorted dictionaries keyed by strings, or by a tuple for generic
 * categories. Devices, server properties, REST endpoints, snapshot groups and stream mapping
 * groups are wrapped in their equality objects, so every nested collection also enumerates in key
 * order. The constructor fills the sections one after another, each in its own try block, so the
 * first failing section aborts construction with a message naming that section. Event criteria,
 * transmission criteria, scripts and generic categories are added unwrapped.
 */
using System;
using System.Collections.Generic;
using rIoTShared.EventCriteria;
using rIoTShared.Config;
using rIoTShared.Generic;
using rIoTShared.RestApi;
using rIoTShared.SnapshotGroups;
using rIoTShared.StreamMappingGroups;

namespace rIoTShared.JsonClassObjects.ConfigEqualityObjects
{
    [Serializable]
    public class SortedrIoTConfig
    {

        #region Structures

        public SortedDictionary<string, DeviceEqualityObject> SortedClientDevices { get; set; }
        public SortedDictionary<string, ServerPropertiesEqualityObject> SortedServerProperties { get; set; }
        /// <summary>
        /// Tuple keys compare Display first and then IsClient, with false before true. A client
        /// category and a server category with the same Display therefore get separate, adjacent
        /// entries.
        /// </summary>
        public SortedDictionary<Tuple<string,bool>, GenericBase> SortedGenericCategories { get; set; }
        public SortedDictionary<string, RestEndpointEqualityObject> SortedRestEndpoints { get; set; }
        public SortedDictionary<string, EventCriteriaBase> SortedEventCriterias { get; set; }
        public SortedDictionary<string, TransmissionCriteria> SortedTransmissionCriterias { get; set; }
        public SortedDictionary<string, rIoTScript> SortedScripts { get; set; }
        public SortedDictionary<string, SnapshotGroupEqualityObject> SortedSnapshotGroups { get; set; }
        public SortedDictionary<string, StreamMappingGroupEqualityObject> SortedStreamMappingGroups { get; set; }
        public ErrorProperties ErrorProperties { get; set; }
        public MiscProperties MiscProperties { get; set; }
        public WebProperties WebProperties { get; set; }

        #endregion

        #region Methods

        public SortedrIoTConfig(rIoTConfig _config)
        {
            // since our dictionaries don't serialize properly in json.net, throw them into sorted dictionaries
            // and serialize them instead

            try
            {
                this.SortedClientDevices = new SortedDictionary<string, DeviceEqualityObject>();
                // The source holds devices without keys, so the sorted key is computed here from
                // each device.
                foreach (Device device in _config.ClientDeviceList)
                {
                    // Two devices that produce the same GetNameWithCategory key make Add throw,
                    // and the catch below rewraps that exception.
                    this.SortedClientDevices.Add(device.GetNameWithCategory(), new DeviceEqualityObject(device));
                }
            }
            catch(Exception ex)
            {
                // The new exception keeps only the message text; the original exception type and
                // stack trace are not attached as InnerException.
                throw new Exception("Error adding a client device to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedServerProperties = new SortedDictionary<string, ServerPropertiesEqualityObject>();
                foreach (KeyValuePair<DeviceCategory, ServerProperties> kvp in _config.ServerDeviceProperties)
                {
                    // Server properties are keyed by the category's Display text alone.
                    this.SortedServerProperties.Add(kvp.Key.Display, new ServerPropertiesEqualityObject(kvp.Value));
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding a server properties to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedGenericCategories = new SortedDictionary<Tuple<string, bool>, GenericBase>();
                foreach (KeyValuePair<DeviceCategory, GenericBase> kvp in _config.AllGenericDeviceCategories)
                {
                    this.SortedGenericCategories.Add(new Tuple<string, bool>(kvp.Key.Display, kvp.Key.IsClient), kvp.Value);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding a generic category to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedRestEndpoints = new SortedDictionary<string, RestEndpointEqualityObject>();
                foreach (RestEndpoint restEndpoint in _config.RestEndpointList)
                {
                    // Endpoints are keyed by GetNameWithTemplate rather than by Name alone.
                    this.SortedRestEndpoints.Add(restEndpoint.GetNameWithTemplate(), new RestEndpointEqualityObject(restEndpoint));
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding a REST endpoint to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedEventCriterias = new SortedDictionary<string, EventCriteriaBase>();
                foreach(EventCriteriaBase eventCriteria in _config.EventCriteriaList)
                {
                    // Criteria are keyed by GetNameWithType and stored as the same objects, not as
                    // clones.
                    this.SortedEventCriterias.Add(eventCriteria.GetNameWithType(), eventCriteria);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding an event criteria to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedTransmissionCriterias = new SortedDictionary<string, TransmissionCriteria>();
                // This section and the three after it iterate the source dictionaries' Values and
                // re-key each item by its Name. An item whose Name differs from its source key is
                // stored under its Name, and two items sharing a Name make Add throw.
                foreach(TransmissionCriteria transmissionCriteria in _config.TransmissionCriterias.Values)
                {
                    this.SortedTransmissionCriterias.Add(transmissionCriteria.Name, transmissionCriteria);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding a transmission criteria to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedScripts = new SortedDictionary<string, rIoTScript>();
                foreach(rIoTScript script in _config.Scripts.Values)
                {
                    this.SortedScripts.Add(script.Name, script);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding a script to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedSnapshotGroups = new SortedDictionary<string, SnapshotGroupEqualityObject>();
                // Each group's constructor also wraps its lead device and snapshots, so an
                // exception from any of them surfaces with the snapshot-group message.
                foreach(SnapshotGroup snapshotGroup in _config.SnapshotGroups.Values)
                {
                    this.SortedSnapshotGroups.Add(snapshotGroup.Name, new SnapshotGroupEqualityObject(snapshotGroup));
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding a snapshot group to the sorted rIoT config: " + ex.Message);
            }

            try
            {
                this.SortedStreamMappingGroups = new SortedDictionary<string, StreamMappingGroupEqualityObject>();
                foreach(StreamMappingGroup streamMappingGroup in _config.StreamMappingGroups.Values)
                {
                    // Failures inside StreamMappingGroupEqualityObject, such as while wrapping the
                    // input device, surface with the stream-mapping message.
                    this.SortedStreamMappingGroups.Add(streamMappingGroup.Name, new StreamMappingGroupEqualityObject(streamMappingGroup));
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Error adding a stream mapping group to the sorted rIoT config: " + ex.Message);
            }

            // The three property objects are assigned directly, outside any try block, and are not
            // sorted or wrapped.
            this.ErrorProperties = _config.ErrorProperties;

            this.MiscProperties = _config.MiscProperties;

            this.WebProperties = _config.WebProperties;
        
        }

        #endregion
    }
}
