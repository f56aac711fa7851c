/*
 * Checks the form's file-based actions: raster printing of a BMP, sending raw files over serial or
 * TCP, the six-connection print, the ISP upload with its "?"/"OK" handshake, the boot loop, and
 * the two buttons that write new files beside their input. Each instance works in its own temp
 * directory, created in the constructor and deleted with its contents in Dispose. Pattern and
 * Bitmap make input whose bytes can be traced. IspImage builds the head-plus-padded-file layout
 * that both the upload and btGen18xxBoot must produce. Reply handlers set on the shared serial
 * peer are reset at the end, so later tests get no answers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static WindowsApplication1.Tests.CommandTests;

namespace WindowsApplication1.Tests
{
    [Collection("serial")]
    public class FileTests : IDisposable
    {
        readonly SerialPeer serial;
        /// <summary>
        /// A fresh GUID name keeps runs from sharing files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "wa1-files-" + Guid.NewGuid().ToString("N"));
        public FileTests(SerialPeer serial) { this.serial = serial; serial.Clear(); Directory.CreateDirectory(dir); }
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Writes data to name in this instance's directory and returns the full path.
        /// </summary>
        string File(string name, byte[] data)
        {
            var path = Path.Combine(dir, name);
            System.IO.File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// Each byte is i × 7 + 3 wrapped to a byte, giving 3, 10, 17, …, and index 36 gives 255.
        /// Because 7 is odd, the pattern repeats only every 256 bytes.
        /// </summary>
        static byte[] Pattern(int length) => Enumerable.Range(0, length).Select(i => (byte)(i * 7 + 3)).ToArray();

        /// <summary>A 1-bit BMP file, rows stored bottom-up, each row's bytes (r, c) = r * 16 + c.</summary>
        internal static string Bitmap(int width, int height)
        {
            // Each BMP row is padded to a multiple of four bytes: 20 pixels need 3 bytes but take
            // 4, and 33 pixels take 8.
            int stride = ((width + 31) / 32) * 4;
            var data = new MemoryStream();
            var w = new BinaryWriter(data);
            // This is the file header: magic, total size, a reserved field, and the pixel offset.
            // The offset is 62 = a 14-byte file header + a 40-byte info header + two 4-byte
            // palette entries.
            w.Write(Encoding.ASCII.GetBytes("BM")); w.Write(62 + stride * height); w.Write(0); w.Write(62);
            // This is the info header: its size, the width, a positive height so rows are stored
            // bottom-up, one plane, and one bit per pixel.
            w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)1);
            w.Write(0); w.Write(stride * height); w.Write(2835); w.Write(2835); w.Write(2); w.Write(0);
            // In the palette, entry 0 is black and entry 1 is white.
            w.Write(0); w.Write(0xFFFFFF);
            // The last row is written first, which is how a positive height stores the image. Row
            // r holds r*16, r*16+1, … up to the stride.
            for (int r = height - 1; r >= 0; r--)
                for (int c = 0; c < stride; c++) w.Write((byte)(r * 16 + c));
            // The file goes to the shared temp directory, not this instance's, and is named by
            // size, so bitmaps of equal size overwrite each other.
            var path = Path.Combine(Path.GetTempPath(), "wa1-" + width + "x" + height + ".bmp");
            System.IO.File.WriteAllBytes(path, data.ToArray());
            return path;
        }

        [Fact]
        public void RasterBitmap_SendsOneGsV0CommandTopRowFirstInverted()
        {
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                ui.NextFile(Bitmap(20, 3));
                ui.Click("button20");
                // The header gives 4 bytes per row and 3 rows, top row first. Row 0 holds 00 01 02
                // 03: the three bytes that cover 20 pixels go out inverted as FF FE FD, and the
                // fourth, a padding byte, goes out unchanged as 03.
                var expected = B("1D 76 30 00 04 00 03 00",
                    "FF FE FD 03", "EF EE ED 13", "DF DE DD 23");
                serial.WaitCount(ui, expected.Length);
                // The short pump catches any bytes past the expected count, which the exact
                // comparison would then reject.
                ui.Pump(100);
                Assert.Equal(expected, serial.Bytes);
            }
        }

        [Fact]
        public void SendFile_SerialAndTcpAddToSendCount()
        {
            var data = Pattern(3000);
            var path = File("data.bin", data);
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                // This click comes before any file is queued. Since the serial end must later hold
                // exactly one copy, this click must send nothing.
                ui.Click("button22");
                ui.NextFile(path);
                ui.Click("button22");
                serial.WaitCount(ui, data.Length);
                Assert.Equal(data, serial.Bytes);
                // The send counter adds each file's length across links, reading 3000 and then
                // 6000.
                Assert.Equal("3000", ui.Get<Label>("lbSendCount").Text);
                ui.ConnectTcp(peer);
                ui.NextFile(path);
                ui.Click("button22");
                peer.First.WaitCount(ui, data.Length);
                Assert.Equal(data, peer.First.Bytes);
                Assert.Equal("6000", ui.Get<Label>("lbSendCount").Text);
            }
        }

        [Fact]
        public void MultiThreadPrint_SendsTheFileOnSixOwnConnections()
        {
            var data = Pattern(20000);
            var path = File("big.bin", data);
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.ConnectTcp(peer);
                ui.NextFile(path);
                ui.Click("btMulTcpPrint");
                // Waits until six connections have each received all 20000 bytes and been closed.
                ui.WaitFor(() => { lock (peer.Connections) return peer.Connections.Count(c => c.Closed && c.Bytes.Length == data.Length) == 6; }, 10000, "six whole copies");
                lock (peer.Connections)
                {
                    // Seven connections in all: the form's main connection, which must stay empty,
                    // and the six the button opens.
                    Assert.Equal(7, peer.Connections.Count);
                    Assert.Empty(peer.First.Bytes);
                    Assert.All(peer.Connections.Skip(1), c => Assert.Equal(data, c.Bytes));
                }
                ui.OpenSerial();
                ui.NextFile(path);
                ui.Click("btMulTcpPrint");
                // With serial chosen the button refuses. A second later, no new connection may
                // have arrived and serial must have got nothing.
                Assert.Equal("请选择网口", ui.WaitMessage());
                ui.Pump(1000);
                lock (peer.Connections) Assert.Equal(7, peer.Connections.Count);
                Assert.Empty(serial.Bytes);
            }
        }

        /// <summary>
        /// Builds the image: "DA FF", the number of 512-byte blocks as a little-endian ushort,
        /// twelve FF bytes, then the file padded with zeros to whole blocks. For 1000 bytes that is
        /// 2 blocks, a 16-byte head and 24 pad bytes, 1040 bytes in all.
        /// </summary>
        static byte[] IspImage(byte[] file)
        {
            int blocks = (file.Length + 511) / 512;
            var head = B("DA FF").Concat(BitConverter.GetBytes((ushort)blocks)).Concat(Enumerable.Repeat((byte)0xFF, 12));
            return head.Concat(file).Concat(new byte[blocks * 512 - file.Length]).ToArray();
        }

        [Fact]
        public void Isp_AfterOkSendsHeadFileWithLengthAndPadding()
        {
            var data = Pattern(1000);
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                // The peer answers "OK" and CR LF only when a read chunk is exactly "?", so the
                // handshake needs the form's "?" to arrive alone.
                serial.Reply = chunk => chunk.SequenceEqual(B("\"?")) ? B("\"OK\r\n") : null;
                ui.NextFile(File("fw.bin", data));
                ui.Click("bt18xxISP");
                var patched = (byte[])data.Clone();
                // Before the image is built, the uploaded file must have its length, 1000, written
                // little-endian at offsets 8 to 11.
                BitConverter.GetBytes(1000).CopyTo(patched, 8);
                var expected = B("\"?").Concat(IspImage(patched)).ToArray();
                serial.WaitCount(ui, expected.Length);
                ui.Pump(200);
                // One "?", a 16-byte head and two 512-byte blocks make 1041 bytes.
                Assert.Equal(1 + 16 + 1024, serial.Bytes.Length);
                Assert.Equal(expected, serial.Bytes);
            }
            // Reset so later tests on the shared peer get no answers.
            serial.Reply = chunk => null;
        }

        [Fact]
        public void Isp_RefusesTcpAndAnyReplyButOk()
        {
            var path = File("fw.bin", Pattern(64));
            using (var ui = new Ui())
            {
                ui.Click("bt18xxISP");
                Assert.Equal("请先打开串口", ui.WaitMessage());
                ui.OpenSerial();
                // Any reply other than exactly OK and CR LF counts as failure, and the message
                // appends the reply as it was read.
                serial.Reply = chunk => chunk.SequenceEqual(B("\"?")) ? B("\"OK\r\n!") : null;
                ui.NextFile(path);
                ui.Click("bt18xxISP");
                Assert.Equal("ISP ErrorOK\r\n!", ui.WaitMessage());
                serial.Reply = chunk => null;
                serial.Clear();
                ui.NextFile(path);
                ui.Click("bt18xxISP");
                // With no reply, the form gives up within seven seconds, having sent only the "?".
                Assert.Equal("ISP Error", ui.WaitMessage(7000));
                Assert.Equal(B("\"?"), serial.Bytes);
                // The file queue is now empty, so this click stops at choosing a file.
                ui.Click("bt18xxISP");
                Assert.Equal("请选择文件", ui.WaitMessage());
                ui.Choose("comboBoxCOMPort", "TCP/IP");
                ui.Click("bt18xxISP");
                // On TCP/IP the button asks for a serial port instead.
                Assert.Equal("请选择串口", ui.WaitMessage());
            }
        }

        [Fact]
        public void Boot_SendsAUntilTenRepliesReadA()
        {
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                int replies = 0;
                // Every chunk the form sends is answered with one "a".
                serial.Reply = chunk => { replies++; return B("\"a"); };
                ui.Click("BtBoot");
                // After ten replies the sending must stop: two 300 ms windows must show the same
                // count, and only "a" bytes may have gone out.
                ui.WaitFor(() => replies >= 10, 5000, "ten replies");
                ui.Pump(300);
                int sent = serial.Bytes.Length;
                ui.Pump(300);
                Assert.Equal(sent, serial.Bytes.Length);
                Assert.True(sent >= 10 && serial.Bytes.All(b => b == 'a'));

                replies = 0;
                // The first reply is "aa", and the test waits for eleven replies before expecting
                // the stop, so that double reply does not count as one of the ten.
                serial.Reply = chunk => replies++ == 0 ? B("\"aa") : B("\"a");
                ui.Click("BtBoot");
                ui.WaitFor(() => replies >= 11, 5000, "eleven replies");
                ui.Pump(300);
                sent = serial.Bytes.Length;
                ui.Pump(300);
                Assert.Equal(sent, serial.Bytes.Length);

                // With "b" as every answer, the loop must keep running, and the bytes must still
                // grow after the first 500 ms.
                serial.Reply = chunk => B("\"b");
                ui.Click("BtBoot");
                ui.Pump(500);
                sent = serial.Bytes.Length;
                ui.Pump(300);
                Assert.True(serial.Bytes.Length > sent, "without \"a\" replies it goes on");
            }
            serial.Reply = chunk => null;
        }

        [Fact]
        public void Gen18xxBoot_WritesHeadFileAndPadding()
        {
            var data = Pattern(1500);
            var path = File("boot.bin", data);
            using (var ui = new Ui())
            {
                ui.NextFile(path);
                ui.Click("btGen18xxBoot");
                // The image is written next to the input, under the input's name with "__temp"
                // appended.
                Assert.Equal(IspImage(data), System.IO.File.ReadAllBytes(path + "__temp"));
                // The file queue is empty now, so the second click asks for a file.
                ui.Click("btGen18xxBoot");
                Assert.Equal("请选择文件", ui.WaitMessage());
            }
        }

        [Fact]
        public void MakeApp_WritesLengthAndAChecksumThatZeroesTheWordSum()
        {
            var data = Pattern(64);
            var path = File("app.bin", data);
            using (var ui = new Ui())
            {
                ui.NextFile(path);
                ui.Click("btMakeApp");
                // The output goes next to the input, with "__app.bin" appended.
                var app = System.IO.File.ReadAllBytes(path + "__app.bin");
                // Bytes 4 to 7 hold the file length, 64.
                Assert.Equal(64, BitConverter.ToInt32(app, 4));
                // Summed as sixteen little-endian uint words with wrap-around, the 64 bytes must
                // total zero. The checksum word at offset 8 is what makes that true.
                Assert.Equal(0u, Enumerable.Range(0, 16).Aggregate(0u, (sum, i) => sum + BitConverter.ToUInt32(app, i * 4)));
                // Only bytes 4 to 11 may change: the length word and the checksum word.
                Assert.Equal(data.Take(4).Concat(data.Skip(12)), app.Take(4).Concat(app.Skip(12)));
                ui.NextFile(path + "__app.bin");
                ui.Click("btMakeApp");
                // Run on its own output, the button must give the same bytes, so the length and
                // checksum words already in its input do not change the result.
                Assert.Equal(app, System.IO.File.ReadAllBytes(path + "__app.bin__app.bin"));
            }
        }
    }
}
