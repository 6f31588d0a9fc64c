/*
 * Fires once when a numeric sample drops strictly below ThresholdValue, and rearms only after the
 * value rises above ThresholdValue plus DeadbandValue. eventTriggered holds the latched state
 * across calls. previousData holds the sample that fired or rearmed and supplies the edge point.
 * Clone resets both, so a clone starts armed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using rIoTCommon;

namespace rIoTShared.EventCriteria
{
    [Serializable]
    public class LessThanEventCriteria : EventCriteriaBase
    {
        #region Properties

        [JsonIgnore]
        private StreamData previousData = null;
        [JsonIgnore]
        bool eventTriggered = false;
        public override string Name
        {
            get; set;
        }
        public override EventCriteriaBehavior Behavior
        {
            get; set;
        }
        public double ThresholdValue
        {
            get; set;
        }
        public double DeadbandValue
        {
            get; set;
        }

        public override EventCriteriaBase Clone()
        {
            return new LessThanEventCriteria(Name, Behavior, ThresholdValue, DeadbandValue);
        }

        public override List<StreamData> GetEventData(StreamData _newData)
        {
            double newValue;
            if (!double.TryParse(_newData.Value.ToString(), out newValue))
                return null;
            List<StreamData> events = null;

            if (eventTriggered)
            {
                // With threshold 10 and deadband 2: 9 fires, 11 stays latched, 12 is still latched
                // because the test is strict, and 13 rearms silently and becomes the next edge
                // point.
                if (newValue > ThresholdValue + DeadbandValue)
                {
                    previousData = _newData;
                    eventTriggered = false;
                }
            }
            else // event not yet triggered
            {
                // The test is strict: a value equal to ThresholdValue does not fire, unlike the
                // greater-than criteria, where equality fires.
                if (newValue < ThresholdValue)
                {
                    events = new List<StreamData>();
                    // Edge capture adds the stored sample's value and quality 1 ms before the new
                    // sample. Without a stored sample, only the new sample is returned.
                    if (previousData != null && Behavior == EventCriteriaBehavior.EdgeCapture)
                    {
                        events.AddRange(new StreamData[] { new StreamData(_newData.Timestamp.AddMilliseconds(-1), previousData.Value, previousData.Quality, false), _newData });
                    }
                    else
                    {
                        events.Add(_newData);
                    }
                    previousData = _newData;
                    eventTriggered = true;
                }
            }

            return events;
        }

        public override EventCriteriaType Type { get; } = EventCriteriaType.LessThan;

        #endregion Properties

        #region Constructors

        public LessThanEventCriteria(string _name, EventCriteriaBehavior _behavior, double _thresholdValue, double _deadbandValue)
        {
            this.Name = _name;
            this.Behavior = _behavior;
            this.ThresholdValue = _thresholdValue;
            this.DeadbandValue = _deadbandValue;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// The hash ignores threshold, deadband and Behavior.
        /// </summary>
        public override int GetCustomHashCode()
        {
            return ((((37 * 397) ^ Type.GetHashCode())
                 * 397) ^ (Name != null ? Name.GetHashCode() : 0));
        }

        #endregion Methods
    }
}
