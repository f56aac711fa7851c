/*
 * Drives the form's command buttons against the shared serial peer and a TCP peer, and checks the
 * exact bytes each button writes. Expected bytes are built with B, which mixes hex and quoted
 * text. Run clears the serial capture, clicks, and waits until the capture ends with a known tail.
 * Tests also check the messages shown when no link is open, and which link, serial or TCP, carries
 * the output. Every class here shares the one serial peer, so the constructor clears bytes left by
 * an earlier class.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
    [Collection("serial")]
    public class CommandTests
    {
        readonly SerialPeer serial;
        public CommandTests(SerialPeer serial) { this.serial = serial; serial.Clear(); }

        /// <summary>Joins hex ("1B 40") and text ('"text') parts into the bytes they stand for.</summary>
        internal static byte[] B(params string[] parts) => parts.SelectMany(p => p.StartsWith("\"")
            ? Encoding.ASCII.GetBytes(p.Substring(1))
            : p.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16))).ToArray();

        /// <summary>
        /// True for an empty end, so an empty tail matches any output; false whenever end is longer
        /// than all.
        /// </summary>
        static bool EndsWith(byte[] all, byte[] end) => all.Length >= end.Length && all.Skip(all.Length - end.Length).SequenceEqual(end);

        /// <summary>
        /// Returns the first index where part starts, or -1. Math.Max keeps the range empty when
        /// part is longer than all. For all = 01 02 03 and part = 02 03, it tries starts 0 and 1
        /// and returns 1.
        /// </summary>
        static int IndexOf(byte[] all, byte[] part) =>
            Enumerable.Range(0, Math.Max(0, all.Length - part.Length + 1)).Where(i => all.Skip(i).Take(part.Length).SequenceEqual(part)).DefaultIfEmpty(-1).First();

        /// <summary>
        /// Returns everything the serial peer got for one click. The wait ends only once the
        /// capture ends with end, and the extra 100 ms pump catches any bytes after that tail, so
        /// the assertions can see them and fail on them.
        /// </summary>
        byte[] Run(Ui ui, string button, byte[] end)
        {
            serial.Clear();
            ui.Click(button);
            ui.WaitFor(() => EndsWith(serial.Bytes, end), 5000, button + "'s last bytes");
            ui.Pump(100);
            return serial.Bytes;
        }

        [Fact]
        public void CommandButtons_SendTheirSequences()
        {
            // Each case is a button, the bytes its output must start with, and the bytes it must
            // end with; an empty tail means the head is the whole output. A part with a leading
            // quote is sent as text, so "\"1D 50 12 12," stands for those characters, not the
            // bytes they spell.
            var cases = new[]
            {
                Tuple.Create("button1", B("1B 40", "\"TESTDATA:\nABCDEFGHIJKLMNOPQRSTUVWXYZ\n------------start---------------\n", "1B 40", "\"1D 50 12 12,"),
                    B("\"--------------------------------\n****************END*************\n", "1D 56 42 00")),
                Tuple.Create("button12", B("\"PRINT:UPC-A,UPC-A,UPC-E,JAN13(EAN13),JAN8(EAN8),CODE39,ITF,CODABAR,CODE93,CODE128.\n", "1D 48 03 1D 66 01 1D 77 02", "\"UPC-A\n", "1D 6B 00 30 37"),
                    B("\"CODE128\n", "1D 6B 49 0A 7B 43 0A 0B 0C 0D 0E", "\"END\n")),
                Tuple.Create("button14", B("1B 4C 1D 50 B4 B4 1B 57 0C 00 00 00 E0 01 C0 03 1D 24 30 00 1B 54 02 1B 33 30 0A"),
                    B("35 38 2E 30 30 0C")),
                Tuple.Create("button17", B("\"*****\n", "1D 3A 1B 4C 1D 50 B4 B4 1B 57 3C 00"),
                    B("30 30 0C 1D 3A 1D 5E 01 00 00", "\"*****\n")),
                Tuple.Create("button4", B("1B 40"), B("")),
                Tuple.Create("button10", B("1D 56 42 00"), B("")),
                Tuple.Create("button8", B("\"1D 28 41 02 00 00 01\n", "1D 28 41 02 00 00 01"), B("")),
                Tuple.Create("btComTest", B("03 FF 20 00 00 00 00 00 08 00 D4 18 44 45 56 49 43 45 3F 3F"), B("")),
            };
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                foreach (var c in cases)
                {
                    // With no tail, the head itself is what Run waits for at the end.
                    var sent = Run(ui, c.Item1, c.Item3.Length > 0 ? c.Item3 : c.Item2);
                    Assert.True(sent.Take(c.Item2.Length).SequenceEqual(c.Item2), c.Item1 + " starts wrong");
                    Assert.True(EndsWith(sent, c.Item3), c.Item1 + " ends wrong");
                    // The length is pinned only for head-only cases, so nothing may follow the
                    // head.
                    if (c.Item3.Length == 0) Assert.Equal(c.Item2.Length, sent.Length);
                    // IndexOf must return more than zero, so the sequence must be found and must
                    // lie after the first byte of the output.
                    if (c.Item1 == "button14") Assert.True(IndexOf(sent, B("35 38 2E 30 30 1B 0C 18 1B 54 00 1B 33 30 0A")) > 0, "page mode is left between the tickets");
                }
            }
        }

        [Fact]
        public void GraphicsTest_WaitsSixSecondsBetweenDownloadAndUse()
        {
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                var clock = Stopwatch.StartNew();
                var sent = Run(ui, "button2", B("1D 27 02 01 00 01 00 DB 00 E0 00", "\"--------------------------------\n****************END*************\n"));
                // From click to last byte must take at least 5.9 seconds, which allows 100 ms on
                // the six-second wait the name describes.
                Assert.True(clock.ElapsedMilliseconds >= 5900);
                var start = B("1B 40", "\"------------start---------------\n1B 26 03 20 24 0C");
                Assert.True(sent.Take(start.Length).SequenceEqual(start));
                Assert.True(IndexOf(sent, B("0A 1B 26 03 20 23 0C 0F FF FF 3F FF FF 20 00 40 40")) > 0);
                // The full download block, with the rest of the expected sequence after it, must
                // begin exactly where the download header first appears, so no shorter copy of the
                // header may come before it.
                var download = IndexOf(sent, B("1C 71 01 02 00 02 00"));
                Assert.True(download > 0 && IndexOf(sent, B("1C 71 01 02 00 02 00 00 01 7F E1 48 21 48 21 79 E1 41 21 41 21 41 21 79 E1 48 21 48 21 7F E1 00 01 00 01 00 01 FF FF 1C 70 01 00 1C 70 01 01 1C 70 01 02 1C 70 01 03")) == download);
            }
        }

        [Fact]
        public void CommandButtons_NotOpenSayPortNotSet()
        {
            using (var ui = new Ui())
            {
                // With no port open, each of these buttons must stop at the port check with the
                // same message.
                foreach (var button in new[] { "button1", "button2", "button12", "button14", "button17", "button4", "button10", "button8", "button20" })
                {
                    // button20 is given a one-row, 8-pixel bitmap first, so it gets past choosing
                    // a file and reaches the port check.
                    if (button == "button20") ui.NextFile(FileTests.Bitmap(8, 1));
                    ui.Click(button);
                    Assert.Equal("串口未设置！", ui.WaitMessage());
                }
                // For the same closed port, btComTest gives a different message from the buttons
                // above.
                ui.Click("btComTest");
                Assert.Equal("请先打开串口", ui.WaitMessage());
                ui.Pump(100);
                // None of the refused clicks may put a byte on the serial end.
                Assert.Empty(serial.Bytes);
            }
        }

        [Fact]
        public void ChineseModeTest_ShowsGbkOrBig5BytesThenSendsThem()
        {
            const string text = "中文字體編碼測試";
            // Runs once with code page 936 (GBK) and once with 950 (Big5); checkBox1 picks which
            // one the form uses.
            foreach (var big5 in new[] { false, true })
            {
                var bytes = Encoding.GetEncoding(big5 ? 950 : 936).GetBytes(text);
                using (var ui = new Ui())
                {
                    ui.OpenSerial();
                    ui.Get<CheckBox>("checkBox1").Checked = big5;
                    serial.Clear();
                    ui.Click("button19");
                    // The message shows the encoded bytes as two-digit uppercase hex with no
                    // separators, so a byte 0x1B shows as "1B".
                    Assert.Equal(string.Concat(bytes.Select(b => b.ToString("X2"))), ui.WaitMessage());
                    var end = B("1B 74 00 80 81 82 83 84 85 86 87 88 89 8A 8B 8C 8D 8E 8F 90 91 92 93 94 95 96 97 98 99 9A 9B 9C 9D 9E 9F A0 A1 A2 A3 A4 A5 A6 A7 A8 A9 AA AB AC AD AE AF 0A");
                    // The capture is read only after this tail arrives, because the tail comes
                    // last in the output.
                    ui.WaitFor(() => EndsWith(serial.Bytes, end));
                    var sent = serial.Bytes;
                    // The encoded text must appear twice, with the fixed bytes before it and
                    // between the two copies.
                    Assert.True(IndexOf(sent, B("1C 26").Concat(bytes).Concat(B("0A 1C 2E")).Concat(bytes).ToArray()) > 0);
                    // The encoded text must also appear once more, after a four-byte prefix.
                    Assert.True(IndexOf(sent, B("1C 53 18 30").Concat(bytes).ToArray()) > 0);
                }
            }
        }

        [Fact]
        public void Feed_SerialAndTcp()
        {
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                // Clicked before any link is open.
                ui.Click("button5");
                Assert.Equal("请先打开串口", ui.WaitMessage());
                ui.OpenSerial();
                ui.Click("button5");
                // The feed sends three bytes on serial, and later the same three on TCP.
                serial.WaitCount(ui, 3);
                Assert.Equal(B("1B 64 03"), serial.Bytes);
                // Choosing TCP/IP without connecting gives its own message.
                ui.Choose("comboBoxCOMPort", "TCP/IP");
                ui.Click("button5");
                Assert.Equal("请先连接", ui.WaitMessage());
                ui.ConnectTcp(peer);
                ui.Click("button5");
                // peer.First is the form's own connection.
                peer.First.WaitCount(ui, 3);
                Assert.Equal(B("1B 64 03"), peer.First.Bytes);
            }
        }

        /// <summary>
        /// Builds the expected bytes for table n. They are a text line "1b 74 0n" with CR LF, the
        /// same three values as binary, then 0x80 to 0xFF in eight rows of 16, each row ending in
        /// 0A 0D. That makes 10 + 3 + 8 × 18 = 157 bytes, and n must be one digit for the "0"
        /// prefix to stay right.
        /// </summary>
        internal static byte[] CodepageBlock(int n)
        {
            var rows = Enumerable.Range(0, 8).SelectMany(r => Enumerable.Range(0x80 + 16 * r, 16).Select(b => (byte)b).Concat(B("0A 0D")));
            return B("\"1b 74 0" + n + "\r\n", "1B 74 0" + n).Concat(rows).ToArray();
        }

        [Fact]
        public void CodepageTest_SendsBothTables_TcpAndSerial()
        {
            // Both tables, 314 bytes in all, must go out in order on each link.
            var expected = CodepageBlock(0).Concat(CodepageBlock(1)).ToArray();
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                ui.Click("btTestCodepage");
                serial.WaitCount(ui, expected.Length);
                Assert.Equal(expected, serial.Bytes);
                // Once connected, the same click must send the same 314 bytes to the TCP peer.
                ui.ConnectTcp(peer);
                ui.Click("btTestCodepage");
                peer.First.WaitCount(ui, expected.Length);
                Assert.Equal(expected, peer.First.Bytes);
            }
        }
    }
}
