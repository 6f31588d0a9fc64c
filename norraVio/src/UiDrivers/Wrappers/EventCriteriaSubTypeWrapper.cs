/*
 * Wraps one EventCriteriaType value as a UI node whose label is built from the enum member's name
 * when the object is constructed. Equality and == compare the type, the fixed node name and the
 * label, and GetHashCode mixes the same three fields. Equal instances therefore hash alike.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class EventCriteriaSubTypeWrapper : IEquatable<EventCriteriaSubTypeWrapper>
    {
        public string UiNodeName = "eventcriteriatype";
        public rIoTShared.EventCriteria.EventCriteriaType EventCriteriaType;
        public string UiNodeText;

        public EventCriteriaSubTypeWrapper(rIoTShared.EventCriteria.EventCriteriaType _eventCriteriaType)
        {
            EventCriteriaType = _eventCriteriaType;
            // Enum.GetName returns the declared member name for the value. That name goes to
            // SplitCamelCase with false, so the stored label is whatever that helper produces.
            UiNodeText = rIoTUi.UtilityMethods.SplitCamelCase(Enum.GetName(typeof(rIoTShared.EventCriteria.EventCriteriaType), _eventCriteriaType), false);
        }

        public bool Equals(EventCriteriaSubTypeWrapper other)
        {
            if (this == null || other == null)
            {
                return false;
            }
            // The label is derived from the type, so constructed instances that agree on type also
            // agree on label, unless a public field is changed later.
            return EventCriteriaType == other.EventCriteriaType && UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EventCriteriaSubTypeWrapper);
        }

        public override int GetHashCode()
        {
            // Folds in each field in turn: it multiplies the running value by 397 and XORs in the
            // next field's hash, starting from 14689 (37 * 397).
            return unchecked(((37 * 397)
            ^ EventCriteriaType.GetHashCode()) * 397
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode();
        }

        public static bool operator ==(EventCriteriaSubTypeWrapper a, EventCriteriaSubTypeWrapper b)
        {
            if ((object)a == (object)b)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            // This applies the same three-field test as Equals, so == and Equals give the same
            // answer for non-null operands.
            return a.EventCriteriaType == b.EventCriteriaType && a.UiNodeName == b.UiNodeName && a.UiNodeText == b.UiNodeText;
        }

        public static bool operator !=(EventCriteriaSubTypeWrapper a, EventCriteriaSubTypeWrapper b)
        {
            return !(a == b);
        }
    }
}
