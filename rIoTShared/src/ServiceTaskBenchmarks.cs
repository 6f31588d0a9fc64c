/*
 * Keeps running averages of four task durations in milliseconds. Each update adds the sample to a
 * total and a count, then publishes the truncated integer average. Each published value is -1
 * until its first update. A static shared instance is excluded from JSON.
 */
using Newtonsoft.Json;
using System;

namespace rIoTShared
{
    [Serializable]
    public class ServiceTaskBenchmarks
    {
        public long ClientInterfaceMs { get; set; } = -1;
        public long ScriptingMs { get; set; } = -1;
        public long SnapshotGroupMs { get; set; } = -1;
        public long StreamMappingGroupMs { get; set; } = -1;

        // Client Interface
        private long totalClientInterfaceMs;
        private int numberClientInterfaceUpdates;

        public void UpdateClientInterfaceMs(long _ms)
        {
            // The reset fires on the call after the count passes 10000. The 10002nd call therefore
            // restarts the average with a single sample.
            if (numberClientInterfaceUpdates > 10000)
            {
                totalClientInterfaceMs = 0;
                numberClientInterfaceUpdates = 0;
            }

            totalClientInterfaceMs = totalClientInterfaceMs + _ms;
            numberClientInterfaceUpdates += 1;

            // Integer division truncates: a total of 5 ms over 2 updates publishes 2.
            ClientInterfaceMs = totalClientInterfaceMs / numberClientInterfaceUpdates;
        }

        // Scripting
        private long totalScriptingMs;
        private int numberScriptingUpdates;

        public void UpdateScriptingMs(long _ms)
        {
            // Same reset-then-average pattern as UpdateClientInterfaceMs, applied to the scripting
            // total and count.
            if (numberScriptingUpdates > 10000)
            {
                totalScriptingMs = 0;
                numberScriptingUpdates = 0;
            }

            totalScriptingMs = totalScriptingMs + _ms;
            numberScriptingUpdates += 1;

            ScriptingMs = totalScriptingMs / numberScriptingUpdates;
        }

        // Snapshot Group
        private long totalSnapshotGroupMs;
        private int numberSnapshotGroupUpdates;

        public void UpdateSnapshotGroupMs(long _ms)
        {
            if (numberSnapshotGroupUpdates > 10000)
            {
                totalSnapshotGroupMs = 0;
                numberSnapshotGroupUpdates = 0;
            }

            totalSnapshotGroupMs = totalSnapshotGroupMs + _ms;
            numberSnapshotGroupUpdates += 1;

            SnapshotGroupMs = totalSnapshotGroupMs / numberSnapshotGroupUpdates;
        }

        // Stream Mapping Group
        private long totalStreamMappingGroupMs;
        private int numberStreamMappingGroupUpdates;

        public void UpdateStreamMappingGroupMs(long _ms)
        {
            // Same pattern again, so the four averages reset independently, each on its own count.
            if (numberStreamMappingGroupUpdates > 10000)
            {
                totalStreamMappingGroupMs = 0;
                numberStreamMappingGroupUpdates = 0;
            }

            totalStreamMappingGroupMs = totalStreamMappingGroupMs + _ms;
            numberStreamMappingGroupUpdates += 1;

            StreamMappingGroupMs = totalStreamMappingGroupMs / numberStreamMappingGroupUpdates;
        }

        /// <summary>
        /// A single shared instance, reachable statically. JsonIgnore keeps it out of JSON output.
        /// </summary>
        [JsonIgnore]
        public static ServiceTaskBenchmarks GRef { get; set; } = new ServiceTaskBenchmarks();
    }
}
