/*
 * Pairs a stream mapping group with a MappingType to form one UI node, labelled from the mapping
 * type in the constructor. Equality, == and hashing use just the group and the mapping type. Two
 * wrappers over the same group and type are equal even if a public label field was changed.
 */
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class StreamMappingGroupSubTypeWrapper :IEquatable<StreamMappingGroupSubTypeWrapper>
    {
        /// <summary>
        /// Static, so every instance shares this node name, and it plays no part in equality or
        /// hashing.
        /// </summary>
        public static string UiNodeName = "streammappingsubtype";
        public StreamMappingGroup StreamMappingGroup;
        public MappingType MappingType;
        public string UiNodeText;
        
        public StreamMappingGroupSubTypeWrapper(StreamMappingGroup _streamMappingGroup, MappingType _mappingType)
        {
            StreamMappingGroup = _streamMappingGroup;
            MappingType = _mappingType;

            // Only the Email, RestEndpoint and ServerStream cases assign a label; any other
            // MappingType value leaves UiNodeText null.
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

        public bool Equals(StreamMappingGroupSubTypeWrapper other)
        {
            if (this == null || other == null)
            {
                return false;
            }
            // The group comparison uses StreamMappingGroup's == operator, so equality between
            // separate but alike group objects depends on that type.
            return StreamMappingGroup == other.StreamMappingGroup && MappingType == other.MappingType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StreamMappingGroupSubTypeWrapper);
        }

        public override int GetHashCode()
        {
            // The null check on the group keeps hashing from throwing. With no group the result is
            // 5831533 (14689 * 397) XOR the mapping type's hash.
            return unchecked(((37 * 397)
            ^ (StreamMappingGroup != null 
            ? StreamMappingGroup.GetHashCode() : 0)) * 397 
            ^ MappingType.GetHashCode());
        }


        public static bool operator ==(StreamMappingGroupSubTypeWrapper a, StreamMappingGroupSubTypeWrapper b)
        {
            // Casting to object gives a reference comparison, avoiding recursion into this
            // operator and treating two nulls as equal.
            if ((object)a == (object)b)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.StreamMappingGroup == b.StreamMappingGroup && a.MappingType == b.MappingType;
        }

        public static bool operator !=(StreamMappingGroupSubTypeWrapper a, StreamMappingGroupSubTypeWrapper b)
        {
            return !(a == b);
        }
    }
}
