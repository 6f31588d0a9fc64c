using System;
using Newtonsoft.Json;
using rIoTCommon;
using System.Collections.Generic;

namespace rIoTShared.EventCriteria
{
    /// <summary>
    /// Emits the sample every time its value matches TriggerValue. Every matching sample fires, not
    /// only the first one after a change.
    /// </summary>
    [Serializable]
    public class EqualToValueEventCriteria : EventCriteriaBase
    {
        #region Properties

        [JsonIgnore]
        private StreamData previousData;
        public override string Name
        {
            get; set;
        }
        public override EventCriteriaBehavior Behavior
        {
            get; set;
        }
        public object TriggerValue
        {
            get; set;
        }

        public override EventCriteriaBase Clone()
        {
            // Clone copies the settings only; runtime state starts empty.
            return new EqualToValueEventCriteria(Name, Behavior, TriggerValue);
        }

        public override List<StreamData> GetEventData(StreamData _newData)
        {
            List<StreamData> events = null;

            // Compared as strings, so an int 5 and a string "5" match, but "5" and "5.0" do not.
            // Both values must be non-null. Returns null, not an empty list, when nothing matches.
            if (_newData.Value.ToString() == TriggerValue.ToString())
            {
                events = new List<StreamData>() { _newData };
                previousData = _newData;
            }

            return events;
        }

        public override EventCriteriaType Type
        {
            get;
        } = EventCriteriaType.EqualToValue;

        #endregion Properties

        #region Constructors

        public EqualToValueEventCriteria(string _name, EventCriteriaBehavior _behavior, object _triggerValue)
        {
            this.Name = _name;
            this.Behavior = _behavior;
            this.TriggerValue = _triggerValue;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Seed is 37 * 397 = 14689. Each field is mixed by multiplying by 397 and XOR-ing,
        /// wrapping on overflow in the default unchecked context. Only Type and Name are mixed in,
        /// as Equals compares only those, so criteria that differ in Behavior or TriggerValue hash
        /// alike.
        /// </summary>
        public override int GetCustomHashCode()
        {
            return ((((37 * 397) ^ Type.GetHashCode())
                 * 397) ^ (Name != null ? Name.GetHashCode() : 0));
        }

        #endregion Methods
    }
}
