/*
 * Provides the printer ends the tests talk to. Received gathers what arrives on a stream and can
 * answer each chunk; SerialPeer feeds it from a socat pseudo-terminal pair, and TcpPeer from every
 * connection to a local listener. Reader threads append under a lock while tests poll Bytes and
 * Closed from the UI thread. One SerialPeer is shared by every class in the "serial" collection,
 * so those classes run one after another and clear it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace WindowsApplication1.Tests
{
    /// <summary>Bytes that reached one end of a link, gathered by a reader thread.</summary>
    public class Received
    {
        readonly List<byte> bytes = new List<byte>();
        /// <summary>
        /// Called with each chunk as it is read; a non-null result is written back. Chunk borders
        /// follow the reads, so a request split across two reads will not match a whole-chunk
        /// comparison.
        /// </summary>
        public Func<byte[], byte[]> Reply = chunk => null;

        /// <summary>
        /// Returns a copy, so callers can enumerate it while the reader thread appends.
        /// </summary>
        public byte[] Bytes { get { lock (bytes) return bytes.ToArray(); } }
        public volatile bool Closed;

        public void Clear() { lock (bytes) bytes.Clear(); }

        internal void Pump(Stream stream)
        {
            var buf = new byte[65536];
            try
            {
                int n;
                // The loop ends when Read returns 0 at end of stream, or when a read or write
                // throws; either way, Closed is set afterwards.
                while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    var chunk = buf.Take(n).ToArray();
                    lock (bytes) bytes.AddRange(chunk);
                    var answer = Reply(chunk);
                    if (answer != null) { stream.Write(answer, 0, answer.Length); stream.Flush(); }
                }
            }
            catch (Exception) { }
            Closed = true;
        }

        /// <summary>
        /// Polls through the UI helper until at least count bytes have arrived; the failure text
        /// shows how many there were.
        /// </summary>
        internal void WaitCount(Ui ui, int count, int ms = 5000) =>
            ui.WaitFor(() => Bytes.Length >= count, ms, count + " bytes, have " + Bytes.Length);
    }

    /// <summary>The printer end of a socat pseudo-terminal pair whose other end is /dev/ttyUSB0.
    /// The test process runs with stubs/modemlines.c preloaded, as the start command runs the program.</summary>
    public sealed class SerialPeer : Received, IDisposable
    {
        public const string Port = "/dev/ttyUSB0";
        readonly Process socat;
        readonly FileStream end;
        readonly string printerEnd;

        public SerialPeer()
        {
            // The process id keeps this link name apart from other test processes.
            printerEnd = Path.Combine(Path.GetTempPath(), "printer-end-" + Process.GetCurrentProcess().Id);
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + printerEnd);
            // Waits up to 100 × 50 ms, 5 seconds, for socat to create both links.
            for (int i = 0; i < 100 && !(File.Exists(printerEnd) && File.Exists(Port)); i++) Thread.Sleep(50);
            // A one-byte buffer sends each write straight to the pseudo-terminal.
            end = new FileStream(printerEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(() => Pump(end)) { IsBackground = true }.Start();
        }

        public void Write(params byte[] data) { end.Write(data, 0, data.Length); end.Flush(); }

        public void Dispose()
        {
            // Killing socat ends the pair; both link paths are then deleted.
            socat.Kill();
            socat.WaitForExit();
            File.Delete(printerEnd);
            File.Delete(Port);
        }
    }

    /// <summary>
    /// Makes xUnit create one SerialPeer for all classes marked with Collection("serial"), run
    /// those classes one at a time, and dispose the peer after the last one.
    /// </summary>
    [CollectionDefinition("serial")]
    public class SerialCollection : ICollectionFixture<SerialPeer> { }

    /// <summary>A TCP printer on 127.0.0.1 that takes any number of connections.</summary>
    public sealed class TcpPeer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port, which Port reads back after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<Received> Connections = new List<Received>();
        readonly List<TcpClient> clients = new List<TcpClient>();

        public TcpPeer()
        {
            listener.Start();
            // Accepts connections until Stop makes AcceptTcpClient throw. Each connection gets its
            // own Received and reader thread and is added under the Connections lock.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        var received = new Received();
                        lock (Connections) { Connections.Add(received); clients.Add(client); }
                        new Thread(() => received.Pump(client.GetStream())) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// The first accepted connection, which in these tests is the form's own link; it throws if
        /// none has arrived yet.
        /// </summary>
        public Received First { get { lock (Connections) return Connections.First(); } }

        public void Write(byte[] data) { lock (Connections) clients.First().GetStream().Write(data, 0, data.Length); }

        public void Dispose()
        {
            listener.Stop();
            // Closing the clients ends their reader threads, which then set Closed.
            lock (Connections) foreach (var c in clients) c.Close();
        }
    }
}
