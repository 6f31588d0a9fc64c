/*
 * Defines the serializable outstation-side channel types: an abstract base holding a string-keyed
 * Outstation collection, and serial and TCP variants adding their connection settings. Each
 * non-default constructor of a variant fixes the ChannelType for that variant and passes a newly
 * created empty dictionary, so each constructed channel starts with its own empty collection.
 * Parameterless constructors leave every property at its default, with Outstations null.
 */
using System;
using System.Collections.Generic;

namespace rIoTShared.Dnp3.Server
{
    [Serializable]
    public class SerialServerChannel : ServerChannelBase
    {
        public string DeviceName { get; set; }
        public int Baud { get; set; }
        public int DataBits { get; set; }
        public byte StopBits { get; set; }
        public byte Parity { get; set; }
        public byte FlowType { get; set; }
        public long AsyncOpenDelay { get; set; }

        public SerialServerChannel()
        {
        }

        /// <summary>
        /// Builds a serial channel with no outstations and its connection settings at default
        /// values, such as a null device name and zero baud.
        /// </summary>
        public SerialServerChannel(string _name, uint _levels) : base(_name, ChannelType.SerialServer, _levels, new Dictionary<string, Outstation>())
        {
        }

        public SerialServerChannel(string _name, uint _levels, string _deviceName, int _baud, int _dataBits, byte _stopBits, byte _parity, byte _flowType, long _asyncOpenDelay) : base(_name, ChannelType.SerialServer, _levels, new Dictionary<string, Outstation>())
        {
            DeviceName = _deviceName;
            Baud = _baud;
            DataBits = _dataBits;
            StopBits = _stopBits;
            Parity = _parity;
            FlowType = _flowType;
            AsyncOpenDelay = _asyncOpenDelay;
        }
    }

    [Serializable]
    public abstract class ServerChannelBase : ChannelBase
    {
        public Dictionary<string, Outstation> Outstations { get; set; }

        /// <summary>
        /// Leaves Outstations null until assigned.
        /// </summary>
        public ServerChannelBase()
        {
        }

        public ServerChannelBase(string _name, ChannelType _type, uint _levels, Dictionary<string, Outstation> _outstations) : base(_name, _type, _levels)
        {
            Outstations = _outstations;
        }
    }

    [Serializable]
    public class TcpServerChannel : ServerChannelBase
    {
        public string LocalIp { get; set; }
        /// <summary>
        /// UInt16 limits Port to 0 through 65535.
        /// </summary>
        public UInt16 Port { get; set; }

        public TcpServerChannel()
        {
        }

        /// <summary>
        /// Leaves LocalIp null and Port zero.
        /// </summary>
        public TcpServerChannel(string _name, uint _levels) : base(_name, ChannelType.TcpServer, _levels, new Dictionary<string, Outstation>())
        {
        }

        public TcpServerChannel(string _name, uint _levels, string _localIp, UInt16 _port) : base(_name, ChannelType.TcpServer, _levels, new Dictionary<string, Outstation>())
        {
            LocalIp = _localIp;
            Port = _port;
        }
    }
}
