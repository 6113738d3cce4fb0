using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ITAM.Tests
{
    /// <summary>
    /// A local SMTP server on a free port of 127.0.0.1 that takes one session and keeps its
    /// recipients and its message.
    /// </summary>
    public sealed class SmtpSink : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public List<string> Recipients { get; } = new List<string>();
        public string Message { get; private set; }
        public int Port { get; }

        public SmtpSink()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 localhost ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "RCPT")
                        Recipients.Add(line.Substring(line.IndexOf('<') + 1).TrimEnd('>'));
                    if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        StringBuilder data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                            data.Append(line).Append('\n');
                        Message = data.ToString();
                    }
                    if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    writer.WriteLine("250 OK");
                }
            }
        }

        /// <summary>The body of the message, decoded from base64 as UTF-16 (ACDb sends Unicode).</summary>
        public string Body()
        {
            // The message is kept by the time the client's Send returns: the server answers its end last.
            string encoded = Message.Substring(Message.IndexOf("\n\n", StringComparison.Ordinal) + 2);
            return Encoding.Unicode.GetString(Convert.FromBase64String(encoded.Replace("\n", "")));
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
