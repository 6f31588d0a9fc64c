/*
 * Supplies the DNP3 client category's config file name, runtime library, auxiliary libraries and
 * default config through the generic category interface.
 */
using rIoTShared.Generic;
using System.Collections.Generic;
using System.Linq;

namespace rIoTShared.Dnp3.Client
{
    public class Dnp3ClientCategory : IGenericDeviceCategory
    {
        public DeviceCategory Category { get; set; } = new DeviceCategory("DNP3", true, true);

        public object InitializeDefaultConfig()
        {
            // Overwrites the shared static config, discarding any instance set earlier by either
            // DNP3 category.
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
            return Dnp3Config.HardwareTypesToAuxLibNames.Values.ToList();
        }
    }
}
