/*
 * Emits events whenever a numeric sample's value differs from the previous one, and keeps the last
 * changed sample as per-instance state. Calls must come in sample order on one instance per
 * stream, since each call reads and replaces that baseline. Clone copies only Name and Behavior,
 * so a clone starts without a baseline.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using rIoTCommon;

namespace rIoTShared.EventCriteria
{
    [Serializable]
    public class ChangeInValueEventCriteria : EventCriteriaBase
    {
        #region Properties

        [JsonIgnore]
        private StreamData previousData = null;
        public override string Name
        {
            get; set;
        }
        public override EventCriteriaBehavior Behavior
        {
            get; set;
        }

        public override EventCriteriaBase Clone()
        {
            return new ChangeInValueEventCriteria(Name, Behavior);
        }

        public override List<StreamData> GetEventData(StreamData _newData)
        {
            double newValueDbl;
            // Non-numeric samples return null and leave the baseline unchanged. A change is judged
            // on the string forms, so "5" followed by "5.0" counts as a change.
            if (!double.TryParse(_newData.Value.ToString(), out newValueDbl))
                return null;
            List<StreamData> events = null;
            if (previousData == null || _newData.Value.ToString() != previousData.Value.ToString())
            {
                events = new List<StreamData>();
                // Once a baseline exists, edge capture adds the old value and quality stamped 1 ms
                // before the new sample. For example, 3 and then 7 at t=5000 ms yields 3 at 4999
                // ms and 7 at 5000 ms.
                if (Behavior == EventCriteriaBehavior.EdgeCapture && previousData != null)
                {
                    events.AddRange(new StreamData[] { new StreamData(_newData.Timestamp.AddMilliseconds(-1), previousData.Value, previousData.Quality, false), _newData });
                    
                }
                else
                {
                    events.Add(_newData);
                }
                
                previousData = _newData;
            }

            return events;
        }

        public override EventCriteriaType Type { get; } = EventCriteriaType.ChangeInValue;

        #endregion Properties

        #region Constructors

        public ChangeInValueEventCriteria(string _name, EventCriteriaBehavior _behavior)
        {
            this.Name = _name;
            this.Behavior = _behavior;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Only Type and Name feed the hash: (14689 ^ Type hash) * 397, with unchecked wraparound,
        /// XOR Name's hash, or 0 for a null Name.
        /// </summary>
        public override int GetCustomHashCode()
        {
            return ((((37 * 397) ^ Type.GetHashCode()) 
                 * 397) ^ (Name != null ? Name.GetHashCode() : 0));
        }

        #endregion Methods
    }
}
