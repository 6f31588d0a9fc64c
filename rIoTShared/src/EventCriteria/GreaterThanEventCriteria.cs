/*
 * Fires once when a numeric sample reaches ThresholdValue, then stays silent until the value falls
 * below ThresholdValue minus DeadbandValue, which rearms it. eventTriggered carries this
 * hysteresis between calls. previousData holds the sample that fired or rearmed, and that sample
 * becomes the edge point. Clone copies settings only, so a clone starts armed with no edge point.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using rIoTCommon;

namespace rIoTShared.EventCriteria
{
    [Serializable]
    public class GreaterThanEventCriteria : EventCriteriaBase
    {
        #region Properties

        [JsonIgnore]
        StreamData previousData = null;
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
            return new GreaterThanEventCriteria(Name, Behavior, ThresholdValue, DeadbandValue);
        }

        public override List<StreamData> GetEventData(StreamData _newData)
        {
            double newValue;
            if (!double.TryParse(_newData.Value.ToString(), out newValue))
                return null;
            List<StreamData> events = null;

            if (eventTriggered)
            {
                // Rearming emits nothing but stores the sample, so the next trigger's edge point
                // carries it. With threshold 50 and deadband 5: 50 fires, 46 stays latched, 44
                // rearms, and 51 fires again.
                if (newValue < ThresholdValue - DeadbandValue)
                {
                    previousData = _newData;
                    eventTriggered = false;
                }
            }
            else // event not yet triggered
            {
                // The test is inclusive, so a value equal to ThresholdValue fires.
                if (newValue >= ThresholdValue)
                {
                    events = new List<StreamData>();
                    // The first trigger of an instance has no stored sample, so it yields only the
                    // new sample even under edge capture.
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

        public override EventCriteriaType Type { get; } = EventCriteriaType.GreaterThan;

        #endregion Properties

        #region Constructors

        public GreaterThanEventCriteria(string _name, EventCriteriaBehavior _behavior, double _thresholdValue, double _deadbandValue)
        {
            this.Name = _name;
            this.Behavior = _behavior;
            this.ThresholdValue = _thresholdValue;
            this.DeadbandValue = _deadbandValue;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Only Type and Name are hashed; threshold, deadband and Behavior do not affect the
        /// result.
        /// </summary>
        public override int GetCustomHashCode()
        {
            return ((((37 * 397) ^ Type.GetHashCode())
                 * 397) ^ (Name != null ? Name.GetHashCode() : 0));
        }

        #endregion Methods
    }
}
