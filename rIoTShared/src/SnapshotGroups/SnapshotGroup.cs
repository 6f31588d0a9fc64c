using rIoTShared.EventCriteria;
using System;
using System.Collections.Concurrent;

namespace rIoTShared.SnapshotGroups
{
    [Serializable]
    public class SnapshotGroup : IEquatable<SnapshotGroup>
    {
        public string Name { get; set; }

        public Device LeadClientDevice { get; set; }

        public DeviceStream LeadClientStream { get; set; }

        public EventCriteriaBase EventCriteria { get; set; }

        public ConcurrentDictionary<string, Snapshot> Snapshots { get; set; }

        public Guid DataQueueId { get; set; }

        /// <summary>
        /// Default constructor for json purposes
        /// </summary>
        public SnapshotGroup()
        {
        }

        /// <summary>
        /// Constructor for the snapshot group
        /// </summary>
        /// <param name="_name">Name of the snapshot group</param>
        /// <param name="_leadClientDevice">Client device leading</param>
        /// <param name="_leadClientStream">Client stream leading</param>
        /// <param name="_eventCriteria">Criteria defining event</param>
        /// <param name="_snapshots">List of snapshots - normally, but not necessarily, empty to start</param>
        public SnapshotGroup(string _name, Device _leadClientDevice, DeviceStream _leadClientStream,
            EventCriteriaBase _eventCriteria, ConcurrentDictionary<string, Snapshot> _snapshots)
        {
            Name = _name;
            LeadClientDevice = _leadClientDevice;
            LeadClientStream = _leadClientStream;
            EventCriteria = _eventCriteria;
            Snapshots = _snapshots;
            // Only this constructor assigns a new DataQueueId. The parameterless one leaves it for
            // deserialization to fill.
            DataQueueId = Guid.NewGuid();
        }

        #region Equals and Operators

        /// <summary>
        /// Equality looks at Name alone. Lead device, stream, event criteria and snapshots are
        /// ignored.
        /// </summary>
        public bool Equals(SnapshotGroup other)
        {
            if (this == null || other == null)
                return false;
            return this.Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SnapshotGroup);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply by 397 wrap on overflow instead of throwing. Like Equals,
            // the hash looks at Name alone, so it stays the same as snapshots are added or removed.
            unchecked
            {
                int hash = 37;
                hash = (hash * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                return hash;
            }
        }

        public static bool operator ==(SnapshotGroup a, SnapshotGroup b)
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

        public static bool operator !=(SnapshotGroup a, SnapshotGroup b)
        {
            return !(a == b);
        }

        #endregion
    }
}
