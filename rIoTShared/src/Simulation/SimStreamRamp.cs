/*
 * Simulated integer stream that climbs by one each time its interval has passed and wraps back to
 * its minimum after passing its maximum. Callers poll Service to advance it and GetValue to read
 * the value.
 */
using System;

namespace rIoTShared.Simulation
{
    [Serializable]
    public class SimStreamRamp : ISimStream
    {
        #region Fields
        private string name;
        private int minValue;
        private int maxValue;
        private int intervalMs;
        private int lastServiceTimeMs;
        private int currentValue;
        #endregion

        public SimStreamRamp(SimStreamAttributes _streamAttributes)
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
            if (Environment.TickCount - lastServiceTimeMs > intervalMs)
            {
                lastServiceTimeMs = Environment.TickCount;
                // The increment happens before the compare, so maxValue itself is emitted once
                // before the wrap: with min 0 and max 3 the sequence is 0, 1, 2, 3, 0.
                if (++currentValue > maxValue)
                {
                    currentValue = minValue;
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
