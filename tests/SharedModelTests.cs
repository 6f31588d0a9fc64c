using rIoTShared;
using rIoTShared.Config;
using System.Collections.Concurrent;
using System.IO;
using Xunit;

namespace norraVio.Tests
{
    public class SharedModelTests
    {
        [Fact]
        public void ProjectConfigSurvivesEncryptedRoundTrip()
        {
            var config = new rIoTConfig();
            rIoTConfig.GRef = config;
            var device = new Device("pump", "a pump", new ConcurrentDictionary<string, object>(), DeviceCategories.Simulation);
            device.Streams["flow"] = new DeviceStream("flow", device, StreamType.Numeric);
            config.ClientDeviceDictionaries[DeviceCategories.Simulation]["pump"] = device;
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            Assert.True(Serializer.EncryptAndSerializeObject(config, path, out string error), error);
            Assert.True(Serializer.DecryptAndDeserializeObject(path, out object loadedObject, out error), error);
            var loaded = (rIoTConfig)loadedObject;

            Device loadedDevice = loaded.ClientDeviceDictionaries[DeviceCategories.Simulation]["pump"];
            Assert.Same(loadedDevice, loadedDevice.Streams["flow"].ParentDevice);
        }
    }
}
