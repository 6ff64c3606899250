using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TorteRix.Tests
{
    /// <summary>A one-message SMTP server on 127.0.0.1 for the mail test; Message holds what it received.</summary>
    public class Smtp
    {
        public string Message;
        readonly TcpListener listener;
        readonly Thread thread;

        public Smtp(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        void Serve()
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 localhost");
                var data = new StringBuilder();
                bool inData = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (inData)
                    {
                        if (line == ".") { inData = false; Message = data.ToString(); writer.WriteLine("250 OK"); }
                        else data.AppendLine(line);
                    }
                    else if (line.StartsWith("DATA")) { inData = true; writer.WriteLine("354 go"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 OK");
                }
            }
            listener.Stop();
        }

        public bool Wait() { return thread.Join(5000); }
    }
}
