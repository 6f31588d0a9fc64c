using System;
using System.Collections.Concurrent;

namespace rIoTShared.SnapshotGroups
{
    [Serializable]
    public class Snapshot : IEquatable<Snapshot>
    {
        public String Name { get; set; }
        public SnapshotGroup ParentSnapshotGroup { get; set; }

        public SnapshotWindowType WindowType { get; set; }
        public int WindowSeconds { get; set; }
        public MappingType MappingType { get; set; }

        public ConcurrentDictionary<string, SnapshotMappingBase> Mappings { get; set; }

        /// <summary>
        /// Default constructor for json purposes
        /// </summary>
        public Snapshot()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_name">Name of the snapshot</param>
        /// <param name="_parentSnapshotGroup">Snapshot group this belongs to</param>
        /// <param name="_windowType">Duration or boxcar window type</param>
        /// <param name="_windowSeconds">Number of seconds in the window</param>
        /// <param name="_type">The type of action</param>
        /// <param name="_mappings">A mapping of actions</param>
        public Snapshot(string _name, SnapshotGroup _parentSnapshotGroup,
            SnapshotWindowType _windowType, int _windowSeconds, MappingType _type,
            ConcurrentDictionary<string, SnapshotMappingBase> _mappings)
        {
            Name = _name;
            ParentSnapshotGroup = _parentSnapshotGroup;
            WindowType = _windowType;
            WindowSeconds = _windowSeconds;
            MappingType = _type;
            Mappings = _mappings;
        }

        /// <summary>
        /// Returns the name of the snapshot based on its index and mapping type
        /// </summary>
        /// <param name="_index">The index of the snapshot</param>
        /// <param name="_mappingType">The mapping type</param>
        /// <returns>The name of the snapshot object, or null for an unsupported mapping type</returns>
        public static string CreateSnapshotName(int _index, MappingType _mappingType)
        {
            // The index is padded to at least three digits. Example: 7 as Email gives "Email 007",
            // and 1234 gives "Email 1234". Mapping types not listed here return null.
            switch (_mappingType)
            {
                case MappingType.Email:
                    return String.Format("Email {0}", _index.ToString("000"));
                case MappingType.RestEndpoint:
                    return String.Format("REST Endpoint {0}", _index.ToString("000"));
                case MappingType.ServerStream:
                    return String.Format("Server Stream {0}", _index.ToString("000"));
                default:
                    return null;
            }
        }

        #region Equals and Operators

        /// <summary>
        /// ParentSnapshotGroup is compared with the SnapshotGroup operator, so two parents count as
        /// the same when their names match. WindowType, WindowSeconds and Mappings take no part in
        /// equality.
        /// </summary>
        public bool Equals(Snapshot other)
        {
            if (this == null || other == null)
                return false;
            return this.Name == other.Name && this.ParentSnapshotGroup == other.ParentSnapshotGroup 
                && this.MappingType == other.MappingType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Snapshot);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply by 397 wrap on overflow instead of throwing.
            unchecked
            {
                int hash = 37;
                hash = (hash * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                hash = (hash * 397) ^ (ParentSnapshotGroup?.Name?.GetHashCode() ?? 0);
                hash = (hash * 397) ^ MappingType.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// The casts to object keep the null checks from calling this operator again. The field
        /// test mirrors Equals.
        /// </summary>
        public static bool operator ==(Snapshot a, Snapshot b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
                return false;

            // Return true if the fields match
            return a.Name == b.Name && a.ParentSnapshotGroup == b.ParentSnapshotGroup && a.MappingType == b.MappingType;
        }

        public static bool operator !=(Snapshot a, Snapshot b)
        {
            return !(a == b);
        }

        #endregion
    }
}
