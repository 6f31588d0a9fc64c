using rIoTCommon;
using System;
using System.Collections.Generic;

namespace rIoTShared.Dnp3
{
    public enum ChannelType
    {
        SerialClient,
        TcpClient,
        SerialServer,
        TcpServer
    }

    /// <summary>
    /// A DNP3 communication channel (serial or TCP); its log levels are the DNP3 library's filter
    /// flags.
    /// </summary>
    [Serializable]
    public abstract class ChannelBase
    {
        public string Name { get; set; }
        public ChannelType Type { get; set; }
        public uint Levels { get; set; }

        public ChannelBase()
        {
        }

        public ChannelBase(string _name, ChannelType _type, uint _levels)
        {
            Name = _name;
            Type = _type;
            Levels = _levels;
        }
    }

    /// <summary>
    /// The DNP3 runtime library's config file.
    /// </summary>
    [Serializable]
    public class Dnp3Config
    {
        public static Dnp3Config GRef { get; set; }

        /// <summary>
        /// The native DNP3 library that the runtime library needs on each kind of hardware.
        /// </summary>
        public static Dictionary<HardwareType, string> HardwareTypesToAuxLibNames { get; } = new Dictionary<HardwareType, string>()
        {
            { HardwareType.Windows, "opendnp3.dll" },
            { HardwareType.RaspberryPi, "libopendnp3.so" },
            { HardwareType.Ubuntu32Bit, "libopendnp3.so" },
            { HardwareType.Ubuntu64Bit, "libopendnp3.so" }
        };
    }
}

namespace rIoTShared.Dnp3.Client
{
    /// <summary>
    /// A DNP3 master polling one outstation over its channel.
    /// </summary>
    [Serializable]
    public class Master
    {
        public string Name { get; set; }
    }
}

namespace rIoTShared.Dnp3.Server
{
    /// <summary>
    /// A DNP3 outstation answering one master over its channel.
    /// </summary>
    [Serializable]
    public class Outstation
    {
        public string Name { get; set; }
    }
}
