/*
 * Copies a Snapshot's name, window settings and mapping type, and re-keys its mappings into a
 * SortedDictionary so they enumerate in key order. The mapping objects are added as they are, not
 * wrapped.
 */
using System;
using System.Collections.Generic;
using rIoTShared.SnapshotGroups;

namespace rIoTShared.JsonClassObjects.ConfigEqualityObjects
{
    [Serializable]
    public class SnapshotEqualityObject
    {

        #region Structures

        public string Name { get; set; }
        public SnapshotWindowType WindowType { get; set; }
        public int WindowSeconds { get; set; }
        public MappingType MappingType { get; set; }
        public SortedDictionary<string, SnapshotMappingBase> SortedMappings { get; set; }

        #endregion

        #region Methods

        public SnapshotEqualityObject(Snapshot _snapshot)
        {

            this.Name = _snapshot.Name;
            this.WindowType = _snapshot.WindowType;
            this.WindowSeconds = _snapshot.WindowSeconds;
            this.MappingType = _snapshot.MappingType;

            this.SortedMappings = new SortedDictionary<string, SnapshotMappingBase>();
            // Keys come from the snapshot's Mappings; a null or repeated key makes Add throw.
            foreach(KeyValuePair<string, SnapshotMappingBase> kvp in _snapshot.Mappings)
            {
                this.SortedMappings.Add(kvp.Key, kvp.Value);
            }

        }

        #endregion

    }
}
