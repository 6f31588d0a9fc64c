/*
 * Represents a fixed header node whose name and label are set by field initializers. Equality, ==
 * and GetHashCode all compare both strings, so any two default instances are equal and hash the
 * same, unless a public field has been reassigned.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class StreamMappingGroupHeaderWrapper  : IEquatable<StreamMappingGroupHeaderWrapper>
    {
        public string UiNodeName = "streammappinggroups";
        public string UiNodeText = "Stream Mapping Groups";

        public bool Equals(StreamMappingGroupHeaderWrapper other)
        {
            // Through the overloaded ==, this is true only when other is null, making Equals(null)
            // return false.
            if (this == null || other == null)
            {
                return false;
            }
            return UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StreamMappingGroupHeaderWrapper);
        }

        public override int GetHashCode()
        {
            // Computes ((14689 ^ name hash) * 397) ^ text hash. 14689 is 37 * 397, and unchecked
            // lets the multiplication wrap.
            return unchecked(((37 * 397)
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode());
        }

        public static bool operator ==(StreamMappingGroupHeaderWrapper a, StreamMappingGroupHeaderWrapper b)
        {
            if ((object)a == (object)b)
            {
                return true;
            }

            // Reached only for distinct references, so a single null operand means the two are
            // unequal.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.UiNodeName == b.UiNodeName && a.UiNodeText == b.UiNodeText;
        }

        public static bool operator !=(StreamMappingGroupHeaderWrapper a, StreamMappingGroupHeaderWrapper b)
        {
            return !(a == b);
        }
    }
}
