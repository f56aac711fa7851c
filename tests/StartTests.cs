/*
 * Checks how the form sets up its links: the port list with TCP/IP last and the serial defaults,
 * opening serial with the chosen settings and showing the modem lines, reopening on a baud change,
 * TCP connect and disconnect, and the messages for bad settings. Port reads the form's private
 * SerialPort field by reflection, so the settings can be compared after opening. Choosing another
 * entry in the port list must drop whichever link was open.
 */
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
    [Collection("serial")]
    public class StartTests
    {
        readonly SerialPeer serial;
        public StartTests(SerialPeer serial) { this.serial = serial; serial.Clear(); }

        /// <summary>
        /// Reads the private field sp, which the tests need after OpenSerial has run.
        /// </summary>
        static SerialPort Port(Ui ui) =>
            (SerialPort)typeof(Form1).GetField("sp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui.Form);

        [Fact]
        public void Start_ListsPortsAndTcpWithDefaults()
        {
            using (var ui = new Ui())
            {
                Assert.True(ui.Form.Visible);
                var ports = ui.Get<ComboBox>("comboBoxCOMPort");
                // TCP/IP must be the last entry, after the serial ports.
                Assert.Equal("TCP/IP", ports.Items.Cast<string>().Last());
                Assert.Contains(SerialPeer.Port, ports.Items.Cast<string>());
                Assert.Equal("9600", ui.Get<ComboBox>("cBBaudRate").Text);
                Assert.Equal("无", ui.Get<ComboBox>("cBParity").Text);
                Assert.Equal("8", ui.Get<ComboBox>("cBDataBits").Text);
                Assert.Equal("1", ui.Get<ComboBox>("cBStopBits").Text);
            }
        }

        [Fact]
        public void Serial_OpensWithSettingsShowsLinesReopensOnBaudAndCloses()
        {
            using (var ui = new Ui())
            {
                ui.Choose("cBBaudRate", "19200");
                // 偶校验 is even parity, which must come out as Parity.Even below.
                ui.Choose("cBParity", "偶校验");
                ui.Choose("cBDataBits", "7");
                ui.Choose("cBStopBits", "2");
                ui.OpenSerial();
                var sp = Port(ui);
                // Handshake must come out as XOnXOff, although no choice is made for it.
                Assert.Equal(new object[] { SerialPeer.Port, 19200, Parity.Even, 7, StopBits.Two, Handshake.XOnXOff },
                    new object[] { sp.PortName, sp.BaudRate, sp.Parity, sp.DataBits, sp.StopBits, sp.Handshake });
                // The modem lines are shown some time after opening, so the test waits for DSR
                // before comparing all four.
                ui.WaitFor(() => ui.Get<Label>("lbDSR").Text == "ON", 2000, "DSR");
                Assert.Equal(new[] { "ON", "ON", "ON", "OFF" }, new[] { "lbDSR", "lbCTS", "lbDCD", "lbRI" }.Select(n => ui.Get<Label>(n).Text));

                // A baud change while open must keep the port open at the new rate, and the port
                // must still send.
                ui.Choose("cBBaudRate", "115200");
                Assert.True(sp.IsOpen);
                Assert.Equal(115200, sp.BaudRate);
                ui.Click("button4");
                // Two bytes must arrive at the new rate.
                serial.WaitCount(ui, 2);

                ui.Click("button3");
                Assert.False(sp.IsOpen);
                Assert.Equal("打开串口", ui.Get<Button>("button3").Text);
                // tr is the form's serial reader thread, read by reflection.
                var reader = (Thread)typeof(Form1).GetField("tr", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui.Form);
                Assert.True(reader.IsBackground || !reader.IsAlive, "the serial reader would keep the process alive after the window closes");
            }
        }

        [Fact]
        public void Serial_RefusesEmptySettingAndMissingPort()
        {
            using (var ui = new Ui())
            {
                // An empty baud rate must be refused before any open is tried.
                ui.Type("cBBaudRate", "");
                ui.Click("button3");
                Assert.Equal("串口未设置！", ui.WaitMessage());
                ui.Type("cBBaudRate", "9600");
                // A port path that does not exist gives its own message and leaves the button
                // offering to open.
                ui.Type("comboBoxCOMPort", "/dev/ttyUSB77");
                ui.Click("button3");
                Assert.Equal("串口不存在或被占用!", ui.WaitMessage());
                Assert.Equal("打开串口", ui.Get<Button>("button3").Text);
                ui.Type("comboBoxCOMPort", SerialPeer.Port);
                // Stop bits 0 makes the port settings throw, and the message carries the
                // exception's text.
                ui.Choose("cBStopBits", "0");
                ui.Click("button3");
                Assert.Contains("ArgumentOutOfRangeException", ui.WaitMessage());
                Assert.Equal("打开串口", ui.Get<Button>("button3").Text);
            }
        }

        [Fact]
        public void Tcp_ShowsAddressConnectsAndDisconnects()
        {
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                // panel1 must show only while TCP/IP is chosen and connected.
                Assert.False(ui.Get<Panel>("panel1").Visible);
                ui.ConnectTcp(peer);
                Assert.True(ui.Get<Panel>("panel1").Visible);
                ui.Click("button3");
                Assert.Equal("打开串口", ui.Get<Button>("button3").Text);
                // Clicking button3 while connected disconnects, and the peer sees its stream end.
                ui.WaitFor(() => peer.First.Closed, 2000, "the disconnect");
            }
        }

        [Fact]
        public void Tcp_EveryConnectionShowsWhatThePrinterSends()
        {
            using (var ui = new Ui())
            {
                // Ten connect, read and disconnect rounds run in one form. The read count must
                // reach i, so it adds up across connections instead of restarting.
                for (int i = 1; i <= 10; i++)
                {
                    using (var peer = new TcpPeer())
                    {
                        ui.ConnectTcp(peer);
                        peer.Write(new byte[] { (byte)i });
                        ui.WaitFor(() => ui.Get<Label>("lbReadCount").Text == i.ToString(), 2000, "the byte on connection " + i);
                        ui.Click("button3");
                    }
                }
            }
        }

        [Fact]
        public void Tcp_BadPortOrRefusedConnectionAsksForIp()
        {
            using (var ui = new Ui())
            {
                ui.Choose("comboBoxCOMPort", "TCP/IP");
                ui.Type("tBIPAddr", "127.0.0.1");
                ui.Type("tBPort", "x1");
                ui.Click("button3");
                Assert.Equal("请输入正确的IP", ui.WaitMessage());
                int free;
                // Opening and at once closing a listener gives a port with no listener, so the
                // connect is refused.
                using (var unused = new TcpPeer()) free = unused.Port;
                ui.Type("tBPort", free.ToString());
                ui.Click("button3");
                // A refused connection gives the same message as a non-numeric port.
                Assert.Equal("请输入正确的IP", ui.WaitMessage());
                Assert.Equal("打开串口", ui.Get<Button>("button3").Text);
            }
        }

        [Fact]
        public void ChoosingAnEntryDropsTheLink()
        {
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.ConnectTcp(peer);
                // Choosing a serial entry must close the TCP link and hide panel1.
                ui.Choose("comboBoxCOMPort", SerialPeer.Port);
                ui.WaitFor(() => peer.First.Closed, 2000, "the disconnect");
                Assert.False(ui.Get<Panel>("panel1").Visible);
                ui.OpenSerial();
                // Choosing TCP/IP must close the open serial port and reset the button text.
                ui.Choose("comboBoxCOMPort", "TCP/IP");
                Assert.False(Port(ui).IsOpen);
                Assert.Equal("打开串口", ui.Get<Button>("button3").Text);
            }
        }

        [Fact]
        public void TcpIsChosenWhenItIsTheOnlyEntry()
        {
            using (var ui = new Ui())
            {
                var ports = ui.Get<ComboBox>("comboBoxCOMPort");
                // With TCP/IP as the only entry, setting SelectedIndex to 0 must still show
                // panel1.
                ports.Items.Clear();
                ports.Items.Add("TCP/IP");
                ports.SelectedIndex = 0;
                Assert.True(ui.Get<Panel>("panel1").Visible);
            }
        }
    }
}
