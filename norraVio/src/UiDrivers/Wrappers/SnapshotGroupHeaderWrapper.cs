/*
 * Represents a fixed header node whose two strings come from field initializers. Equals, == and
 * GetHashCode all rely on both strings, so fresh instances are equal unless a public field has
 * been reassigned.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class SnapshotGroupHeaderWrapper : IEquatable<SnapshotGroupHeaderWrapper>
    {
        public string UiNodeName = "snapshotgroups";
        public string UiNodeText = "Snapshot Groups";

        public bool Equals(SnapshotGroupHeaderWrapper other)
        {
            // Because == is overloaded, this is true only for a null other, so comparing with null
            // yields false.
            if (this == null || other == null)
            {
                return false;
            }
            return UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SnapshotGroupHeaderWrapper);
        }

        public override int GetHashCode()
        {
            // Starts at 14689 (37 * 397), XORs in the name hash, multiplies by 397, then XORs in
            // the text hash. unchecked lets the product overflow silently.
            return unchecked(((37 * 397)
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode());
        }

        public static bool operator ==(SnapshotGroupHeaderWrapper a, SnapshotGroupHeaderWrapper b)
        {
            if ((object)a == (object)b)
            {
                return true;
            }

            // This is reached only when the references differ, so exactly one null operand means
            // the two are not equal.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.UiNodeName == b.UiNodeName && a.UiNodeText == b.UiNodeText;
        }

        public static bool operator !=(SnapshotGroupHeaderWrapper a, SnapshotGroupHeaderWrapper b)
        {
            return !(a == b);
        }
    }
}
