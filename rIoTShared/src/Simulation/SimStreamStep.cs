/*
 * Simulated square-wave stream that starts at its minimum and flips between its minimum and
 * maximum each time its interval has passed. Service advances it and GetValue reads the value.
 */
using System;

namespace rIoTShared.Simulation
{
    [Serializable]
    public class SimStreamStep : ISimStream
    {
        #region Fields
        private string name;
        private int minValue;
        private int maxValue;
        private int intervalMs;
        private int lastServiceTimeMs;
        private int currentValue;
        #endregion

        public SimStreamStep(SimStreamAttributes _streamAttributes)
        {
            name = _streamAttributes.Name;
            minValue = _streamAttributes.MinValue;
            maxValue = _streamAttributes.MaxValue;
            intervalMs = _streamAttributes.IntervalMs;
            lastServiceTimeMs = Environment.TickCount;
            currentValue = minValue;
        }

        public bool Service()
        {
            // Only one flip happens per call even if several intervals have passed, because the
            // timestamp is reset to now rather than moved on by one interval.
            if (Environment.TickCount - lastServiceTimeMs > intervalMs)
            {
                lastServiceTimeMs = Environment.TickCount;

                // When minValue equals maxValue this branch is taken every time, so the value
                // never changes.
                if (currentValue == maxValue)
                {
                    currentValue = minValue;
                }
                else
                {
                    currentValue = maxValue;
                }
            }
            return true;
        }

        public bool GetValue(out object _value)
        {
            _value = currentValue;
            return true;
        }
    }
}
