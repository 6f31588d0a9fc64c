/*
 * Fires at most once per PeriodMs of sample time, measured from the last emitted sample's
 * Timestamp rather than from wall-clock time. Values are never parsed, so samples of any value
 * type pass through. The first sample only seeds the baseline.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using rIoTCommon;

namespace rIoTShared.EventCriteria
{
    [Serializable]
    public class PeriodicEventCriteria : EventCriteriaBase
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
        public int PeriodMs
        {
            get; set;
        }
        public override EventCriteriaBase Clone()
        {
            return new PeriodicEventCriteria(Name, Behavior, PeriodMs);
        }

        public override List<StreamData> GetEventData(StreamData _newData)
        {
            List<StreamData> events = null;
            if (previousData == null)
            {
                previousData = _newData;
            }
            else
            {
                // The test is strictly greater. With PeriodMs 1000 and a baseline at 0 ms, a
                // sample at 1000 ms is dropped, while one at 1001 ms fires and becomes the
                // baseline. A timestamp earlier than the baseline gives a negative span and never
                // fires.
                if ((_newData.Timestamp - previousData.Timestamp).TotalMilliseconds > PeriodMs)
                {
                    events = new List<StreamData>();
                    // Edge capture repeats the last emitted value and quality 1 ms before the new
                    // sample.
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
            }

            return events;
        }

        public override EventCriteriaType Type { get; } = EventCriteriaType.Periodic;

        #endregion Properties

        #region Constructors

        public PeriodicEventCriteria(string _name, EventCriteriaBehavior _behavior, int _periodMs)
        {
            this.Name = _name;
            this.Behavior = _behavior;
            this.PeriodMs = _periodMs;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Only Type and Name are hashed; PeriodMs and Behavior are ignored.
        /// </summary>
        public override int GetCustomHashCode()
        {
            return ((((37 * 397) ^ Type.GetHashCode())
                 * 397) ^ (Name != null ? Name.GetHashCode() : 0));
        }

        #endregion Methods
    }
}
