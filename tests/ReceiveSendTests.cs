/*
 * Checks the form's receive views and send box over serial and TCP. Received bytes must show as
 * hex lines and as GBK text, with a read count. Typed text is mirrored as GBK hex, then sent
 * either as text or parsed as hex, and counted. Bad hex and missing links must give a message and
 * send nothing.
 */
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
    [Collection("serial")]
    public class ReceiveSendTests
    {
        /// <summary>
        /// Code page 936, the GBK encoding the form's text views and text send are checked against.
        /// </summary>
        static readonly Encoding Gbk = Encoding.GetEncoding(936);
        readonly SerialPeer serial;
        public ReceiveSendTests(SerialPeer serial) { this.serial = serial; serial.Clear(); }

        [Fact]
        public void Receive_Serial_ShowsHexLinesOf32AndGbkTextAndCounts()
        {
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                ui.Pump(100);
                // Two Chinese characters take four GBK bytes; with 60 'x' that makes 64 bytes.
                var data = Gbk.GetBytes("中文" + new string('x', 60));
                serial.Write(data);
                var hex = ui.Get<TextBox>("tbRecHex");
                ui.WaitFor(() => ui.Get<Label>("lbReadCount").Text == "64", 3000, "64 bytes");
                var lines = hex.Text.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                // Each line must hold 32 entries. Every entry ends with a space, so splitting on
                // spaces leaves one empty last part, hence the minus one.
                Assert.Equal(new[] { 32, 32 }, lines.Select(l => l.Split(' ').Length - 1));
                // The four GBK bytes of the two characters come first, then 78 for the first 'x'.
                Assert.StartsWith("D6 D0 CE C4 78 ", hex.Text);
                Assert.Equal("中文" + new string('x', 60), ui.Get<TextBox>("tbRecASCII").Text);

                ui.Click("btClrRec");
                Assert.Equal("", hex.Text + ui.Get<TextBox>("tbRecASCII").Text);
                ui.Click("btClrCount");
                Assert.Equal("0", ui.Get<Label>("lbReadCount").Text);
            }
        }

        [Fact]
        public void Receive_Tcp_ShowsThePrinterStatus()
        {
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.ConnectTcp(peer);
                // The peer answers 12 only to exactly 10 04 01 arriving in one chunk.
                peer.First.Reply = chunk => chunk.SequenceEqual(new byte[] { 0x10, 0x04, 0x01 }) ? new byte[] { 0x12 } : null;
                ui.Type("tbSend", "10 04 01");
                ui.Click("btSend");
                // One received byte shows as "12 " followed by a line break.
                ui.WaitFor(() => ui.Get<TextBox>("tbRecHex").Text == "12 \r\n", 3000, "the status byte");
                Assert.Equal("1", ui.Get<Label>("lbReadCount").Text);
            }
        }

        [Fact]
        public void ReceiveView_CtrlASelectsAll()
        {
            using (var ui = new Ui())
            {
                var view = ui.Get<TextBox>("tbRecASCII");
                view.Text = "abc def";
                Assert.Equal(0, view.SelectionLength);
                // OnKeyUp is protected, so reflection is used to raise the key-up handlers without
                // a real keyboard.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { new KeyEventArgs(Keys.Control | Keys.A) });
                Assert.Equal(view.Text.Length, view.SelectionLength);
            }
        }

        [Fact]
        public void Send_MirrorsGbkHexAndSendsHexAndText_Serial()
        {
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                ui.Type("tbSend", "中a");
                // The mirror follows the box as it changes: three GBK bytes, each with a trailing
                // space.
                Assert.Equal("D6 D0 61 ", ui.Get<TextBox>("tBRefHex").Text);
                ui.Click("btAsciiSend");
                serial.WaitCount(ui, 3);
                Assert.Equal("3", ui.Get<Label>("lbSendCount").Text);
                // Hex input accepts lower case and a line break between bytes.
                ui.Type("tbSend", "1b 40\r\n0A");
                ui.Click("btSend");
                serial.WaitCount(ui, 6);
                // The capture holds the text send and then the hex send, and the counter adds
                // both, 3 + 3.
                Assert.Equal(new byte[] { 0xD6, 0xD0, 0x61, 0x1B, 0x40, 0x0A }, serial.Bytes);
                Assert.Equal("6", ui.Get<Label>("lbSendCount").Text);
                ui.Click("btClrSend");
                Assert.Equal("", ui.Get<TextBox>("tbSend").Text);
            }
        }

        [Fact]
        public void Send_Tcp_SendsHexAndText()
        {
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.ConnectTcp(peer);
                ui.Type("tbSend", "文");
                ui.Click("btAsciiSend");
                // Hex digits may come as pairs with no space between them.
                ui.Type("tbSend", "1d56 4200");
                ui.Click("btSend");
                peer.First.WaitCount(ui, 6);
                Assert.Equal(new byte[] { 0xCE, 0xC4, 0x1D, 0x56, 0x42, 0x00 }, peer.First.Bytes);
            }
        }

        [Fact]
        public void Send_BadHexIsRefusedAndNothingIsSent()
        {
            using (var ui = new Ui())
            {
                ui.OpenSerial();
                // An odd digit count and a non-hex digit are both refused.
                foreach (var bad in new[] { "1b 4", "1g 40" })
                {
                    ui.Type("tbSend", bad);
                    ui.Click("btSend");
                    Assert.Equal("输入数据格式错误", ui.WaitMessage());
                }
                ui.Pump(200);
                Assert.Empty(serial.Bytes);
                Assert.Equal("0", ui.Get<Label>("lbSendCount").Text);
            }
        }

        [Fact]
        public void Send_NotConnectedSaysSoAndSendsNothing()
        {
            using (var ui = new Ui())
            {
                ui.Type("tbSend", "1b 40");
                ui.Click("btSend");
                // With serial chosen but closed, the hex send and the text send give different
                // messages; with TCP chosen, both ask to connect.
                Assert.Equal("串口未设置！", ui.WaitMessage());
                ui.Click("btAsciiSend");
                Assert.Equal("请先打开串口", ui.WaitMessage());
                ui.Choose("comboBoxCOMPort", "TCP/IP");
                ui.Click("btSend");
                Assert.Equal("请先连接", ui.WaitMessage());
                ui.Click("btAsciiSend");
                Assert.Equal("请先连接", ui.WaitMessage());
                Assert.Equal("0", ui.Get<Label>("lbSendCount").Text);
            }
        }
    }
}
