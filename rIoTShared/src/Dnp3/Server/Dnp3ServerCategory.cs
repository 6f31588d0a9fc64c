/*
 * Mirrors the client category under another name, sharing its config file, runtime library and the
 * static Dnp3Config instance.
 */
using rIoTShared.Generic;
using System.Collections.Generic;
using System.Linq;

namespace rIoTShared.Dnp3.Server
{
    public class Dnp3ServerCategory : IGenericDeviceCategory
    {
        public DeviceCategory Category { get; set; } = new DeviceCategory("DNP3 Server", false, true);

        public object InitializeDefaultConfig()
        {
            Dnp3Config.GRef = new Dnp3Config();
            return Dnp3Config.GRef;
        }

        public string GetConfigFileName()
        {
            return "config.dnp3conf";
        }

        public string GetRuntimeLibName()
        {
            return "rIoTDnp3Wrapper.dll";
        }

        public List<string> GetAuxLibNames()
        {
            // Builds a fresh list from the map's values on each call; duplicate library names are
            // kept.
            return Dnp3Config.HardwareTypesToAuxLibNames.Values.ToList();
        }
    }
}
