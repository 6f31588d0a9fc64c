/*
 * Pairs a snapshot group with a MappingType to form one UI node, and chooses the label from the
 * mapping type in the constructor. Equality, == and hashing use only the group and the mapping
 * type. The label and the static node name never affect comparison.
 */
using rIoTShared;
using rIoTShared.SnapshotGroups;
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class SnapshotGroupSubTypeWrapper : IEquatable<SnapshotGroupSubTypeWrapper>
    {
        /// <summary>
        /// Static, so it is shared by all instances and is not part of equality or the hash.
        /// </summary>
        public static string UiNodeName = "snapshotmappingtype";
        public SnapshotGroup SnapshotGroup;
        public MappingType MappingType;
        public string UiNodeText;

        public SnapshotGroupSubTypeWrapper(SnapshotGroup _snapshotGroup, MappingType _mappingType)
        {
            SnapshotGroup = _snapshotGroup;
            MappingType = _mappingType;

            // Only Email, RestEndpoint and ServerStream get a label; any other MappingType value
            // leaves UiNodeText null.
            switch (MappingType)
            {
                case MappingType.Email:
                    UiNodeText = "Email";
                    break;
                case MappingType.RestEndpoint:
                    UiNodeText = "REST Endpoint";
                    break;
                case MappingType.ServerStream:
                    UiNodeText = "Server Stream";
                    break;
            }
        }
        public bool Equals(SnapshotGroupSubTypeWrapper other)
        {
            if (this == null || other == null)
            {
                return false;
            }
            // The group is compared with SnapshotGroup's own == operator, so the result for
            // distinct but alike group objects depends on that type.
            return SnapshotGroup == other.SnapshotGroup && MappingType == other.MappingType;
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as SnapshotGroupSubTypeWrapper);
        }
        public override int GetHashCode()
        {
            // A null group contributes 0. A wrapper with no group therefore hashes to 5831533
            // (14689 * 397) XOR the mapping type's hash.
            return unchecked(((37 * 397)
            ^ (SnapshotGroup != null
            ? SnapshotGroup.GetHashCode() : 0)) * 397
            ^ MappingType.GetHashCode());
        }
        public static bool operator ==(SnapshotGroupSubTypeWrapper a, SnapshotGroupSubTypeWrapper b)
        {
            // The object casts force a reference check, so the same instance or two nulls return
            // true without recursion.
            if ((object)a == (object)b)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.SnapshotGroup == b.SnapshotGroup && a.MappingType == b.MappingType;
        }
        public static bool operator !=(SnapshotGroupSubTypeWrapper a, SnapshotGroupSubTypeWrapper b)
        {
            return !(a == b);
        }
    }
}
