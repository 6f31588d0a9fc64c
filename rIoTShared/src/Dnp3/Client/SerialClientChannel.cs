/*
 * Holds the serial-port settings of a DNP3 client channel of type SerialClient: device name, baud
 * rate, data bits, stop-bit, parity and flow codes, and an open delay. The parameterless
 * constructor leaves every property at its default. Each of the other two constructors gives the
 * base class a new, empty Master dictionary.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace rIoTShared.Dnp3.Client
{
    [Serializable]
    public class SerialClientChannel : ClientChannelBase
    {
        public string DeviceName { get; set; }

        public int Baud { get; set; }

        public int DataBits { get; set; }

        public byte StopBits { get; set; }

        public byte Parity { get; set; }

        public byte FlowType { get; set; }

        public long AsyncOpenDelay { get; set; }

        public SerialClientChannel() { }

        /// <summary>
        /// The serial settings stay at their defaults here: null for DeviceName, zero for the rest.
        /// </summary>
        public SerialClientChannel(string _name,
                uint _levels) : base(_name, ChannelType.SerialClient, _levels, new Dictionary<string, Master>()) { }

        /// <summary>
        /// The byte codes and numbers are stored as given, with no range check.
        /// </summary>
        public SerialClientChannel(string _name,
                                    uint _levels,
                                    string _deviceName,
                                    int _baud,
                                    int _dataBits,
                                    byte _stopBits,
                                    byte _parity,
                                    byte _flowType,
                                    long _asyncOpenDelay)
                                    : base(_name, ChannelType.SerialClient, _levels, new Dictionary<string, Master>())
        {
            this.DeviceName = _deviceName;
            this.Baud = _baud;
            this.DataBits = _dataBits;
            this.StopBits = _stopBits;
            this.Parity = _parity;
            this.FlowType = _flowType;
            this.AsyncOpenDelay = _asyncOpenDelay;
        }
    }
}
