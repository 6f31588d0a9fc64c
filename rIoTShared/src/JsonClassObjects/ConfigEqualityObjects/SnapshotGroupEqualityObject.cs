/*
 * Copies a SnapshotGroup's name and lead stream. It wraps the lead device in DeviceEqualityObject
 * and each snapshot in SnapshotEqualityObject, collecting the snapshots in a SortedDictionary
 * under their source keys. Every nested collection therefore enumerates in key order.
 */
using System;
using System.Collections.Generic;
using rIoTShared.EventCriteria;
using rIoTShared.SnapshotGroups;

namespace rIoTShared.JsonClassObjects.ConfigEqualityObjects
{
    [Serializable]
    public class SnapshotGroupEqualityObject
    {

        #region Structures

        public string Name { get; set; }
        public DeviceEqualityObject LeadClientDevice { get; set; }
        public DeviceStream LeadClientStream { get; set; }
        public EventCriteriaBase EventCriteria { get; set; }
        public SortedDictionary<string, SnapshotEqualityObject> SortedSnapshots { get; set; } 

        #endregion

        #region Methods

        public SnapshotGroupEqualityObject(SnapshotGroup _snapshotGroup)
        {

            this.Name = _snapshotGroup.Name;
            // Wrapping the lead device sorts its attributes and streams as well.
            this.LeadClientDevice = new DeviceEqualityObject(_snapshotGroup.LeadClientDevice);
            this.LeadClientStream = _snapshotGroup.LeadClientStream;
            
            this.SortedSnapshots = new SortedDictionary<string, SnapshotEqualityObject>();
            // Snapshots are stored under the source dictionary's keys, not under Snapshot.Name.
            foreach(KeyValuePair<string, Snapshot> kvp in _snapshotGroup.Snapshots)
            {
                this.SortedSnapshots.Add(kvp.Key, new SnapshotEqualityObject(kvp.Value));
            }

        }

        #endregion

    }
}
