/*
 * Emits an event when a numeric sample moves more than DeadbandValue away from the last emitted
 * sample. The first numeric sample only seeds previousData. After that the baseline moves only
 * when an event fires, so slow drift accumulates until it crosses the band.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using rIoTCommon;

namespace rIoTShared.EventCriteria
{
    [Serializable]
    public class DeadbandEventCriteria : EventCriteriaBase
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
        public double DeadbandValue
        {
            get; set;
        }

        public override EventCriteriaBase Clone()
        {
            return new DeadbandEventCriteria(Name, Behavior, DeadbandValue);
        }

        public override List<StreamData> GetEventData(StreamData _newData)
        {
            double newValue;
            // Only numeric samples ever become the baseline, so the double.Parse of previousData
            // below sees text that has already parsed once.
            if (!double.TryParse(_newData.Value.ToString(), out newValue))
                return null;

            List<StreamData> events = null;

            if (previousData == null)
            {
                previousData = _newData;
            }
            else
            {
                // The comparison is strict. With DeadbandValue 2 and a baseline of 10, a sample of
                // 12 gives nothing, while 12.5 fires and becomes the new baseline.
                if (previousData != null && Math.Abs(double.Parse(previousData.Value.ToString()) - newValue) > DeadbandValue)
                {
                    events = new List<StreamData>();
                    // Edge capture prepends the baseline's value and quality, stamped 1 ms before
                    // the new sample.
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

        public override EventCriteriaType Type { get; } = EventCriteriaType.Deadband;

        #endregion Properties

        #region Constructors

        public DeadbandEventCriteria(string _name, EventCriteriaBehavior _behavior, double _deadbandValue)
        {
            this.Name = _name;
            this.Behavior = _behavior;
            this.DeadbandValue = _deadbandValue;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// The hash mixes only Type and Name, so criteria that differ only in DeadbandValue or
        /// Behavior hash alike.
        /// </summary>
        public override int GetCustomHashCode()
        {
            return ((((37 * 397) ^ Type.GetHashCode())
                 * 397) ^ (Name != null ? Name.GetHashCode() : 0));
        }

        #endregion Methods
    }
}
