using System;

namespace rIoTShared.SnapshotGroups
{
    /// <summary>
    /// This class represents abstract a snapshot object
    /// </summary>
    [Serializable]
    public abstract class SnapshotMappingBase : ISnapshotMapping, IEquatable<ISnapshotMapping>
    {
        public abstract MappingType Type { get; }

        public abstract String Name { get; set; }

        public abstract Snapshot ParentSnapshot { get; set; }

        public abstract Device InputClientDevice { get; set; }

        public abstract Guid DataQueueId { get; set; }

        public abstract DeviceStream InputClientStream { get; set; }

        /// <summary>
        /// Default constructor for json purposes
        /// </summary>
        public SnapshotMappingBase()
        {
        }

        #region Equals and Operators

        /// <summary>
        /// Two mappings match when both Type and Name match. Other members are ignored, and any
        /// ISnapshotMapping is accepted.
        /// </summary>
        public bool Equals(ISnapshotMapping other)
        {
            if (this == null || other == null)
                return false;
            return this.Type == other.Type && this.Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ISnapshotMapping);
        }

        /// <summary>
        /// Hashing is left to each subclass through GetCustomHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            return GetCustomHashCode();
        }

        /// <summary>
        /// The casts to object keep the null checks from calling this operator again.
        /// </summary>
        public static bool operator ==(SnapshotMappingBase a, SnapshotMappingBase b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
                return false;

            // Return true if the fields match
            return a.Type == b.Type && a.Name == b.Name;
        }

        public static bool operator !=(SnapshotMappingBase a, SnapshotMappingBase b)
        {
            return !(a == b);
        }

        #endregion

        #region ABSTRACT METHODS
        /// <summary>
        /// Every concrete mapping must supply its own hash, because GetHashCode forwards here.
        /// </summary>
        public abstract int GetCustomHashCode();
        #endregion
    }
}
