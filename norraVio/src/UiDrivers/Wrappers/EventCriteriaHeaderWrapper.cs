/*
 * Represents a fixed header node whose name and label come from field initializers. Equals, == and
 * GetHashCode all use both strings, so two fresh instances compare equal unless one of the public
 * fields has been reassigned.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class EventCriteriaHeaderWrapper : IEquatable<EventCriteriaHeaderWrapper>
    {
        public string UiNodeName = "eventcriterias";
        public string UiNodeText = "Event Criteria";

        public bool Equals(EventCriteriaHeaderWrapper other)
        {
            // Through the overloaded ==, this test is true only when other is null, so comparing
            // against null returns false rather than throwing.
            if (this == null || other == null)
            {
                return false;
            }
            return UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EventCriteriaHeaderWrapper);
        }

        public override int GetHashCode()
        {
            // Starts from 14689 (37 * 397), XORs in the name hash, multiplies by 397 and XORs in
            // the text hash. The unchecked context lets the multiplication wrap instead of
            // throwing.
            return unchecked(((37 * 397)
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode());
        }

        public static bool operator ==(EventCriteriaHeaderWrapper a, EventCriteriaHeaderWrapper b)
        {
            // The casts to object force a reference comparison, so this check does not call this
            // operator again.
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

        public static bool operator !=(EventCriteriaHeaderWrapper a, EventCriteriaHeaderWrapper b)
        {
            return !(a == b);
        }
    }
}
