// Stand-in for the device the program drives: an ESC/POS receipt printer, or an 18xx board in
// ISP or BOOT mode. It is no printer: it prints nothing and keeps no state. It listens on TCP
// (127.0.0.1, port 9100 unless given) for any number of connections at once, and reads the
// printer end of the serial pair that stubs/start makes. Every chunk it receives goes to its log
// as hex, with where it came from. It answers only what the program waits for: a read that is
// exactly '?' gets "OK\r\n" (18xx ISP), a read that is exactly 'a' gets "a" (BOOT), and each
// DLE EOT n (10 04 n) gets one status byte, 0x12.
//
// Usage: Printer.exe LOGFILE [SERIAL_END] [PORT]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrinterStandIn
{
    static class Printer
    {
        static readonly object logLock = new object();
        static string logFile;

        static void Main(string[] args)
        {
            logFile = args[0];
            int port = args.Length > 2 ? int.Parse(args[2]) : 9100;
            File.WriteAllText(logFile, "");
            if (args.Length > 1 && args[1] != "")
            {
                string serialEnd = args[1];
                new Thread(() => Serve("serial", new FileStream(serialEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))).Start();
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("listening on 127.0.0.1:" + port);
            for (int n = 1; ; n++)
            {
                TcpClient client = listener.AcceptTcpClient();
                string from = "tcp#" + n;
                Log(from + " connected");
                new Thread(() => { Serve(from, client.GetStream()); client.Close(); }).Start();
            }
        }

        static void Serve(string from, Stream stream)
        {
            byte[] buf = new byte[4096];
            int count;
            try
            {
                while ((count = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    Log(from + " " + BitConverter.ToString(buf, 0, count).Replace('-', ' '));
                    byte[] answer = Answer(buf, count);
                    if (answer.Length > 0)
                    {
                        stream.Write(answer, 0, answer.Length);
                        stream.Flush();
                    }
                }
            }
            catch (IOException)
            {
            }
            Log(from + " closed");
        }

        static byte[] Answer(byte[] buf, int count)
        {
            if (count == 1 && buf[0] == (byte)'?') return Encoding.ASCII.GetBytes("OK\r\n");
            if (count == 1 && buf[0] == (byte)'a') return new byte[] { (byte)'a' };
            MemoryStream status = new MemoryStream();
            for (int i = 0; i + 2 < count; i++)
            {
                if (buf[i] == 0x10 && buf[i + 1] == 0x04) status.WriteByte(0x12);
            }
            return status.ToArray();
        }

        static void Log(string line)
        {
            lock (logLock)
            {
                File.AppendAllText(logFile, DateTime.Now.ToString("HH:mm:ss.fff") + " " + line + "\n");
            }
        }
    }
}
