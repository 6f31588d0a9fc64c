/*
 * Buffers stream samples in one bounded queue per asset id, and copies each accepted sample into
 * every queue. A forced sample puts the object into a forced state for MsToLeaveForcedStreamValues
 * milliseconds. While forced, incoming samples are not queued; only the newest one is held. When
 * Forced is cleared, that held sample is enqueued if it is not itself forced. EmptyDataQueue
 * drains one asset's queue into a list.
 */
using rIoTCommon;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace rIoTShared.DevicesAndStreams
{
    [Serializable]
    public class DeviceStreamDataQueues
    {
        private bool forced;
        public bool Forced
        {
            get
            {
                return forced;
            }
            set
            {
                // Leaving the forced state replays the held sample. The field is cleared before
                // Enqueue runs, because Enqueue would otherwise see Forced still true, store the
                // sample again and return false.
                if (forced && !value && latestDataDuringForced != null && !latestDataDuringForced.Forced)
                {
                    forced = value;
                    StreamData pending = latestDataDuringForced;
                    // Cleared before enqueuing so the same sample cannot be replayed a second
                    // time.
                    latestDataDuringForced = null;
                    Enqueue(pending);
                }
                else
                    forced = value;
            }
        }

        /// <summary>
        /// Per-queue cap. A queue that already holds 100 items skips the sample, while the other
        /// queues still receive it.
        /// </summary>
        private const int MAX_QUEUE_SIZE = 100;

        public ConcurrentDictionary<Guid, ConcurrentQueue<StreamData>> DataQueues { get; private set; }

        StreamData latestDataDuringForced;

        public DeviceStreamDataQueues()
        {
            Forced = false;
            DataQueues = new ConcurrentDictionary<Guid, ConcurrentQueue<StreamData>>();
        }

        public void CreateNewDataQueue(Guid _assetId)
        {
            // Replaces any existing queue for this id and discards the samples buffered in it.
            DataQueues[_assetId] = new ConcurrentQueue<StreamData>();
        }

        public bool Enqueue(StreamData _data)
        {
            // While forced, each new sample overwrites the held one, so only the latest survives.
            if (Forced)
            {
                latestDataDuringForced = _data;
                return false;
            }

            Forced = _data.Forced;

            // The timer is started and not awaited. When it fires, setting Forced to false
            // triggers the replay in the setter.
            if (_data.Forced)
                Task.Run(async () =>
                {
                    await Task.Delay(rIoTConfig.GRef.MiscProperties.MsToLeaveForcedStreamValues);
                    Forced = false;
                }).ConfigureAwait(false);

            // ToList takes a snapshot, so queues created during the loop do not get this sample.
            DataQueues.Values.ToList().ForEach(dq =>
            {
                if (dq.Count < MAX_QUEUE_SIZE)
                    dq.Enqueue(_data);
            });

            return true;
        }

        public bool EmptyDataQueue(Guid _assetId, out List<StreamData> _dataList)
        {
            _dataList = new List<StreamData>();

            if (!DataQueues.ContainsKey(_assetId))
                return false;

            StreamData dataPoint = null;
            // Items enqueued while draining are collected too. An unknown id returns false with an
            // empty list.
            while (!DataQueues[_assetId].IsEmpty)
            {
                if (DataQueues[_assetId].TryDequeue(out dataPoint))
                {
                    _dataList.Add(dataPoint);
                }
            }

            return true;
        }
    }
}
