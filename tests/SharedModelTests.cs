using rIoTCommon;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.EventCriteria;
using rIoTShared.RestApi;
using rIoTShared.SnapshotGroups;
using rIoTShared.StreamMappingGroups;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// rIoTConfig.GRef is static: serialization and the release of forced values read it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace norraVio.Tests
{
    public class SharedModelTests
    {
        static string TempFile() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static rIoTConfig ConfigWithDevices(IEnumerable<int> order)
        {
            var config = new rIoTConfig();
            rIoTConfig.GRef = config;
            foreach (int i in order)
            {
                config.ClientDeviceDictionaries[DeviceCategories.Simulation]["dev" + i] = new Device("dev" + i, "", null, DeviceCategories.Simulation);
            }
            return config;
        }

        static DeviceStream AddStream(Device device, string name, StreamType type)
        {
            return device.Streams[name] = new DeviceStream(name, device, type);
        }

        [Fact]
        public void ProjectConfigSurvivesEncryptedRoundTrip()
        {
            var config = new rIoTConfig();
            rIoTConfig.GRef = config;
            var device = new Device("pump", "a pump", new ConcurrentDictionary<string, object>(), DeviceCategories.Simulation);
            AddStream(device, "flow", StreamType.Numeric);
            config.ClientDeviceDictionaries[DeviceCategories.Simulation]["pump"] = device;
            var userCategory = new DeviceCategory("Custom Gateway", true, false, new List<string> { "Name", "Host" });
            config.ClientDeviceDictionaries[userCategory] = new ConcurrentDictionary<string, Device>();
            config.ClientDeviceDictionaries[userCategory]["gw"] = new Device("gw", "", null, userCategory);
            RestMapTemplateBase powerBi = RestGeneral.GetMapTemplate(RestGeneral.c_PowerBi);
            config.RestMapTemplateDictionaries[powerBi]["plant"] = new RestEndpoint("plant", "http://127.0.0.1/", "key", false, new ConcurrentDictionary<string, string>(), powerBi);
            string path = TempFile();

            Assert.True(Serializer.EncryptAndSerializeObject(config, path, out string error), error);
            Assert.True(Serializer.DecryptAndDeserializeObject(path, out object loadedObject, out error), error);
            var loaded = (rIoTConfig)loadedObject;

            Device loadedDevice = loaded.ClientDeviceDictionaries[DeviceCategories.Simulation]["pump"];
            Assert.Same(loadedDevice, loadedDevice.Streams["flow"].ParentDevice);
            Device loadedGateway = loaded.ClientDeviceDictionaries[userCategory]["gw"];
            Assert.Equal(new[] { "Name", "Host" }, loadedGateway.Category.UiColumnHeaders);
            Assert.True(loaded.GetRestEndpoint(powerBi, "plant", out RestEndpoint endpoint));
            Assert.IsType<PowerBiRestMap>(endpoint.RestMapTemplate);

            // The older binary format reads the same config back; a type no config holds is refused in both.
            Assert.True(Serializer.EncryptAndSerializeObjectOld(config, path, out error), error);
            Assert.True(Serializer.DecryptAndDeserializeObjectOld(path, out loadedObject, out error), error);
            Assert.Same(((rIoTConfig)loadedObject).ClientDeviceDictionaries[DeviceCategories.Simulation]["pump"], ((rIoTConfig)loadedObject).ClientDeviceList.First(d => d.Name == "pump"));
            device.DeviceAttributes["version"] = new Version(1, 2, 3, 4);
            Assert.True(Serializer.EncryptAndSerializeObjectOld(config, path, out error), error);
            Assert.False(Serializer.DecryptAndDeserializeObjectOld(path, out loadedObject, out error));
            Assert.Contains("System.Version is not allowed", error);
            Assert.True(Serializer.EncryptAndSerializeObject(config, path, out error), error);
            Assert.False(Serializer.DecryptAndDeserializeObject(path, out loadedObject, out error));
            Assert.Contains("System.Version is not allowed", error);
        }

        [Fact]
        public void LoadingAFileThatIsNotAnEncryptedConfigFails()
        {
            string path = TempFile();
            File.WriteAllText(path, "{\"Name\":\"plain json\"}");

            Assert.False(Serializer.DecryptAndDeserializeObject(path, out object loaded, out string error));
            Assert.Null(loaded);
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public void InitializeAddsMissingContainersAndKeepsExistingOnes()
        {
            var config = new rIoTConfig { EventCriteriaTypeDictionaries = null, TransmissionCriterias = null };
            var simulated = new ConcurrentDictionary<string, Device>();
            config.ClientDeviceDictionaries[DeviceCategories.Simulation] = simulated;

            config.Initialize();

            Assert.Same(simulated, config.ClientDeviceDictionaries[DeviceCategories.Simulation]);
            Assert.Equal(DeviceCategories.StaticDeviceCategories.Where(c => c.IsClient).Select(c => c.Display).OrderBy(d => d),
                config.ClientDeviceDictionaries.Keys.Select(c => c.Display).OrderBy(d => d));
            Assert.Equal(DeviceCategories.StaticDeviceCategories.Where(c => !c.IsClient).Select(c => c.Display).OrderBy(d => d),
                config.ServerDeviceProperties.Keys.Select(c => c.Display).OrderBy(d => d));
            Assert.Equal(RestGeneral.TemplateList.Length, config.RestMapTemplateDictionaries.Count);
            Assert.Equal(Enum.GetValues(typeof(EventCriteriaType)).Length, config.EventCriteriaTypeDictionaries.Count);
            Assert.True(config.TransmissionCriterias.ContainsKey("default"));
        }

        [Fact]
        public void ConfigHashIgnoresDictionaryOrderButNotContent()
        {
            rIoTConfig forward = ConfigWithDevices(Enumerable.Range(0, 40));
            Assert.True(forward.GetSha256Hash(out string hash, out string error), error);
            rIoTConfig backward = ConfigWithDevices(Enumerable.Range(0, 40).Reverse());
            // The two dictionaries must really enumerate differently for the hash check to mean anything.
            Assert.NotEqual(forward.ClientDeviceList.Select(d => d.Name), backward.ClientDeviceList.Select(d => d.Name));

            Assert.Matches("^[0-9a-f]{64}$", hash);
            Assert.True(backward.VerifySha256Hash(hash.ToUpperInvariant()));
            Assert.True(backward.ShouldSerializeDynamicFields);
            AddStream(backward.ClientDeviceDictionaries[DeviceCategories.Simulation]["dev7"], "flow", StreamType.Numeric).LastStreamData = new StreamData(DateTime.Now, 3);
            Assert.True(backward.GetSha256Hash(out string withStream, out error), error);
            backward.ClientDeviceDictionaries[DeviceCategories.Simulation]["dev7"].Streams["flow"].LastStreamData = new StreamData(DateTime.Now, 4);
            Assert.True(backward.VerifySha256Hash(withStream)); // live data is not part of the hash
            backward.ClientDeviceDictionaries[DeviceCategories.Simulation]["dev7"].Description = "changed";
            Assert.False(backward.VerifySha256Hash(hash));
        }

        [Fact]
        public void TransmissionWaitsForAFullQueueOrAnOldEnoughFirstEvent()
        {
            var criteria = new TransmissionCriteria(); // 10 events or 2 s after the first

            Assert.True(criteria.IsReadyToTransmitEvents(10, DateTime.Now));
            Assert.True(criteria.IsReadyToTransmitEvents(3, DateTime.Now.AddSeconds(-2.5)));
            Assert.False(criteria.IsReadyToTransmitEvents(3, DateTime.Now.AddSeconds(-1)));
        }

        [Fact]
        public void ScaleDataScalesNumericStreamsOnly()
        {
            var device = new Device("pump", "", null, DeviceCategories.Simulation);
            var group = new StreamMappingGroup("g", device, AddStream(device, "flow", StreamType.Numeric), new TransmissionCriteria(),
                new ConcurrentDictionary<string, StreamMappingBase>(), 2, 5);
            var raw = new StreamData(DateTime.Now, 10);

            Assert.Equal(25.0, group.ScaleData(raw).Value);
            Assert.Equal(10, raw.Value);
            Assert.Throws<FormatException>(() => group.ScaleData(new StreamData(DateTime.Now, "high")));
            group.InputClientStream = AddStream(device, "state", StreamType.String);
            Assert.Equal("high", group.ScaleData(new StreamData(DateTime.Now, "high")).Value);
        }

        [Fact]
        public void GroupsAndMappingsEqualByNameStayOneKeyInAHashSet()
        {
            var device = new Device("pump", "", null, DeviceCategories.Simulation);
            var group = new SnapshotGroup("g", device, AddStream(device, "flow", StreamType.Numeric), null, new ConcurrentDictionary<string, Snapshot>());
            var groups = new HashSet<SnapshotGroup> { group };
            group.Snapshots["s"] = new Snapshot("s", group, SnapshotWindowType.Before, 5, MappingType.ServerStream, new ConcurrentDictionary<string, SnapshotMappingBase>());
            var mappings = new HashSet<StreamMappingBase> { new RestEndpointMapping("m", null, new ChangeInValueEventCriteria("c", EventCriteriaBehavior.TriggerOnAny), null) };

            Assert.Contains(group, groups);
            Assert.Contains(new SnapshotGroup("g", null, null, null, new ConcurrentDictionary<string, Snapshot>()), groups);
            Assert.Contains(new RestEndpointMapping("m", null, null, null), mappings);
        }

        [Fact]
        public void RestTemplatesAreFoundByNameAndReadBackFromText()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(RestMapTemplateBase));
            foreach (string name in RestGeneral.TemplateList)
            {
                RestMapTemplateBase template = RestGeneral.GetMapTemplate(name);
                Assert.Equal(name, template.Description);
                Assert.Contains(template, RestGeneral.GetMapTemplates());
                Assert.Equal(template, converter.ConvertFrom(converter.ConvertToString(template)));
            }
            Assert.Null(RestGeneral.GetMapTemplate("power bi"));
        }

        [Fact]
        public void EnqueuedStreamDataReachesEveryAssetQueueUpToItsLimit()
        {
            rIoTConfig.GRef = new rIoTConfig();
            var device = new Device("pump", "", null, DeviceCategories.Simulation);
            DeviceStream stream = AddStream(device, "flow", StreamType.Numeric);
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            stream.DataQueues.CreateNewDataQueue(first);
            stream.DataQueues.CreateNewDataQueue(second);

            Assert.False(device.EnqueueStreamData("missing", new StreamData(DateTime.Now, 1)));
            for (int i = 0; i <= 100; i++)
            {
                Assert.True(device.EnqueueStreamData("flow", new StreamData(DateTime.MinValue, i)));
            }

            Assert.Equal(100, stream.LastStreamData.Value);
            Assert.True(stream.DataQueues.EmptyDataQueue(first, out List<StreamData> queued));
            Assert.Equal(Enumerable.Range(0, 100), queued.Select(d => (int)d.Value));
            Assert.DoesNotContain(queued, d => d.Timestamp == DateTime.MinValue);
            Assert.Equal(100, stream.DataQueues.DataQueues[second].Count);
        }

        [Fact]
        public void ForcedValueHoldsLiveDataUntilItsTimeRunsOut()
        {
            var config = new rIoTConfig();
            config.MiscProperties.MsToLeaveForcedStreamValues = 500;
            rIoTConfig.GRef = config;
            var device = new Device("pump", "", null, DeviceCategories.Simulation);
            DeviceStream stream = AddStream(device, "flow", StreamType.Numeric);
            Guid asset = Guid.NewGuid();
            stream.DataQueues.CreateNewDataQueue(asset);

            device.EnqueueStreamData("flow", new StreamData(DateTime.Now, 1));
            device.EnqueueStreamData("flow", new StreamData(DateTime.Now, 50, Quality.Ok, true));
            device.EnqueueStreamData("flow", new StreamData(DateTime.Now, 2));
            device.EnqueueStreamData("flow", new StreamData(DateTime.Now, 3));

            Assert.True(stream.DataQueues.Forced);
            Assert.Equal(50, stream.LastStreamData.Value);
            stream.DataQueues.EmptyDataQueue(asset, out List<StreamData> queued);
            Assert.Equal(new object[] { 1, 50 }, queued.Select(d => d.Value));
            ConcurrentQueue<StreamData> queue = stream.DataQueues.DataQueues[asset];
            Assert.True(SpinWait.SpinUntil(() => !queue.IsEmpty, 5000));
            Assert.False(stream.DataQueues.Forced);
            Assert.True(queue.TryDequeue(out StreamData released));
            Assert.Equal(3, released.Value);
        }
    }
}
