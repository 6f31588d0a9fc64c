/*
 * Holds the named settings that control when queued events are sent, how many can queue, and how
 * sends are retried. IsReadyToTransmitEvents turns the first two into a send decision, and Clone
 * gives a separate copy through the full constructor.
 */
using System;

namespace rIoTShared
{
    [Serializable]
    public class TransmissionCriteria
    {
        #region Properties
        public string Name { get; set; }
        public int SecondsAfterFirstEventToSend { get; set; }
        public int MaxNumEventsInEventsQueue { get; set; }
        public int MaxNumEventsInTransmissionQueue { get; set; }
        public bool IsCircularBuffer { get; set; }
        public int RetryGapPeriod { get; set; }
        public int MaxTimesToRetry { get; set; }
        public int SosPeriod { get; set; }
        #endregion

        public TransmissionCriteria Clone()
        {
            return new TransmissionCriteria(Name, SecondsAfterFirstEventToSend, MaxNumEventsInEventsQueue, MaxNumEventsInTransmissionQueue, IsCircularBuffer, RetryGapPeriod, MaxTimesToRetry, SosPeriod);
        }

        /// <summary>
        /// Ready as soon as the count reaches MaxNumEventsInEventsQueue; below that, ready once
        /// SecondsAfterFirstEventToSend have passed since the first event. With the defaults 10 and
        /// 2, three events queued 1.5 s ago give false, at 2.0 s they give true, and ten events
        /// give true at once.
        /// </summary>
        public bool IsReadyToTransmitEvents(int _eventCount, DateTime _firstEventTimestamp)
        {
            if (_eventCount < MaxNumEventsInEventsQueue)
            {
                // The timestamp is compared against DateTime.Now, so it should be local time,
                // because DateTime subtraction ignores DateTimeKind.
                return (DateTime.Now - _firstEventTimestamp).TotalSeconds >= SecondsAfterFirstEventToSend;
            }
            return true;
        }

        #region Constructors
        public TransmissionCriteria()
        {
            // rIoTConfig.Initialize stores an instance with these values under the key "default".
            Name = "default";
            SecondsAfterFirstEventToSend = 2;
            MaxNumEventsInEventsQueue = 10;
            MaxNumEventsInTransmissionQueue = 100;
            IsCircularBuffer = true;
            RetryGapPeriod = 10;
            MaxTimesToRetry = 5;
            SosPeriod = 300;
        }

        public TransmissionCriteria(string _name, int _secondsAfterFirstEventToSend, int _maxNumEventsInEventsQueue, int _maxNumEventsInTransmissionQueue, bool _isCircularBuffer, int _retryGapPeriod, int _maxTimesToRetry, int _sosPeriod)
        {
            Name = _name;
            SecondsAfterFirstEventToSend = _secondsAfterFirstEventToSend;
            MaxNumEventsInEventsQueue = _maxNumEventsInEventsQueue;
            MaxNumEventsInTransmissionQueue = _maxNumEventsInTransmissionQueue;
            IsCircularBuffer = _isCircularBuffer;
            RetryGapPeriod = _retryGapPeriod;
            MaxTimesToRetry = _maxTimesToRetry;
            SosPeriod = _sosPeriod;
        }
        #endregion
    }
}
