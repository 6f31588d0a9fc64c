using rIoTShared.Generic;
using System;
using System.Collections.Generic;

namespace rIoTShared.ModbusRtu
{
    /// <summary>
    /// A Modbus RTU slave on a serial line, whose inputs are mapped onto client streams.
    /// </summary>
    [Serializable]
    public class ModbusRtuClient
    {
        public string Name { get; set; }
    }

    public class ModbusRtuCategory : IGenericDeviceCategory
    {
        public DeviceCategory Category { get; set; } = new DeviceCategory("Modbus RTU", true, true);

        public object InitializeDefaultConfig()
        {
            return new List<ModbusRtuClientMapping>();
        }

        public string GetConfigFileName()
        {
            return "config.modbusrtuconf";
        }

        public string GetRuntimeLibName()
        {
            return "rIoTModbusRtuWrapper.dll";
        }

        public List<string> GetAuxLibNames()
        {
            return new List<string>();
        }
    }
}
