/*
 * Abstract base for event criteria. Subclasses supply the type, name, behavior, cloning, event
 * extraction from new stream data and a hash code. The base adds display strings and treats two
 * criteria as the same when their name and type match, through Equals and the == and != operators.
 */
using rIoTCommon;
using System;
using System.Collections.Generic;

namespace rIoTShared.EventCriteria
{
    [Serializable]
    public abstract class EventCriteriaBase : IEventCriteria, IEquatable<IEventCriteria>
    {
        /// <summary>
        /// Criteria types that apply only to numeric data; this static list is shared by all
        /// instances.
        /// </summary>
        public static List<EventCriteriaType> NumericOnlyEventCriteria =
            new List<EventCriteriaType> { EventCriteriaType.Deadband, EventCriteriaType.GreaterThan, EventCriteriaType.LessThan };

        public abstract EventCriteriaType Type { get; }
        public abstract string Name { get; set; }
        public abstract EventCriteriaBehavior Behavior { get; set; }


        public abstract EventCriteriaBase Clone();
        public abstract List<StreamData> GetEventData(StreamData _newData);
        public abstract int GetCustomHashCode();

        public string GetNameWithType()
        {
            // Example: a GreaterThan criterion named Temp yields "GreaterThan - Temp".
            return this.GetTypeDisplayString() + " - " + this.Name;
        }

        public string GetTypeDisplayString()
        {
            return Enum.GetName(typeof(EventCriteriaType), this.Type);
        }

        public string GetBehaviorDisplayString()
        {
            return Enum.GetName(typeof(EventCriteriaBehavior), this.Behavior);
        }

        /// <summary>
        /// Behavior and subclass settings are not compared.
        /// </summary>
        public bool Equals(IEventCriteria other)
        {
            if (this == null || other == null)
            {
                return false;
            }

            return (this.Name == other.Name && this.Type == other.Type);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IEventCriteria);
        }

        public override int GetHashCode()
        {
            // The hash comes from each subclass's GetCustomHashCode.
            return this.GetCustomHashCode();
        }

        public static bool operator ==(EventCriteriaBase a, EventCriteriaBase b)
        {
            // Both arguments being null also counts as equal.
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (Object.ReferenceEquals(a, null) || Object.ReferenceEquals(b, null))
                return false;

            return (a.Name == b.Name && a.Type == b.Type);
        }

        public static bool operator !=(EventCriteriaBase a, EventCriteriaBase b)
        {
            return !(a == b);
        }
    }
}
