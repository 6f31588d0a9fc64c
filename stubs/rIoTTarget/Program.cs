// Stand-in for the rIoT target device: answers the UDP discovery broadcast and serves the target's
// HTTPS endpoints from memory. It holds no engine logic; see README.md.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace rIoTTarget
{
    public static class Program
    {
        private const string serverCertificateName = "rIoTTarget.target.pfx";
        private const string serverCertificatePass = "riottarget";
        private const string discoveryResponse = "riotTarget";

        public static int Main(string[] _args)
        {
            IPAddress address = IPAddress.Parse(GetArg(_args, "--address", "127.0.0.1"));
            int port = int.Parse(GetArg(_args, "--port", "4433"));
            int udpPort = int.Parse(GetArg(_args, "--udp-port", "52958"));
            // Broadcasts reach only a socket bound to any address, so inside a network namespace
            // pass --udp-address 0.0.0.0.
            IPAddress udpAddress = IPAddress.Parse(GetArg(_args, "--udp-address", address.ToString()));
            string version = GetArg(_args, "--engine-version", "1.0.0.0");
            string environmentType = GetArg(_args, "--environment", "Linux");

            X509Certificate2 certificate;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(serverCertificateName))
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                certificate = new X509Certificate2(ms.ToArray(), serverCertificatePass);
            }

            TargetState state = new TargetState(version, environmentType);
            UdpClient udpClient = new UdpClient(new IPEndPoint(udpAddress, udpPort));
            new Thread(() => AnswerDiscovery(udpClient, address)) { IsBackground = true }.Start();

            HttpsServer server = new HttpsServer(address, port, certificate, state.Handle);
            Console.WriteLine("rIoT target stand-in: HTTPS on {0}:{1}, discovery on UDP {2}:{3}", address, port, udpAddress, udpPort);
            server.Run();
            return 0;
        }

        private static string GetArg(string[] _args, string _name, string _default)
        {
            int i = Array.IndexOf(_args, _name);
            return (i >= 0 && i + 1 < _args.Length) ? _args[i + 1] : _default;
        }

        /// <summary>
        /// The client sends the comma-separated list of targets it already found; a target on that
        /// list stays quiet, any other datagram is answered to its sender.
        /// </summary>
        private static void AnswerDiscovery(UdpClient _udpClient, IPAddress _ownAddress)
        {
            byte[] response = Encoding.ASCII.GetBytes(discoveryResponse);
            while (true)
            {
                try
                {
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    string found = Encoding.ASCII.GetString(_udpClient.Receive(ref sender));
                    if (found.Split(',').Any(ip => ip.Trim() == _ownAddress.ToString()))
                    {
                        continue;
                    }
                    _udpClient.Send(response, response.Length, sender);
                    Console.WriteLine("UDP discovery from {0} answered", sender);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("UDP discovery error: " + ex.Message);
                }
            }
        }
    }
}
