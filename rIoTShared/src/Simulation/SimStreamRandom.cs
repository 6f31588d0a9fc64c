/*
 * Simulated integer stream that replaces its value with a new pseudo-random draw each time its
 * interval has passed. Service advances it and GetValue reads it, and the seeded generator repeats
 * its sequence for the same InitialSeed.
 */
using System;

namespace rIoTShared.Simulation
{
    [Serializable]
    public class SimStreamRandom : ISimStream
    {
        #region Fields
        private string name;
        private int minValue;
        private int maxValue;
        private int intervalMs;
        private int lastServiceTimeMs;
        private int currentValue;
        private Random randomGenerator;
        #endregion

        public SimStreamRandom(SimStreamAttributes _streamAttributes)
        {
            name = _streamAttributes.Name;
            minValue = _streamAttributes.MinValue;
            maxValue = _streamAttributes.MaxValue;
            intervalMs = _streamAttributes.IntervalMs;
            randomGenerator = new Random(_streamAttributes.InitialSeed);
            lastServiceTimeMs = Environment.TickCount;
            // Random.Next excludes its upper bound, so values run from minValue to maxValue - 1.
            // Equal bounds always give minValue, and a minimum above the maximum throws.
            currentValue = randomGenerator.Next(minValue, maxValue);
        }

        public bool Service()
        {
            if (Environment.TickCount - lastServiceTimeMs > intervalMs)
            {
                lastServiceTimeMs = Environment.TickCount;
                currentValue = randomGenerator.Next(minValue, maxValue);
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
