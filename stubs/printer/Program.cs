// Stand-in for the DORRAFEN label printer (a device, not rebuilt here).
// It listens on 127.0.0.1, prints every command line it receives with its connection's number,
// and answers "~STATUS" with a status block made from what that connection has sent, ending in END.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DRAMEDOR.Stubs
{
    static class Printer
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9100;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("stand-in printer listening on 127.0.0.1:" + port);
            for (int number = 1; ; number++)
            {
                var client = listener.AcceptTcpClient();
                int connection = number;
                new Thread(() => Serve(client, connection)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client, int connection)
        {
            var stream = client.GetStream();
            var formats = new List<string>();
            int commands = 0, labels = 0;
            string pending = "";
            byte[] buffer = new byte[4096];
            int read;
            Console.WriteLine("[" + connection + "] connected");
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                pending += Encoding.ASCII.GetString(buffer, 0, read);
                int end;
                // printer_status() sends ~STATUS with no CR LF, so a pending ~STATUS is a whole command.
                while ((end = pending.IndexOf("\r\n")) >= 0 || pending.EndsWith("~STATUS"))
                {
                    string line = end >= 0 ? pending.Substring(0, end) : pending;
                    pending = end >= 0 ? pending.Substring(end + 2) : "";
                    if (line.Length == 0)
                        continue;
                    Console.WriteLine("[" + connection + "] " + line);
                    if (line.EndsWith("~STATUS"))
                    {
                        string status = "STATUS;CONNECTION;" + connection + "\r\nCOMMANDS;" + commands
                            + "\r\nFORMATS;" + string.Join(",", formats) + "\r\nLABELS;" + labels + "\r\nEND\r\n";
                        byte[] reply = Encoding.ASCII.GetBytes(status);
                        stream.Write(reply, 0, reply.Length);
                        continue;
                    }
                    commands++;
                    string[] fields = line.Split(';');
                    if (fields[0].EndsWith("CREATE") && fields.Length > 1)
                        formats.Add(fields[1]);
                    else if (fields[0].EndsWith("EXECUTE") && fields.Length > 2)
                        labels += int.Parse(fields[2]);
                }
            }
            Console.WriteLine("[" + connection + "] closed");
            client.Close();
        }
    }
}
