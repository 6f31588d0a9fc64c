/*
 * Holds the host name, local IP and port of a DNP3 client channel of type TcpClient. Each of the
 * two named constructors starts the base with an empty Master dictionary.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace rIoTShared.Dnp3.Client
{
    [Serializable]
    public class TcpClientChannel : ClientChannelBase
    {
        public string HostName { get; set; }

        public string LocalIp { get; set; }

        public ushort Port { get; set; }

        public TcpClientChannel() { }

        /// <summary>
        /// HostName and LocalIp stay null and Port stays 0 until they are set.
        /// </summary>
        public TcpClientChannel(string _name,
            uint _levels) : base(_name, ChannelType.TcpClient, _levels, new Dictionary<string, Master>()) { }

        public TcpClientChannel(string _name,
                                    uint _levels,
                                    string _hostName, string _localIp, ushort _port)
                                    : base(_name, ChannelType.TcpClient, _levels, new Dictionary<string, Master>())
        {
            this.HostName = _hostName;
            this.LocalIp = _localIp;
            this.Port = _port;
        }
    }
}
