using rIoTCommon;
using rIoTShared.EventCriteria;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace norraVio.Tests
{
    public class EventCriteriaTests
    {
        static EventCriteriaBase Create(EventCriteriaType type, EventCriteriaBehavior behavior)
        {
            switch (type)
            {
                case EventCriteriaType.ChangeInValue: return new ChangeInValueEventCriteria("c", behavior);
                case EventCriteriaType.Deadband: return new DeadbandEventCriteria("c", behavior, 2);
                case EventCriteriaType.EqualToValue: return new EqualToValueEventCriteria("c", behavior, 5);
                case EventCriteriaType.GreaterThan: return new GreaterThanEventCriteria("c", behavior, 100, 5);
                case EventCriteriaType.LessThan: return new LessThanEventCriteria("c", behavior, 10, 2);
                default: return new PeriodicEventCriteria("c", behavior, 2000);
            }
        }

        /// <summary>
        /// Samples come one second apart; each sample's events are written as their values joined by
        /// commas, "_" when it emits nothing.
        /// </summary>
        [Theory]
        [InlineData(EventCriteriaType.ChangeInValue, EventCriteriaBehavior.TriggerOnAny, "1 1 2 n/a 2", "1 _ 2 _ _")]
        [InlineData(EventCriteriaType.Deadband, EventCriteriaBehavior.TriggerOnAny, "10 12 12.5 11 10.4", "_ _ 12.5 _ 10.4")]
        [InlineData(EventCriteriaType.EqualToValue, EventCriteriaBehavior.TriggerOnAny, "5 5.0 6 5", "5 _ _ 5")]
        [InlineData(EventCriteriaType.GreaterThan, EventCriteriaBehavior.TriggerOnAny, "99 100 97 101 94 101", "_ 100 _ _ _ 101")]
        [InlineData(EventCriteriaType.LessThan, EventCriteriaBehavior.TriggerOnAny, "10 9.9 11 12 12.1 9", "_ 9.9 _ _ _ 9")]
        [InlineData(EventCriteriaType.Periodic, EventCriteriaBehavior.TriggerOnAny, "a b c d e f g", "_ _ _ d _ _ g")]
        [InlineData(EventCriteriaType.ChangeInValue, EventCriteriaBehavior.EdgeCapture, "1 2", "1 1,2")]
        [InlineData(EventCriteriaType.Deadband, EventCriteriaBehavior.EdgeCapture, "10 13", "_ 10,13")]
        [InlineData(EventCriteriaType.GreaterThan, EventCriteriaBehavior.EdgeCapture, "101 94 101", "101 _ 94,101")]
        [InlineData(EventCriteriaType.LessThan, EventCriteriaBehavior.EdgeCapture, "9 13 9", "9 _ 13,9")]
        [InlineData(EventCriteriaType.Periodic, EventCriteriaBehavior.EdgeCapture, "a b c d", "_ _ _ a,d")]
        public void CriteriaEmitSamplesByTheirRule(EventCriteriaType type, EventCriteriaBehavior behavior, string samples, string expected)
        {
            EventCriteriaBase criteria = Create(type, behavior);
            DateTime start = new DateTime(2024, 1, 1, 12, 0, 0);
            var emitted = new List<string>();
            foreach (var sample in samples.Split(' ').Select((value, i) => new StreamData(start.AddSeconds(i), value)))
            {
                List<StreamData> events = criteria.GetEventData(sample);
                emitted.Add(events == null ? "_" : string.Join(",", events.Select(e => e.Value)));
                if (events != null)
                {
                    Assert.Same(sample, events.Last());
                    // An edge-capture pair puts the earlier value 1 ms before the sample.
                    Assert.All(events.Take(events.Count - 1), e => Assert.Equal(sample.Timestamp.AddMilliseconds(-1), e.Timestamp));
                }
            }
            Assert.Equal(expected, string.Join(" ", emitted));
        }

        [Fact]
        public void CriteriaEqualByNameAndTypeHashAlikeWhateverTheirSettings()
        {
            var rules = new HashSet<EventCriteriaBase>(Enum.GetValues(typeof(EventCriteriaType)).Cast<EventCriteriaType>().Select(t => Create(t, EventCriteriaBehavior.TriggerOnAny)));
            var edited = new EventCriteriaBase[] { new DeadbandEventCriteria("c", EventCriteriaBehavior.EdgeCapture, 3), new EqualToValueEventCriteria("c", EventCriteriaBehavior.EdgeCapture, 6),
                new GreaterThanEventCriteria("c", EventCriteriaBehavior.EdgeCapture, 90, 1), new LessThanEventCriteria("c", EventCriteriaBehavior.EdgeCapture, 20, 1), new PeriodicEventCriteria("c", EventCriteriaBehavior.EdgeCapture, 1000) };

            Assert.All(edited, rule => Assert.Contains(rule, rules));
        }
    }
}
