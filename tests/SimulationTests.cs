using rIoTShared.Simulation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace norraVio.Tests
{
    public class SimulationTests
    {
        /// <summary>
        /// The value after construction, then after each of the services, each one due.
        /// </summary>
        static int[] Run(ISimStream stream, int services)
        {
            var values = new List<int>();
            for (int i = 0; i <= services; i++)
            {
                if (i > 0)
                {
                    // Waits on the stream's own clock, whatever its resolution, so the 1 ms interval has passed.
                    int start = Environment.TickCount;
                    SpinWait.SpinUntil(() => Environment.TickCount - start > 2);
                    Assert.True(stream.Service());
                }
                Assert.True(stream.GetValue(out object value));
                values.Add((int)value);
            }
            return values.ToArray();
        }

        [Theory]
        [InlineData(typeof(SimStreamRamp), new[] { 0, 1, 2, 0 })]
        [InlineData(typeof(SimStreamStep), new[] { 0, 2, 0, 2 })]
        public void StreamMovesBetweenItsLimitsOncePerInterval(Type streamType, int[] expected)
        {
            var due = (ISimStream)Activator.CreateInstance(streamType, new SimStreamAttributes("s", SimType.Ramp, 0, 2, 1));
            var notDue = (ISimStream)Activator.CreateInstance(streamType, new SimStreamAttributes("s", SimType.Ramp, 0, 2, 60000));

            Assert.Equal(expected, Run(due, 3));
            Assert.Equal(new[] { 0, 0 }, Run(notDue, 1));
        }

        [Fact]
        public void RandomStreamRepeatsTheSequenceOfItsSeed()
        {
            var attributes = new SimStreamAttributes("noise", SimType.Random, 0, 10, 1) { InitialSeed = 42 };
            var expected = new Random(42);

            Assert.Equal(Enumerable.Range(0, 4).Select(_ => expected.Next(0, 10)), Run(new SimStreamRandom(attributes), 3));
        }
    }
}
