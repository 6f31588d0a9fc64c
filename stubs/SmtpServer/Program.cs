// Stand-in for the SMTP server that the outbound email settings name (e.g. smtp.mail.yahoo.com):
// listens on 127.0.0.1, speaks the part of SMTP that System.Net.Mail.SmtpClient uses without SSL
// (EHLO/HELO, AUTH LOGIN/PLAIN, MAIL, RCPT, DATA, RSET, NOOP, QUIT), prints every mail it gets
// and stores each one as mail-N.eml in the given folder.
// Usage: mono SmtpServer.exe [port, default 2525] [folder, default the current one]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SmtpServer
{
    public static class Program
    {
        static int mailCount;
        static string folder;

        public static void Main(string[] _args)
        {
            int port = _args.Length > 0 ? int.Parse(_args[0]) : 2525;
            folder = _args.Length > 1 ? _args[1] : Directory.GetCurrentDirectory();
            Directory.CreateDirectory(folder);

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SMTP stand-in listening on 127.0.0.1:" + port + ", mails go to " + folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Task.Run(() => Serve(client));
            }
        }

        static void Serve(TcpClient _client)
        {
            try
            {
                using (_client)
                using (NetworkStream stream = _client.GetStream())
                using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
                using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    writer.WriteLine("220 localhost SMTP stand-in ready");
                    string from = null;
                    StringBuilder recipients = new StringBuilder();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        switch (verb)
                        {
                            case "EHLO":
                                writer.WriteLine("250-localhost");
                                writer.WriteLine("250-AUTH LOGIN PLAIN");
                                writer.WriteLine("250 8BITMIME");
                                break;
                            case "HELO":
                                writer.WriteLine("250 localhost");
                                break;
                            case "AUTH":
                                Authenticate(line, reader, writer);
                                break;
                            case "MAIL":
                                from = line.Substring(line.IndexOf(':') + 1).Trim();
                                recipients.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "RCPT":
                                recipients.Append(line.Substring(line.IndexOf(':') + 1).Trim()).Append(' ');
                                writer.WriteLine("250 OK");
                                break;
                            case "DATA":
                                if (from == null || recipients.Length == 0)
                                {
                                    writer.WriteLine("503 MAIL and RCPT first");
                                    break;
                                }
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                Store(from, recipients.ToString().Trim(), ReadData(reader));
                                from = null;
                                recipients.Clear();
                                writer.WriteLine("250 OK queued");
                                break;
                            case "RSET":
                                from = null;
                                recipients.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "NOOP":
                                writer.WriteLine("250 OK");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 Bye");
                                return;
                            default:
                                writer.WriteLine("502 Command not implemented");
                                break;
                        }
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("Connection ended: " + e.Message);
            }
        }

        /// <summary>
        /// Takes any user name and password, in one line (PLAIN) or as two challenges (LOGIN).
        /// </summary>
        static void Authenticate(string _line, StreamReader _reader, StreamWriter _writer)
        {
            string[] parts = _line.Split(' ');
            string mechanism = parts.Length > 1 ? parts[1].ToUpperInvariant() : string.Empty;
            if (mechanism == "LOGIN")
            {
                string user = parts.Length > 2 ? parts[2] : Challenge(_reader, _writer, "VXNlcm5hbWU6");
                Challenge(_reader, _writer, "UGFzc3dvcmQ6");
                Console.WriteLine("AUTH LOGIN as " + Encoding.UTF8.GetString(Convert.FromBase64String(user)));
            }
            else if (mechanism == "PLAIN")
            {
                string response = parts.Length > 2 ? parts[2] : Challenge(_reader, _writer, string.Empty);
                Console.WriteLine("AUTH PLAIN as " + Encoding.UTF8.GetString(Convert.FromBase64String(response)).Split('\0')[1]);
            }
            else
            {
                _writer.WriteLine("504 Unrecognized authentication type");
                return;
            }
            _writer.WriteLine("235 Authentication successful");
        }

        static string Challenge(StreamReader _reader, StreamWriter _writer, string _prompt)
        {
            _writer.WriteLine("334 " + _prompt);
            return _reader.ReadLine();
        }

        /// <summary>
        /// Reads the message up to the line holding a single dot, undoing the dot stuffing.
        /// </summary>
        static string ReadData(StreamReader _reader)
        {
            StringBuilder data = new StringBuilder();
            string line;
            while ((line = _reader.ReadLine()) != null && line != ".")
            {
                data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
            }
            return data.ToString();
        }

        static void Store(string _from, string _recipients, string _data)
        {
            int number = System.Threading.Interlocked.Increment(ref mailCount);
            string path = Path.Combine(folder, "mail-" + number + ".eml");
            File.WriteAllText(path, _data);
            Console.WriteLine("Mail " + number + " from " + _from + " to " + _recipients + ", stored in " + path);
            Console.WriteLine(_data);
        }
    }
}
