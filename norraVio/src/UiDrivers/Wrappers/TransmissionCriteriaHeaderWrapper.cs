/*
 * Represents a fixed header node whose name and label come from field initializers. Equals, == and
 * GetHashCode all use both strings, so fresh instances compare equal and produce the same hash
 * unless a public field has been reassigned.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class TransmissionCriteriaHeaderWrapper : IEquatable<TransmissionCriteriaHeaderWrapper>
    {
        public string UiNodeName = "transmissioncriterias";
        public string UiNodeText = "Transmission Criteria";

        public bool Equals(TransmissionCriteriaHeaderWrapper other)
        {
            // With == overloaded, this condition is true only for a null other, so Equals(null)
            // returns false rather than throwing.
            if (this == null || other == null)
            {
                return false;
            }
            return UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TransmissionCriteriaHeaderWrapper);
        }

        public override int GetHashCode()
        {
            // Begins at 14689 (37 * 397), XORs in the name hash, multiplies by 397, and XORs in
            // the text hash. unchecked permits wrap-around.
            return unchecked(((37 * 397)
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode());
        }
        public static bool operator ==(TransmissionCriteriaHeaderWrapper a, TransmissionCriteriaHeaderWrapper b)
        {
            // The casts to object make this a reference comparison, so identical references or two
            // nulls return true at once.
            if ((object)a == (object)b)
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.UiNodeName == b.UiNodeName && a.UiNodeText == b.UiNodeText;
        }

        public static bool operator !=(TransmissionCriteriaHeaderWrapper a, TransmissionCriteriaHeaderWrapper b)
        {
            return !(a == b);
        }
    }
}
