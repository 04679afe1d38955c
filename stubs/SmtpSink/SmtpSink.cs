/* Stand-in for a mail server: a small SMTP sink on 127.0.0.1 that accepts every message
   and stores each one as a .eml file in a folder. Usage: SmtpSink.exe [port] [folder] */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    public class SmtpSink
    {
        private TcpListener _listener;
        private string _folder;

        public SmtpSink(int port, string folder)
        {
            _folder = folder;
            Directory.CreateDirectory(folder);
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
            string folder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "backend-mail");
            SmtpSink sink = new SmtpSink(port, folder);
            Console.WriteLine("SMTP sink on 127.0.0.1:" + port + ", mail in " + folder);
            sink.Start();
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            _listener.Start();
            thread.Start();
        }

        private void Run()
        {
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
                writer.NewLine = "\r\n";
                writer.AutoFlush = true;
                writer.WriteLine("220 localhost SMTP sink");
                StringBuilder message = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (message != null)
                    {
                        if (line == ".")
                        {
                            // Only the DATA text is stored; the MAIL FROM and RCPT TO envelope is
                            // dropped, and nothing is relayed or delivered.
                            string file = Path.Combine(_folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml");
                            File.WriteAllText(file, message.ToString());
                            message = null;
                            writer.WriteLine("250 OK");
                        }
                        else
                            message.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        continue;
                    }
                    // Every command but DATA and QUIT gets 250 OK, even unknown commands or DATA
                    // sent before any recipient, whereas a standard SMTP server rejects those with
                    // 5xx replies and answers EHLO with its extension list.
                    string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    if (command == "DATA")
                    {
                        message = new StringBuilder();
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else
                        writer.WriteLine("250 OK");
                }
            }
        }
    }
}
