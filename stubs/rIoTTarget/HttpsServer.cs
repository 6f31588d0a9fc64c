// Stand-in for the rIoT target device: a minimal HTTP/1.1 server over TLS 1.2 (TcpListener and
// SslStream, which work under Mono with a certificate) that requires a client certificate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace rIoTTarget
{
    public class HttpRequest
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>();
        public byte[] Body;
        public IPAddress LocalAddress;
    }

    public class HttpsServer
    {
        private readonly TcpListener listener;
        private readonly X509Certificate2 certificate;
        private readonly Func<HttpRequest, (int Status, string Body)> handler;

        public HttpsServer(IPAddress _address, int _port, X509Certificate2 _certificate, Func<HttpRequest, (int, string)> _handler)
        {
            listener = new TcpListener(_address, _port);
            certificate = _certificate;
            handler = _handler;
        }

        public void Run()
        {
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient _client)
        {
            try
            {
                using (_client)
                using (SslStream ssl = new SslStream(_client.GetStream(), false, (s, cert, chain, errors) => cert != null))
                {
                    ssl.AuthenticateAsServer(certificate, true, SslProtocols.Tls12, false);
                    ssl.ReadTimeout = 120000;
                    IPAddress localAddress = ((IPEndPoint)_client.Client.LocalEndPoint).Address;
                    bool keepAlive = true;
                    while (keepAlive)
                    {
                        Dictionary<string, string> headers;
                        HttpRequest request = ReadRequest(ssl, localAddress, out headers);
                        if (request == null)
                        {
                            return;
                        }
                        keepAlive = !(headers.TryGetValue("connection", out string connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase));

                        (int status, string body) = handler(request);
                        Console.WriteLine("{0} {1} -> {2}", request.Method, request.Path, status);
                        byte[] bodyBytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
                        string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: {2}\r\nConnection: {3}\r\n\r\n",
                            status, StatusText(status), bodyBytes.Length, keepAlive ? "keep-alive" : "close");
                        byte[] headBytes = Encoding.ASCII.GetBytes(head);
                        ssl.Write(headBytes, 0, headBytes.Length);
                        ssl.Write(bodyBytes, 0, bodyBytes.Length);
                        ssl.Flush();
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is AuthenticationException || ex is ObjectDisposedException)
            {
                // The peer went away or the TLS handshake failed (e.g. no client certificate).
            }
            catch (Exception ex)
            {
                Console.WriteLine("Connection error: " + ex);
            }
        }

        private static HttpRequest ReadRequest(Stream _stream, IPAddress _localAddress, out Dictionary<string, string> _headers)
        {
            _headers = new Dictionary<string, string>();
            string requestLine = ReadLine(_stream);
            if (string.IsNullOrEmpty(requestLine))
            {
                return null;
            }
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(_stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    _headers[line.Substring(0, colon).Trim().ToLowerInvariant()] = line.Substring(colon + 1).Trim();
                }
            }

            string[] parts = requestLine.Split(' ');
            string target = parts.Length > 1 ? parts[1] : "/";
            int question = target.IndexOf('?');
            HttpRequest request = new HttpRequest
            {
                Method = parts[0],
                Path = Uri.UnescapeDataString(question < 0 ? target : target.Substring(0, question)),
                LocalAddress = _localAddress
            };
            if (question >= 0)
            {
                foreach (string pair in target.Substring(question + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    string key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                    request.Query[key] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }

            if (_headers.TryGetValue("expect", out string expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                _stream.Write(cont, 0, cont.Length);
                _stream.Flush();
            }

            MemoryStream body = new MemoryStream();
            if (_headers.TryGetValue("transfer-encoding", out string encoding) && encoding.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                int size;
                while ((size = Convert.ToInt32(ReadLine(_stream).Split(';')[0].Trim(), 16)) > 0)
                {
                    ReadExactly(_stream, body, size);
                    ReadLine(_stream);
                }
                while (!string.IsNullOrEmpty(ReadLine(_stream)))
                {
                }
            }
            else if (_headers.TryGetValue("content-length", out string length))
            {
                ReadExactly(_stream, body, long.Parse(length));
            }
            request.Body = body.ToArray();
            return request;
        }

        private static void ReadExactly(Stream _stream, MemoryStream _into, long _count)
        {
            byte[] buffer = new byte[8192];
            while (_count > 0)
            {
                int read = _stream.Read(buffer, 0, (int)Math.Min(buffer.Length, _count));
                if (read <= 0)
                {
                    throw new IOException("Connection closed inside the request body.");
                }
                _into.Write(buffer, 0, read);
                _count -= read;
            }
        }

        /// <summary>
        /// Reads one CRLF-terminated line, or null when the connection is closed first.
        /// </summary>
        private static string ReadLine(Stream _stream)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = _stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    return sb.ToString().TrimEnd('\r');
                }
                sb.Append((char)b);
            }
            return sb.Length == 0 ? null : sb.ToString();
        }

        private static string StatusText(int _status)
        {
            switch (_status)
            {
                case 200: return "OK";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                default: return "Internal Server Error";
            }
        }
    }
}
