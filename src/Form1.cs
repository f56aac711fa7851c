/*
 * Drives a printer test console over either a serial port or a TCP link. Opening a link starts a
 * reader thread that fills the shared bRead buffer and raises ReadEvent. Its handler,
 * GetDataHandler, turns each chunk into hex and text and passes it to ShowRecData, which marshals
 * onto the UI thread. Button handlers write fixed command byte arrays, hex or text typed into
 * tbSend, or whole files; IsSelectTCP picks the link, though many handlers check only the serial
 * port. Worker threads that need a reply set bWaitRec and poll WaitString, which the receive
 * handler fills, while other handlers build boot and application images and write code-page,
 * encoding and glyph tables to files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Text;
using System.Security.Cryptography;
using System.Net.Sockets;

namespace WindowsApplication1
{
    /// <summary>
    /// Signature of the receive callback. count is how many bytes at the start of bRead hold fresh
    /// data from the latest read.
    /// </summary>
    public delegate void ReadEventHandler(int count);

	public partial class Form1 : System.Windows.Forms.Form 
	{
        /// <summary>
        /// Raised on the serial or TCP reader thread rather than the UI thread, so a subscriber
        /// must not touch controls directly.
        /// </summary>
        public event ReadEventHandler ReadEvent;		//声明串口读取事件

        #region 变量区
        /// <summary>
        /// Path of the bitmap used for raster printing. button20_Click overwrites it each time the
        /// dialog returns OK.
        /// </summary>
        private string filename = "F:\\testuser\\testdata\\meinv.bmp";
        /// <summary>
        /// Last file chosen in openFileDialog2 by button22_Click or btMulTcpPrint_Click.
        /// button22_Click reuses it when its dialog is cancelled.
        /// </summary>
        private string binfilename = "";
        /// <summary>
        /// Single receive buffer shared by both reader threads and read by GetDataHandler. Each
        /// Read fills it from index 0, so a chunk is only valid until the next Read on that thread.
        /// </summary>
        byte[] bRead = new byte[2048];                             //串口读缓冲区大小
        /// <summary>
        /// Serial reader thread. SetPortProperty creates a new one after every successful Open.
        /// </summary>
        private System.Threading.Thread tr;                        //创建串口数据接收线程
        /// <summary>
        /// TCP reader thread started by StartTCP. Unlike tr, it is not marked as a background
        /// thread.
        /// </summary>
        private System.Threading.Thread tcpr;                        //创建TCP数据接收线程
        /// <summary>
        /// The one serial port object, created in Form1_Load and reused across every open and
        /// close. Only its settings change.
        /// </summary>
        private System.IO.Ports.SerialPort sp;                     //创建一个串口实例
        private bool isOpen;
        private bool isSetProperty;
        private bool disPrinter = false;
        private bool isPaper = true;
        private bool disButton = false;
        private bool button11Flag = false;                      //是否打开清洁纸
        /// <summary>
        /// Hex text of the latest chunk, 32 bytes per line, built by GetDataHandler and appended to
        /// tbRecHex by ShowRecData.
        /// </summary>
        string RecData;												//接收到的数据串口
        /// <summary>
        /// The latest chunk decoded with the system default code page, appended to tbRecASCII.
        /// </summary>
        string RecDataAscii;												//接收到的数据ASCII格式
        /// <summary>
        /// Running total of received bytes shown in lbReadCount. Only btClrCount_Click resets it.
        /// </summary>
        long RecDataCount;											//接收数据计数
        /// <summary>
        /// Running total of bytes sent by the hex, text and file-send handlers. Nothing in this
        /// code resets it.
        /// </summary>
        long SendDataCount;											//发送数据计数
        /// <summary>
        /// Folder that button7_Click scans for the .txt file that describes sizes and for the .bin
        /// sources. It also writes output.bin here.
        /// </summary>
        string ReadDir = @"E:\fontuser\Documents\所有字库\抓取字库\REGO16x16";
		/// <summary>
		/// Maps a nibble 0..15 to its uppercase hex digit. Every hex formatter here indexes it with
		/// byte &gt;&gt; 4 and byte &amp; 0x0F.
		/// </summary>
		string[] b2c = {"0", "1", "2", "3", "4", "5", "6", "7","8", "9", "A", "B", "C", "D", "E", "F"};			//查数表用
        //flags
        int bWaitRec = 0;
        /// <summary>
        /// Text collected by GetDataHandler while bWaitRec is positive. bWaitRec holds how many
        /// reply bytes a worker thread still expects, and the handler subtracts each chunk's size.
        /// The waiting thread clears this string before a wait and compares it to the reply it
        /// expects.
        /// </summary>
        string WaitString;
        /// <summary>
        /// Fixed packet that btComTest_Click sends unchanged.
        /// </summary>
        byte[] comTest = { 0x03, 0xff, 0x20,
						0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x00,
						0xD4, 0x18, 0x44, 0x45, 0x56, 0x49, 0x43, 0x45, 0x3F, 0x3F};
        /// <summary>
        /// Lead byte for the next row of 94 two-byte codes listed by button6_Click. It restarts at
        /// 0xA1 once it has passed 0xFD.
        /// </summary>
        private byte bH = 0xa1;
        /// <summary>
        /// Lead and trail bytes for the next batch of 96 codes listed by button11_Click_1. That
        /// method explains how they advance.
        /// </summary>
        private byte JISbH = 0x81;
        private byte JISbL = 0x40;
        #endregion

        /// <summary>
        /// True while "TCP/IP" is selected in the port list. Handlers that support both links
        /// branch on it, and only comboBox2_SelectedIndexChanged sets it.
        /// </summary>
        bool IsSelectTCP = false;
        /// <summary>
        /// Address and port read from the panel text boxes when connecting. StartTCP copies them
        /// into remoteIP and remotePort once the connection succeeds.
        /// </summary>
        string dstIP;	//目的IP
        int dstPort;	//目的端口
        /// <summary>
        /// Becomes true only after the connection and its stream exist. ReadTcpThread loops while
        /// it stays true, and StopTCP clears it.
        /// </summary>
        bool bTCPOpened = false;	//TCP是否打开
        /// <summary>
        /// The main TCP connection. Send handlers check its Connected flag before writing to
        /// netStream.
        /// </summary>
        public static TcpClient client;
        /// <summary>
        /// Stream of client, shared by the send handlers on the UI thread and by ReadTcpThread.
        /// </summary>
        NetworkStream netStream;
        /// <summary>
        /// Static copy of the last address that connected. SendFileThread(object) and TcpSendThread
        /// open their own connections to this address and remotePort.
        /// </summary>
        public static string remoteIP;	//ip
        public static int remotePort;	//port

        /// <summary>
        /// Parameterless delegate used to call ShowRecData again on the UI thread.
        /// </summary>
        public delegate void ChangeView();
		public Form1()
		{
			InitializeComponent();
		}
		
		private void Form1_Load(object sender, System.EventArgs e)
		{
            // sp must exist before the SelectedIndex assignments below, because they fire the
            // combo box handlers and comboBox2_SelectedIndexChanged reads sp.IsOpen without a null
            // check. comboBox2_Click then fills the port list and appends "TCP/IP" last.
            sp = new SerialPort();						//创建串口实例
            //打开串口列表，以便所欲可用串口
            this.comboBox2_Click(null, null);
            // With the items listed in InitializeComponent, these indexes select 9600 baud, one
            // stop bit, 8 data bits and no parity.
            this.cBBaudRate.SelectedIndex = 3;			//将波特率初始化为第四项的值
            this.cBStopBits.SelectedIndex = 1;			//将停止位初始化为第二项的值
            this.cBDataBits.SelectedIndex = 0;			//将数据为初始化为第一项的值
            this.cBParity.SelectedIndex = 0;			//将校验位初始化为第一项的值

            // comboBox2_Click always adds "TCP/IP", so this count is at least one here.
            if (this.comboBoxCOMPort.Items.Count>0)
            {
                // Selecting index 0 fires comboBox2_SelectedIndexChanged. When no serial ports
                // exist, that first entry is "TCP/IP", so the TCP panel appears at start-up.
                this.comboBoxCOMPort.SelectedIndex = 0;    //将串口选择初始化为第一项的值
            }
            // Reads are dispatched through ReadEvent, and the reader threads skip the call while
            // it is null.
            ReadEvent += new ReadEventHandler(this.GetDataHandler);		
		}

        #region 回调函数
        /// <summary>
        /// Runs on whichever reader thread delivered the chunk. It decodes the first count bytes of
        /// bRead as text, feeds any pending reply wait, adds to the received total, builds the hex
        /// lines, and then hands both strings to ShowRecData.
        /// </summary>
        private void GetDataHandler(int count)        //串口数据接收回调函数
        {
            int i = 0;
            RecData = "";
            try
            {
                // Only the count bytes just read are decoded. Older bytes left further along in
                // bRead are ignored.
                RecDataAscii = System.Text.Encoding.Default.GetString(bRead, 0, count);
            } catch (Exception)
            {
                RecDataAscii = "";
            }
            
            // A waiting worker thread set bWaitRec to the number of bytes it expects. Each chunk's
            // text is appended and its size subtracted, so a 4-byte wait ends after one 4-byte
            // chunk, or after a 3-byte chunk and then a 2-byte chunk, which leaves -1.
            if (bWaitRec > 0)
            {
                WaitString += RecDataAscii;
                bWaitRec -= count;
            }

            // The total includes bytes consumed by a reply wait, because they are counted here as
            // well.
            RecDataCount += count;
            while (count > 0)
            {
                // Each byte becomes two hex digits and a space, looked up through b2c. i is
                // counted before the check, so every line holds 32 bytes. Example: count 40 gives
                // 32 on the first line and 8 on the second. A chunk that ends exactly on a break
                // still gets only one CR LF.
                RecData += (b2c[bRead[i] >> 4] + b2c[bRead[i] & 0x0F] + " ");
                i++;
                count--;
                if ((i % 32) == 0)
                {
                    RecData += "\r\n";
                }
                else if (count == 0)
                {
                    RecData += "\r\n";
                }
            }
            // A chunk with no bytes causes no UI update.
            if (i > 0)
            {
                this.ShowRecData();
            }
        }

        /// <summary>
        /// When called from a reader thread, it runs itself again on the UI thread through Invoke.
        /// Invoke blocks the reader until the text boxes are updated, so RecData and RecDataAscii
        /// are read before that thread builds the next chunk.
        /// </summary>
        void ShowRecData()        //串口数据接收回调函数
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // Invoke throws ObjectDisposedException once the form has been disposed during
                    // shutdown. That case is ignored so the reader thread does not fail there.
                    this.Invoke(new ChangeView(ShowRecData)); 
                } catch (ObjectDisposedException)
                {

                }
            }
            else
            {
                lbReadCount.Text = RecDataCount.ToString();
                tbRecASCII.AppendText(RecDataAscii);
                tbRecHex.AppendText(RecData);
            }
            
        }

        /// <summary>
        /// Blocks in Read until bytes arrive, then passes the count to ReadEvent. The loop ends
        /// when the port is no longer open or when Read throws, which is what happens after the
        /// port is closed under it.
        /// </summary>
        void ReadDataThread()									//串口数据接收回调函数
        {
            int count;

            while (sp.IsOpen)
            {
                try
                {
                    count = sp.Read(bRead, 0, bRead.Length);
                    if (count > 0)
                    {
                        if (ReadEvent != null)
                        {
                            ReadEvent(count);
                        }
                    }
                }
                catch (System.Exception)
                {
                    break;
                }
            }

        }
        //TCP
        void ReadTcpThread()
        {
            int count;

            // Same pattern as ReadDataThread, but on the network stream. It stops when StopTCP
            // clears bTCPOpened or closes the stream, or when Read throws.
            while ((netStream != null)&&(netStream.CanRead)&&bTCPOpened)
            {
                try
                {
                    count = netStream.Read(bRead, 0, bRead.Length);
                    if (count > 0)
                    {
                        if (ReadEvent != null)
                        {
                            ReadEvent(count);
                        }
                    }
                }
                catch (System.Exception)
                {
                    break;
                }
            }

        }
        #endregion
        #region 串口相关函数

        /// <summary>
        /// Copies the five combo box values into sp, opens the port and, on success, starts a new
        /// background reader. Callers close sp first, because these properties are set before Open.
        /// A non-numeric baud rate or data-bit text makes Convert throw out of this method, since
        /// only the Open block is caught here.
        /// </summary>
        private void SetPortProperty()
        {
            sp.PortName = this.comboBoxCOMPort.Text.Trim();		//设置串口名
            sp.BaudRate = System.Convert.ToInt32(this.cBBaudRate.Text.Trim());	//设置波特率

            // The stop-bit text is parsed and compared exactly. 1.5 is exactly representable as a
            // float, so "1.5" selects OnePointFive. Any value other than 0, 1, 1.5 or 2 falls back
            // to one stop bit.
            float f = System.Convert.ToSingle(this.cBStopBits.Text.Trim());		//设置停止位  
            if (f == 0)
            {
                sp.StopBits = System.IO.Ports.StopBits.None;
            } else if (f == 1.5)
            {
                sp.StopBits = System.IO.Ports.StopBits.OnePointFive;
            } else if (f == 1)
            {
                sp.StopBits = System.IO.Ports.StopBits.One;
            } else if (f == 2)
            {
                sp.StopBits = System.IO.Ports.StopBits.Two;
            } else
            {
                sp.StopBits = System.IO.Ports.StopBits.One;
            }
            sp.DataBits = System.Convert.ToInt16(this.cBDataBits.Text.Trim());   		   //设置数据位
            // Parity is matched against the Chinese item texts from the combo box list. Any other
            // text means no parity.
            string s = this.cBParity.Text.Trim();
            if (s.CompareTo("无") == 0)
            {
                sp.Parity = System.IO.Ports.Parity.None;
            }
            else if (s.CompareTo("奇校验") == 0)
            {
                sp.Parity = System.IO.Ports.Parity.Odd;
            }
            else if (s.CompareTo("偶校验") == 0)
            {
                sp.Parity = System.IO.Ports.Parity.Even;
            }
            else
            {
                sp.Parity = System.IO.Ports.Parity.None;
            }

            // The handshake is fixed here, because none of the combo boxes offers a choice for it.
            sp.Handshake = System.IO.Ports.Handshake.XOnXOff;	//控制协议方式为软件协议，XOn/XOff
            // The reader thread relies on the infinite timeout to block until data arrives or the
            // port closes.
            sp.ReadTimeout = SerialPort.InfiniteTimeout;								//设置超时读取时间
            // The reader thread is created only after Open succeeds, so a failed Open leaves no
            // new thread and shows a message.
            try
            {
                sp.Open();						 	//打开串口
                tr = new Thread(new ThreadStart(ReadDataThread));            //创建串口数据接收线程
                // As a background thread, this reader does not keep the process alive.
                tr.IsBackground = true;
                tr.Start();    //开始该线程
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("串口不存在或被占用!");
            }                                                                                                                     
        }

        /// <summary>
        /// Returns true only when all five combo boxes have non-blank text. It does not check that
        /// the text is a valid value.
        /// </summary>
        private bool CheckPortSetting()
        {
            if (this.comboBoxCOMPort.Text.Trim() == "") return false;
            if (this.cBBaudRate.Text.Trim() == "") return false;
            if (this.cBStopBits.Text.Trim() == "") return false;
            if (this.cBDataBits.Text.Trim() == "") return false;
            if (this.cBParity.Text.Trim() == "") return false;
            return true;
        }

        /// <summary>
        /// Serial-only test. Each group of command arrays is preceded by a plain-text line listing
        /// the bytes about to be sent, and the sequence ends with the cut command. Any exception
        /// stops the remaining writes and reports in label8 instead of a message box.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (sp.IsOpen)
            {
                try
                {
                    byte[] chs = { 0x1B, 0x40 };						//initprinter
                    byte[] initprinter = { 0x1B, 0x40 };						//initprinter
                    byte[] markmode = { 0x1B, 0x4A, 0x0C };
                    byte[] markmode1 = { 0x1B, 0x4A, 0x20 };
                    byte[] markline = { 0x1D, 0x4C, 24, 0x00 };
                    byte[] modepic = { 0x1D, 0x50, 0x12, 0x12 };
                    byte[] modepic1 = { 0x1D, 0x50, 0xB4, 0xB4 };
                    byte[] modepic0 = { 0x1D, 0x50, 0x00, 0x00 };
                    byte[] markmodepage = { 0x1B, 0x5C, 12, 0x00 };
                    byte[] markmodepage1 = { 0x1B, 0x5C, 24, 0x00 };
                    byte[] markmodepage2 = { 0x1B, 0x5C, 48, 0x00 };
                    byte[] markmodepage0 = { 0x1B, 0x5C, 0x00, 0x00 };

                    byte[] cutpaper = { 0x1d, 0x56, 0x42, 0x00 };						//切纸
                    string str1 = "------------start---------------";
                    string str2 = "****************END*************";
                    string str3 = "--------------------------------";
                    string printstr = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    // WriteLine appends the port's NewLine and sends text through the port's
                    // Encoding. Byte arrays go out unchanged.
                    sp.Write(chs, 0, chs.Length);                                    //打印指令-初始化
                    sp.WriteLine("TESTDATA:\n" + printstr);
                    sp.WriteLine(str1);
                    sp.Write(initprinter, 0, initprinter.Length);
                    sp.WriteLine("1D 50 12 12,1D 4C 18 00,DATA,1B 4A 0C; 1D 50 B4 B4,1D 4C 18 00,DATA,1B 4A 20; 1D 50 00 00,1D 4C 18 00,DATA,1B 4A 20;");
                    sp.Write(modepic, 0, modepic.Length);
                    sp.Write(markline, 0, markline.Length);
                    sp.WriteLine(printstr);
                    sp.Write(markmode, 0, markmode.Length);
                    sp.Write(modepic1, 0, modepic1.Length);
                    sp.Write(markline, 0, markline.Length);
                    sp.WriteLine(printstr);
                    sp.Write(markmode1, 0, markmode1.Length);
                    sp.Write(modepic0, 0, modepic0.Length);
                    sp.Write(markline, 0, markline.Length);
                    sp.WriteLine(printstr);
                    sp.Write(markmode1, 0, markmode1.Length);
                    sp.Write(initprinter, 0, initprinter.Length);
                    sp.WriteLine(str3);
                    sp.Write(initprinter, 0, initprinter.Length);
                    sp.WriteLine("1B 5C 0C 00; 1B 5C 18 00; 1B 5C 00 00; testdata 0A; 1B 5C 30 00;testdata 0A");
                    sp.Write(markmodepage, 0, markmodepage.Length);
                    sp.Write(printstr);
                    sp.Write(markmodepage1, 0, markmodepage1.Length);
                    sp.Write(printstr);
                    sp.Write(markmodepage0, 0, markmodepage0.Length);
                    sp.WriteLine(printstr);
                    sp.Write(markmodepage2, 0, markmodepage2.Length);
                    sp.WriteLine(printstr);
                    sp.WriteLine(str3);
                    sp.WriteLine(str2);
                    
                    sp.Write(cutpaper, 0, cutpaper.Length);
                }
                catch (System.Exception)
                {
                    this.label8.Text = "发送数据时发生错误！";
                }
            }
            else
            {
               MessageBox.Show("串口未设置！","错误提示");
            }
            
        }
        #endregion
        /// <summary>
        /// Serial-only test. It writes several groups of command arrays, each group preceded by chs
        /// and a text line listing the bytes that follow, and ends with str3 and str2. Any
        /// exception stops the rest and shows a message box.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if (sp.IsOpen)
            {
                try
                {
                    byte[] chs = { 0x1B, 0x40 };						//initprinter
                    byte[] turnspace = { 0x1B, 0x25, 0x01, };
                    byte[] turnspace0 = { 0x1B, 0x25, 0x00 };
                    byte[] flash = { 0x1C, 0x70, 0x01, 0x00 };
                    byte[] flash1 = { 0x1C, 0x70, 0x01, 0x01 };
                    byte[] flash2 = { 0x1C, 0x70, 0x01, 0x02 };
                    byte[] flash3 = { 0x1C, 0x70, 0x01, 0x03 };
                    byte[] printflash = { 0x1D, 0x2F, 0x00 };				//打印FLASH中图
                    byte[] printflash1 = { 0x1D, 0x2F, 0x01 };				//打印FLASH中图
                    byte[] printflash2 = { 0x1D, 0x2F, 0x02 };				//打印FLASH中图
                    byte[] printflash3 = { 0x1D, 0x2F, 0x03 };				//打印FLASH中图
                    byte[] flashData = { 0x20, 0x21, 0x22, 0x23 };								//鼠标图数据
                    byte[] flashData1 = { 0x1B, 0x26, 0x03, 0x20, 0x23, 0x0C, 0x0F,
										  0xFF,0xFF,0x3F,0xFF,0xFF,0x20,0x00,0x40,0x40,0x00,0x20,0x40,0x80,  //鼠标图数据
                                            0x20, 0x40, 0x80, 0x20, 0x40, 0x80, 0x20, 0x61, 0x80, 0x60, 0x3F,
                                            0x60, 0xC0, 0x1E, 0x3F, 0x80, 0x00, 0x1F, 0x00, 0x00, 0x00, 0x00,
                                            0x0C,0x0F,0xFF,0xFF,0x3F,0xFF,0xFF,0x20,0x00,0x40,0x40,0x00,0x20,0x40,0x80,  //鼠标图数据
                                            0x20, 0x40, 0x80, 0x20, 0x40, 0x80, 0x20, 0x61, 0x80, 0x60, 0x3F,
                                            0x60, 0xC0, 0x1E, 0x3F, 0x80, 0x00, 0x1F, 0x00, 0x00, 0x00, 0x00,
                                            0x0C,0x0F,0xFF,0xFF,0x3F,0xFF,0xFF,0x20,0x00,0x40,0x40,0x00,0x20,0x40,0x80,  //鼠标图数据
                                            0x20, 0x40, 0x80, 0x20, 0x40, 0x80, 0x20, 0x61, 0x80, 0x60, 0x3F,
                                            0x60, 0xC0, 0x1E, 0x3F, 0x80, 0x00, 0x1F, 0x00, 0x00, 0x00, 0x00,
                                            0x0C,0x0F,0xFF,0xFF,0x3F,0xFF,0xFF,0x20,0x00,0x40,0x40,0x00,0x20,0x40,0x80,  //鼠标图数据
                                            0x20, 0x40, 0x80, 0x20, 0x40, 0x80, 0x20, 0x61, 0x80, 0x60, 0x3F,
                                            0x60, 0xC0, 0x1E, 0x3F, 0x80, 0x00, 0x1F, 0x00, 0x00, 0x00, 0x00};
                    byte[] turn = { 0x1B, 0x3F, 0x21, };			//清除所有文字格式
                    byte[] printGBFont = { 0x1C, 0x32, 0xFE, 0xA1,
                                           0x80, 0x00, 0x01, 0x7F, 0xFF, 0xFE,
                                           0x40, 0x00, 0x02, 0x40, 0x00, 0x02, 0x48, 0x00, 0x02,
                                           0x4B, 0x00, 0x02, 0x49, 0x00, 0x02, 0x49, 0x00, 0x02,
                                           0x41, 0x00, 0x62, 0x41, 0x00, 0xE2, 0x40, 0x00, 0xA2,
                                           0x40, 0x00, 0xA2, 0x40, 0x00, 0xA2, 0x40, 0x00, 0xA2,
                                           0x41, 0x00, 0xE2, 0x41, 0x00, 0x62, 0x49, 0x00, 0x02,
                                           0x49, 0x00, 0x02, 0x4B, 0x00, 0x02, 0x48, 0x00, 0x02,
                                           0x40, 0x00, 0x02, 0x40, 0x00, 0x02, 0x7F, 0xFF, 0xFE,
                                           0x80, 0x00, 0x01 };
                    byte[] gbCode = { 0xFE, 0xA1 };
                    byte[] printChar20 = { 0x1B, 0x2A, 0x20, 0x10, 0x00,                      //打印指令
                                           0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x03, 0x00, 0x00, 0xFE, 0x00, 0x3F, 0xE0, 0x03, 0xE0, 0x30,      //字母数据
                                           0x0E, 0x00, 0x18, 0x11, 0x00, 0x08, 0x20, 0xC0, 0x0C, 0x40,      //字母数据
                                           0xC0, 0x0C, 0x80, 0xC0, 0x0C, 0x80, 0x40, 0x1C, 0x80, 0x60,      //字母数据
                                           0x38, 0x80, 0xFF, 0xF8, 0x43, 0x9F, 0xF0, 0x7F, 0x07, 0xC0,      //字母数据
                                           0x3F, 0x00, 0x00 };
                    byte[] printChar21 = { 0x1B, 0x2A, 0x21, 0x10, 0x00,                      //打印指令
                                           0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x03, 0x00, 0x00, 0xFE, 0x00, 0x3F, 0xE0, 0x03, 0xE0, 0x30,      //字母数据
                                           0x0E, 0x00, 0x18, 0x11, 0x00, 0x08, 0x20, 0xC0, 0x0C, 0x40,      //字母数据
                                           0xC0, 0x0C, 0x80, 0xC0, 0x0C, 0x80, 0x40, 0x1C, 0x80, 0x60,      //字母数据
                                           0x38, 0x80, 0xFF, 0xF8, 0x43, 0x9F, 0xF0, 0x7F, 0x07, 0xC0,      //字母数据
                                           0x3F, 0x00, 0x00 };
                    byte[] downloadGBK = { 0x1C, 0x71, 0x01, 0x02, 0x00, 0x02, 0x00,  //下载指令
                                            0x00, 0x01, 0x7F,0xE1,        //GBK字码
                                            0x48, 0x21, 0x48, 0x21, 0x79, 0xE1, 0x41, 0x21, 0x41, 0x21,
                                            0x41, 0x21, 0x79, 0xE1, 0x48, 0x21, 0x48, 0x21, 0x7F,0xE1,
                                            0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0xFF, 0xFF };
                    byte[] printGBK = { 0x1D, 0x2A, 0x04, 0x02,
                                            0x00, 0x01, 0x7F,0xE1,        //GBK字码
                                            0x48, 0x21, 0x48, 0x21, 0x79, 0xE1, 0x41, 0x21, 0x41, 0x21,
                                            0x41, 0x21, 0x79, 0xE1, 0x48, 0x21, 0x48, 0x21, 0x7F,0xE1,
                                            0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0xFF, 0xFF,

                                            0x00, 0x01, 0x7F,0xE1,        //GBK字码
                                            0x48, 0x21, 0x48, 0x21, 0x79, 0xE1, 0x41, 0x21, 0x41, 0x21,
                                            0x41, 0x21, 0x79, 0xE1, 0x48, 0x21, 0x48, 0x21, 0x7F,0xE1,
                                            0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0xFF, 0xFF };
                    byte[] rasterPic0 = { 0x1D, 0x76, 0x30, 0x00, 0x02, 0x00, 0x10, 0x00,
                                            0x00, 0x01, 0x7F,0xE1,
                                            0x48, 0x21, 0x48, 0x21, 0x79, 0xE1, 0x41, 0x21, 0x41, 0x21,
                                            0x41, 0x21, 0x79, 0xE1, 0x48, 0x21, 0x48, 0x21, 0x7F,0xE1,
                                            0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0xFF, 0xFF };
                    byte[] rasterPic1 = { 0x1D, 0x76, 0x30, 0x01, 0x02, 0x00, 0x10, 0x00,
                                            0x00, 0x01, 0x7F,0xE1,
                                            0x48, 0x21, 0x48, 0x21, 0x79, 0xE1, 0x41, 0x21, 0x41, 0x21,
                                            0x41, 0x21, 0x79, 0xE1, 0x48, 0x21, 0x48, 0x21, 0x7F,0xE1,
                                            0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0xFF, 0xFF };
                    byte[] rasterPic2 = { 0x1D, 0x76, 0x30, 0x02, 0x02, 0x00, 0x10, 0x00,
                                            0x00, 0x01, 0x7F,0xE1,
                                            0x48, 0x21, 0x48, 0x21, 0x79, 0xE1, 0x41, 0x21, 0x41, 0x21,
                                            0x41, 0x21, 0x79, 0xE1, 0x48, 0x21, 0x48, 0x21, 0x7F,0xE1,
                                            0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0xFF, 0xFF };
                    byte[] rasterPic3 = { 0x1D, 0x76, 0x30, 0x03, 0x02, 0x00, 0x10, 0x00,
                                            0x00, 0x01, 0x7F,0xE1,
                                            0x48, 0x21, 0x48, 0x21, 0x79, 0xE1, 0x41, 0x21, 0x41, 0x21,
                                            0x41, 0x21, 0x79, 0xE1, 0x48, 0x21, 0x48, 0x21, 0x7F,0xE1,
                                            0x00, 0x01, 0x00, 0x01, 0x00, 0x01, 0xFF, 0xFF };
                    byte[] setPos = { 0x1D, 0x27, 0x01, 0x01, 0x00, 0xFF, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x04, 0x00, 0x0A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x0B, 0x00, 0x0F, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x10, 0x00, 0x15, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x16, 0x00, 0x1B, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x1C, 0x00, 0x20, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x21, 0x00, 0x25, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x26, 0x00, 0x2A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x2B, 0x00, 0x30, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x31, 0x00, 0x35, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x36, 0x00, 0x3A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x3B, 0x00, 0x40, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x41, 0x00, 0x45, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x46, 0x00, 0x4A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x4B, 0x00, 0x50, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x51, 0x00, 0x55, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x56, 0x00, 0x5A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x5B, 0x00, 0x60, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x61, 0x00, 0x65, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x66, 0x00, 0x6A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x6B, 0x00, 0x70, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x71, 0x00, 0x75, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x76, 0x00, 0x7A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x7B, 0x00, 0x80, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x81, 0x00, 0x85, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x86, 0x00, 0x8A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x8B, 0x00, 0x90, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x91, 0x00, 0x95, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x96, 0x00, 0x9A, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0x9B, 0x00, 0xA0, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xA1, 0x00, 0xA5, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xA6, 0x00, 0xAA, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xAB, 0x00, 0xB0, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xB1, 0x00, 0xB5, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xB6, 0x00, 0xBA, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xBB, 0x00, 0xC0, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xC1, 0x00, 0xC5, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xC6, 0x00, 0xCA, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xCB, 0x00, 0xD0, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xD1, 0x00, 0xD5, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xD6, 0x00, 0xDA, 0x00,
                                            0x1D, 0x27, 0x02, 0x01, 0x00, 0x01, 0x00, 0xDB, 0x00, 0xE0, 0x00 };
                    string str1 = "------------start---------------";
                    string str2 = "****************END*************";
                    string str3 = "--------------------------------";

                    sp.Write(chs, 0, chs.Length);									//打印指令-初始化
                    sp.WriteLine(str1);
                    sp.WriteLine("1B 26 03 20 24 0C ... 0C ... 0C... 0C...; 1B 25 01; 20 21 22 23 0A; 1B 25 00; 20 21 22 23 0A;");
                    sp.Write(flashData1, 0, flashData1.Length);
                    sp.Write(turnspace, 0, turnspace.Length);
                    sp.Write(flashData, 0, flashData.Length);
                    sp.WriteLine("");
                    sp.Write(turn, 0, turn.Length);							//清除所有文字格式	
                    sp.Write(flashData, 0, flashData.Length);
                    sp.WriteLine("");
                    sp.Write(turnspace0, 0, turnspace.Length);
                    sp.Write(flashData, 0, flashData.Length);
                    sp.WriteLine("");
                    sp.WriteLine(str3);
                    sp.Write(chs, 0, chs.Length);
                    sp.WriteLine("1B 2A 20 10 00 ...; 1B 2A 21 10 00 ...; 1B 2A 22 10 00 ...; 1B 2A 23 10 00 ...; ");
                    sp.Write(printChar20, 0, printChar20.Length);
                    sp.WriteLine("");
                    sp.Write(printChar21, 0, printChar21.Length);
                    sp.WriteLine("");
                    sp.WriteLine(str3);
                    sp.Write(chs, 0, chs.Length);
                    sp.WriteLine("1D 2A 04 02 ...; 1D 2F 00; 1D 2F 01; 1D 2F 02; 1D 2F 03");
                    sp.Write(printGBK, 0, printGBK.Length);
                    sp.Write(printflash, 0, printflash.Length);
                    sp.Write(printflash1, 0, printflash1.Length);
                    sp.Write(printflash2, 0, printflash2.Length);
                    sp.Write(printflash3, 0, printflash3.Length);
                    sp.WriteLine(str3);
                    sp.Write(chs, 0, chs.Length);
                    sp.WriteLine("1D 76 30 00 02 00 10 00 ...");
                    sp.Write(rasterPic0, 0, rasterPic0.Length);
                    sp.Write(rasterPic1, 0, rasterPic1.Length);
                    sp.Write(rasterPic2, 0, rasterPic2.Length);
                    sp.Write(rasterPic3, 0, rasterPic3.Length);
                    sp.WriteLine(str3);
                    sp.Write(chs, 0, chs.Length);
                    sp.WriteLine("1C 32 FE A1... FE A1 0A");
                    sp.Write(printGBFont, 0, printGBFont.Length);
                    sp.Write(gbCode, 0, gbCode.Length);
                    sp.WriteLine("");
                    sp.WriteLine(str3);
                    sp.Write(chs, 0, chs.Length);
                    sp.WriteLine("1C 71 01 02 00 02 00 ...; 1C 70 01 00; 1C 70 01 01; 1C 70 01 02; 1C 70 01 03; 1C 70 02 01; 1C 70 03 01; ");
                    sp.Write(downloadGBK, 0, downloadGBK.Length);

                    // The UI thread sleeps six seconds after downloadGBK before the four flash
                    // arrays are written, so the form is frozen for that time.
                    System.Threading.Thread.Sleep(6000);
                    sp.Write(flash, 0, flash.Length);
                    sp.Write(flash1, 0, flash1.Length);
                    sp.Write(flash2, 0, flash1.Length);
                    sp.Write(flash3, 0, flash1.Length);
                    sp.WriteLine(str3);

                    sp.Write(chs, 0, chs.Length); 	// 初始化
                    sp.WriteLine("1D 27 ...");
                    sp.Write(setPos, 0, setPos.Length);
                    sp.WriteLine(str3);
                    sp.WriteLine(str2);
                }
                catch
                {
                    MessageBox.Show("发送数据时发生错误！");
                }
            }
            else
            {
                MessageBox.Show("串口未设置！","错误提示");
            }
        }

        /// <summary>
        /// A baud change while the port is open closes it and calls SetPortProperty, which reopens
        /// with all current settings and starts a new reader. The old reader leaves its loop once
        /// the port closes. A change made while the port is closed applies at the next open.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)       
        {
            if (sp != null)
            {
                if (sp.IsOpen)
                {
                    sp.Close();
                    SetPortProperty();
                }
            }
        }

        private void label3_Click(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Any new selection drops the current link first: a TCP link through StopTCP, otherwise
        /// the serial port. The address panel is shown only for the "TCP/IP" entry, and the sindex
        /// check covers -1 when nothing is selected.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            
            if(IsSelectTCP)
            {
                StopTCP();
                IsSelectTCP = false;
            }
            else if (sp.IsOpen)
            {
                sp.Close();
            }
            button3.Text = "打开串口";
            int sindex = this.comboBoxCOMPort.SelectedIndex;
            if (sindex >= 0 && comboBoxCOMPort.Items[sindex].Equals("TCP/IP"))
            {
                //TCP连接
                this.panel1.Visible = true;
                IsSelectTCP = true;
            }
            else
            {
                this.panel1.Visible = false;
                IsSelectTCP = false;
            }
        }
        /// <summary>
        /// Parity, data-bit and stop-bit changes do nothing when made. They take effect the next
        /// time SetPortProperty runs.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void comboBox4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            
        }
       
        private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Connects synchronously on the UI thread, so the form waits until the connection succeeds
        /// or fails. bTCPOpened is set before the reader starts, because ReadTcpThread exits at
        /// once if the flag is false. A non-numeric port and a failed connect both reach the catch
        /// and show the same message.
        /// </summary>
        void StartTCP()
        {
            dstIP  = tBIPAddr.Text;
           
            try
            {
                dstPort = int.Parse(tBPort.Text);
                
                client = new TcpClient(dstIP, dstPort);
                remoteIP = dstIP;
                remotePort = dstPort;
                netStream = client.GetStream();
                bTCPOpened = true;
                tcpr = new Thread(new ThreadStart(ReadTcpThread));            //创建TCP数据接收线程
                tcpr.Start();    //开始该线程
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("请输入正确的IP");
            }
        }
        /// <summary>
        /// Closing the stream and client makes a blocked read in ReadTcpThread throw, and clearing
        /// bTCPOpened ends its loop. Both fields are null-checked, so this can run before any
        /// connection was made.
        /// </summary>
        void StopTCP()
        {
            if (netStream != null)
            {
                netStream.Close();
            }
            if (client != null)
            {
                client.Close();
            }
            bTCPOpened = false;
        }
        /// <summary>
        /// Toggles the selected link. For TCP it opens or closes the link and returns. For serial
        /// it validates the combo boxes, then either opens through SetPortProperty or closes the
        /// port. The button text changes only after IsOpen or bTCPOpened confirms the new state.
        /// </summary>
        private void btConnect_Click(object sender, System.EventArgs e)
        {
            if (IsSelectTCP)
            {
                if (!bTCPOpened)
                {
                    StartTCP();
                    if (bTCPOpened)
                    {
                        button3.Text = "关闭串口";
                    }
                }
                else
                {
                    StopTCP();
                    button3.Text = "打开串口";
                }
                return;
            }
            if (!(CheckPortSetting()))
            {
                System.Windows.Forms.MessageBox.Show("串口未设置！", "错误提示");
                return;
            }
            try
            {
                if (sp.IsOpen == false)
                {
                    SetPortProperty();
                    if (sp.IsOpen)
                    {
                        button3.Text = "关闭串口";
                    }
                }
                else
                {
                    // Closing the base stream before the port makes a blocked Read in
                    // ReadDataThread throw, so the reader leaves its loop.
                    sp.BaseStream.Close();
                    sp.Close();
                    if (sp.IsOpen == false)
                    {
                        button3.Text = "打开串口";
                    }
                    label8.Text = "";
                }
            }
            catch (System.Exception ex)
            {
                // On any failure, including a Convert error raised inside SetPortProperty, the
                // port is forced closed and the button reset so the UI shows the closed state.
                if (sp.IsOpen) sp.BaseStream.Close();
                sp.Close();
                this.button3.Text  = "打开串口";
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                
            }
        }

        /// <summary>
        /// Works over either link. It checks that the selected link is up, then writes the same
        /// three bytes to whichever link is active.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            byte[] feedpaper = { 0x1b, 0x64,0x03};						//进纸
            if (IsSelectTCP)
            {
                if ((client == null)||(!client.Connected))
                {
                    System.Windows.Forms.MessageBox.Show("请先连接");
                    return;
                }
            }
            else
            {
                if (!sp.IsOpen)
                {
                    MessageBox.Show("请先打开串口");
                    return;
                }
            }
            if (IsSelectTCP)
            {
                 netStream.Write(feedpaper, 0, feedpaper.Length);
            }
            else
            {
                sp.Write(feedpaper, 0, feedpaper.Length);
            }
        }

        /// <summary>
        /// 生成字库文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button7_Click(object sender, System.EventArgs e)
        {
            // The .txt file name carries five numbers separated by 'x': width, height, count, gap
            // and a repeat count nn. Each source .bin is read nn times, copying len bytes and then
            // skipping lg bytes. Example: "16x16x94x2x3.txt" gives len = (16*16/8)*94 = 3008 and
            // lg = (16*16/8)*2 = 64, so each .bin contributes three 3008-byte runs and skips 64
            // bytes after each run.
            int width = 0;
            int height = 0;
            int count = 0;
            int gap = 0;
            int len = 0;
            int lg = 0;
            int nn = 0;
            bool flag = false;
            //需要取到字符的宽度和高度
            DirectoryInfo diri = new DirectoryInfo(ReadDir);
            int filecount = diri.GetFiles().Length;             //该文件位置下的文件数量
            string file = @ReadDir+@"\output.bin";          //创建一个输出文件的路径 
            foreach (FileInfo FI in diri.GetFiles())
            {
                if (FI.Name.Contains(".txt"))             //查询到txt中包含的信息
                {
                    // TrimEnd removes any run of trailing '.', 't' and 'x' characters, not the
                    // literal suffix. "16x16x94x2x3.txt" becomes "16x16x94x2x3".
                    string str = FI.Name.TrimEnd(".txt".ToCharArray());        //截取txt中文件的名字
                    // A .txt name that does not split into exactly five parts ends the method
                    // before any output file is created.
                    if(str.Split('x').Length!=5)
                    {
                        MessageBox.Show("未发现匹配txt文件"+"\r\n"+str+"\r\nlen:"+str.Split('x').Length);
                        return ;                               //没有匹配到txt文件
                    }
                    try         //尝试打开文件
                    {
                        width = int.Parse(str.Split('x')[0]);       //解码数据
                        height = int.Parse(str.Split('x')[1]);
                        count = int.Parse(str.Split('x')[2]);
                        gap = int.Parse(str.Split('x')[3]);
                        nn = int.Parse(str.Split('x')[4]);

                        len = ((width*height)/8)*count ;
                        lg = ((width*height)/8)*gap ;
                    }
                    catch(Exception x)
                    {
                        MessageBox.Show(x.ToString());
                        return ;           //直接返回
                        
                    }
                    MessageBox.Show("width:"+width+"height:"+height+"count:"+count+"len:"+len);     //弹出文件属性
                    // If several .txt files match, the values from the last one examined are the
                    // ones used.
                    flag = true;
                }
            }
            if (!flag)
            {
                MessageBox.Show("未发现匹配txt文件");             //没有找到txt文件
                return;                                 //返回
            }
            // len is zero when width*height is below 8 or count is zero, so there would be nothing
            // to copy.
            if (len == 0)           //txt中的参数有错误
            {
                MessageBox.Show("读取为0");
                return;
            }
            // One buffer is reused for every run copied from every source file.
            byte[] readbuf = new byte[len];               //用作数据缓冲区
            // output.bin is left out of the inputs below, and the inputs are processed in
            // file-system order.
            FileStream sm = new FileStream(file,FileMode.Create );      //打开当前位置文件
            //针对输出文件，检测该文件夹下面的所有bin文件
            foreach (FileInfo fi in diri.GetFiles())
            {
                // Any file whose name contains ".bin", other than the output file itself, is
                // treated as a source.
                if(fi.Name.Contains(".bin")&&!fi.Name.Contains("output.bin"))    //该文件夹下查找到bin文件
                {
                    FileStream fs = new FileStream(fi.FullName,FileMode.Open);
                    try
                    {
                        for(int i=0;i<nn;i++)               //读取bin中数据到文件中
                        {
                            fs.Read(readbuf, 0, len);
                            sm.Write(readbuf,0,len);
                            // After each run, the read position moves past lg bytes so the next
                            // run starts after the gap.
                            fs.Position =fs.Position +lg;
                        }
                        
                        fs.Close();
                    }
                    catch(Exception x)
                    {
                        MessageBox.Show(x.ToString());       //文件打开失败
                        fs.Close();
                    }
                    
                }
            }       //全部转录完毕     
            sm.Close();                         //关闭文件
            MessageBox.Show("拷贝完成");       //提示
        }

        /// <summary>
        /// Serial-only. It sends a text line naming the bytes, then the query bytes. Any reply
        /// reaches the receive views through the reader thread.
        /// </summary>
        private void button8_Click(object sender, System.EventArgs e)
        {
            byte[] VerH = { 0x1D, 0x28, 0x41, 0x02, 0x00, 0x00, 0x01 };

            if (sp.IsOpen)
            {
                sp.WriteLine("1D 28 41 02 00 00 01");
                sp.Write(VerH, 0, VerH.Length);
            }
            else
            {
                MessageBox.Show("串口未设置！","错误提示");
            }
        }

        /// <summary>
        /// Shows the bytes as one run of uppercase hex with no separators. For example, {0xD6,
        /// 0xD0} appears as "D6D0".
        /// </summary>
        void ShowBytes(byte[] bs)
        {
            string buffs = string.Empty;
            for (int i = 0; i < bs.Length; i++)
            {
                buffs += (b2c[bs[i] >> 4] + b2c[bs[i] & 0x0F]);
            }
            MessageBox.Show(buffs);
        }

        //字符串转16进制格式
        private byte[] strToHex(string toconver)
        {
            // Parses the hex digit pairs typed by the user. Spaces, CR and LF are removed first,
            // so "1b 40\r\n0a" becomes "1B400A" and yields {0x1B, 0x40, 0x0A}. Empty input returns
            // null silently. An odd digit count or any other character, a tab included, shows a
            // message and returns null.
            string str = string.Empty;
            toconver = toconver.Replace("\r", " ");
            toconver = toconver.Replace("\n", " ");

            string[] ts = toconver.Split(" ".ToCharArray());
            for (int t = 0; t < ts.Length; t++)
            {
                str += ts[t].Trim();
            }
            char[] toc = str.ToUpper().ToCharArray();
            if (toc.Length == 0) return null;
            if ((toc.Length % 2) == 1)
            {
                MessageBox.Show("输入数据格式错误");
                return null;
            }
            byte[] res = new byte[toc.Length / 2];
            for (int i = 0; i < toc.Length; i++)
            {
                if ((toc[i] >= 'A' && toc[i] <= 'F') || (toc[i] >= '0' && toc[i] <= '9'))
                {
                }
                else
                {
                    MessageBox.Show("输入数据格式错误");
                    return null;
                }
                if (toc[i] >= 'A')
                {
                    // ((i + 1) & 1) * 4 is 4 for even i and 0 for odd i, so the first digit of a
                    // pair fills the high nibble. For "1B", 0x10 is added and then 0x0B.
                    res[i / 2] += (byte)((toc[i] - 0x41 + 10) << (((i + 1) & 1) * 4));
                }
                else if (toc[i] >= '0')
                {
                    res[i / 2] += (byte)((toc[i] - 0x30) << (((i + 1) & 1) * 4));
                }
            }
            return res;
        }


        /// <summary>
        /// Serial-only. It sends the two-byte array initprinter.
        /// </summary>
        private void button4_Click_1(object sender, System.EventArgs e)        //初始化
        {
            byte[] initprinter = { 0x1B, 0x40 };						//initprinter
            if (sp.IsOpen)
            {
                sp.Write(initprinter, 0, initprinter.Length);
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        /// <summary>
        /// Serial-only. It sends the four-byte array cutpaper.
        /// </summary>
        private void button10_Click(object sender, System.EventArgs e)    //切纸
        {
            byte[] cutpaper = { 0x1d, 0x56, 0x42, 0x00 };						//切纸
            if (sp.IsOpen)
            {
                sp.Write(cutpaper, 0, cutpaper.Length);
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        /// <summary>
        /// Serial-only. It sends checkState; any reply reaches the receive views through the reader
        /// thread.
        /// </summary>
        private void button11_Click(object sender, System.EventArgs e)    //状态查询
        {
            byte[] checkState = { 0x1b, 0x42, 0x02, 0x02 };						//查询状态
            if (sp.IsOpen)
            {
                sp.Write(checkState, 0, checkState.Length);
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        /// <summary>
        /// Serial-only barcode test. A label line is written before each barcode array. The first
        /// UPC-A goes out with the settings sent just ahead of it, and the width, HRI and height
        /// arrays then change those settings before the second UPC-A and the rest.
        /// </summary>
        private void button12_Click(object sender, System.EventArgs e)    //条码指令一键测试
        {
            byte[] barcode_UPCA = { 0x1d, 0x48, 0x02 };		//UPC-A	
            byte[] barcode_UPCB = { 0x1d, 0x48, 0x03 };		//UPC-E	
            byte[] hrifocus = { 0x1d, 0x66, 0x01 };		//HRIFOCUS
            byte[] hrifocus0 = { 0x1d, 0x66, 0x00 };		//HRIFOCUS
            byte[] height = { 0x1d, 0x68, 0x80 };		//height
            byte[] width_2 = { 0x1d, 0x77, 0x02 };		//WIDTH_2
            byte[] width_3 = { 0x1d, 0x77, 0x03 };		//WIDTH_3
            byte[] barcode_UPCA1 = { 0x1d, 0x6b, 0x00, 0x30, 0x37, 0x35, 0x36, 0x37, 0x38, 0x31,
										0x36, 0x34, 0x31, 0x32, 0x35, 0x00 }; 	//UPCA
            byte[] barcode_UPCE = { 0x1d, 0x6b, 0x01, 0x30, 0x34, 0x32, 0x31, 0x30, 0x30, 0x30,
			                            0x30, 0x35, 0x32, 0x36, 0x34, 0x00 }; 	//UPCE
            byte[] barcode_JAN13 = { 0x1d, 0x6b, 0x02, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37,
			                            0x38, 0x39, 0x31, 0x32, 0x33, 0x34, 0x00 }; 	//JAN13
            byte[] barcode_JAN8 = { 0x1d, 0x6b, 0x03, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37,
			                            0x38, 0x00 }; 	//JAN8
            byte[] barcode_CODE39 = { 0x1d, 0x6b, 0x04, 0x2a, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36,
			                            0x37, 0x38, 0x39, 0x2a, 0x00 }; 	//CODE39
            byte[] barcode_ITF = { 0x1d, 0x6b, 0x05, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37,
			                            0x38, 0x00 }; 	//ITF
            byte[] barcode_CODABAR = { 0x1d, 0x6b, 0x06, 0x41, 0x33, 0x37, 0x38, 0x35, 0x39, 0x42,
			                            0x00 }; 	//CODABAR
            byte[] barcode_CODE93 = { 0x1d, 0x6b, 0x48, 0x09, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36,
			                            0x37, 0x38, 0x39 }; 		//CODE93
            byte[] barcode_CODE128 = { 0x1d, 0x6b, 0x49, 0x0a, 0x7b, 0x43, 0x0a, 0x0b, 0x0c, 0x0d,
			                            0x0e }; 		//CODE128

            if (sp.IsOpen)
            {   
                sp.WriteLine("PRINT:UPC-A,UPC-A,UPC-E,JAN13(EAN13),JAN8(EAN8),CODE39,ITF,CODABAR,CODE93,CODE128.");
                sp.Write(barcode_UPCB, 0, barcode_UPCB.Length);
                sp.Write(hrifocus, 0, hrifocus.Length);
                sp.Write(width_2, 0, width_2.Length);
                sp.WriteLine("UPC-A");
                sp.Write(barcode_UPCA1, 0, barcode_UPCA1.Length);
                sp.Write(width_3, 0, width_3.Length);
                sp.Write(hrifocus0, 0, hrifocus0.Length);
                sp.Write(height, 0, height.Length);
                sp.Write(barcode_UPCA, 0, barcode_UPCA.Length);
                sp.WriteLine("UPC-A");
                sp.Write(barcode_UPCA1, 0, barcode_UPCA1.Length);
                sp.WriteLine("UPC-E");
                sp.Write(barcode_UPCE, 0, barcode_UPCE.Length);
                sp.WriteLine("JAN13");
                sp.Write(barcode_JAN13, 0, barcode_JAN13.Length);
                sp.WriteLine("JAN8");
                sp.Write(barcode_JAN8, 0, barcode_JAN8.Length);
                sp.WriteLine("CODE39");
                sp.Write(barcode_CODE39, 0, barcode_CODE39.Length);
                sp.WriteLine("ITF");
                sp.Write(barcode_ITF, 0, barcode_ITF.Length);                             
                sp.WriteLine("CODABAR");
                sp.Write(barcode_CODABAR, 0, barcode_CODABAR.Length);
                sp.WriteLine("CODE93");
                sp.Write(barcode_CODE93, 0, barcode_CODE93.Length);
                sp.WriteLine("CODE128");
                sp.Write(barcode_CODE128, 0, barcode_CODE128.Length);
				sp.WriteLine("END");
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        /// <summary>
        /// InitializeComponent wires this handler to button17. It is serial-only and sends Printjp
        /// and cutSpace between two "*****" lines.
        /// </summary>
        private void button13_Click(object sender, System.EventArgs e)    //ASCII码指令一键测试（日文原版）
        {
            byte[] Printjp = { 0x1d, 0x3a, 0x1b, 0x4c, 0x1d, 0x50, 0xb4, 0xb4, 0x1b, 0x57, 0x3C, 0x00,
						 0x00, 0x00, 0xC8, 0x01, 0xA8, 0x02, 0x1b, 0x54, 0x01, 0x20,
						 0x20, 0x20, 0x31, 0x33, 0x63, 0x30, 0x31, 0x30, 0x37, 0x34,
						 0x35, 0x09, 0x09, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x20,
						 0x20, 0x47, 0x48, 0x0A, 0x0A, 0x20, 0x20, 0x20, 0x1D, 0x21,
						 0x11, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x20, 0x20, 0x4b,
						 0x31, 0x31, 0x32, 0x38, 0x47, 0x48, 0x20, 0x20, 0x49, 0x4a,
						 0x4b, 0x47, 0x0A, 0x1D, 0x21, 0x00, 0x0A, 0x20, 0x20, 0x20,
						 0x32, 0x30, 0x31, 0x32, 0x20, 0x30, 0x35, 0x20, 0x30, 0x32,
						 0x20, 0x30, 0x33, 0x3a, 0x30, 0x36, 0x20, 0x20, 0x20, 0x20,
						 0x30, 0x34, 0x4a, 0x20, 0x20, 0x20, 0x20, 0x4a, 0x0A, 0x4a,
						 0x32, 0x39, 0x2e, 0x30, 0x30, 0x4a, 0x0A, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x0A, 0x32, 0x32, 0x32, 0x32,
						 0x0A, 0x33, 0x36, 0x30, 0x34, 0x32, 0x31, 0x31, 0x39, 0x39,
						 0x31, 0x31, 0x30, 0x32, 0x39, 0x34, 0x34, 0x35, 0x37, 0x0A,
						 0x0A, 0x0A, 0x1b, 0x4d, 0x01, 0x33, 0x32, 0x35, 0x38, 0x37,
						 0x30, 0x30, 0x30, 0x31, 0x33, 0x30, 0x35, 0x30, 0x32, 0x30,
						 0x3C, 0x30, 0x31, 0x30, 0x37, 0x34, 0x35, 0x09, 0x1d, 0x77,
						 0x03, 0x1d, 0x6b, 0x00, 0x30, 0x31, 0x32, 0x33, 0x34, 0x35,
						 0x36, 0x37, 0x38, 0x39, 0x30, 0x31, 0x0A, 0x1b, 0x4d, 0x00,
						 0x0A, 0x0A, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30,
						 0x0C,
						 0x1d, 0x3a };					//ascii JP

            byte[] cutSpace = { 0x1d, 0x5e, 0x01, 0x00, 0x00 };				//ascii JP	

            if (sp.IsOpen)
            {
                sp.WriteLine("*****");
                sp.Write(Printjp, 0, Printjp.Length);
                sp.Write(cutSpace, 0, cutSpace.Length);
                sp.WriteLine("*****");
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        /// <summary>
        /// Works over either link. It checks the link, parses tbSend through strToHex, and writes
        /// and counts bytes only when parsing returned some. Bad input yields null, so nothing is
        /// sent.
        /// </summary>
        private void btHEXSend_Click(object sender, System.EventArgs e)
        {
            if (IsSelectTCP)
            {
                if ((client == null)||(!client.Connected))
                {
                    System.Windows.Forms.MessageBox.Show("请先连接");
                    return;
                }
            }
            else
            {
                if (!sp.IsOpen)
                {
                    MessageBox.Show("串口未设置！", "错误提示");
                    return;
                }
            }
            string tosend = this.tbSend.Text;
            byte[] sendbuf = strToHex(tosend);
            if ((sendbuf != null)&&(sendbuf.Length>0))
            {
                if (IsSelectTCP)
                {
                    netStream.Write(sendbuf, 0, sendbuf.Length);
                }
                else
                {
                    sp.Write(sendbuf, 0, sendbuf.Length);
                }
                SendDataCount += sendbuf.Length;
                this.lbSendCount.Text = SendDataCount.ToString();
            }
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Serial-only. The same receipt bytes in cuttoRowMode are sent twice: first after pageP,
        /// cleanScreen and initprinter2, then after initprinter1, gap and initprinter3. fgap is
        /// sent last.
        /// </summary>
        private void button14_Click(object sender, System.EventArgs e)           //页模式指令全测试
        {
            byte[] pic = { 0x1D, 0x50, 0xB4, 0xB4 };
            byte[] initprinter = { 0x1B, 0x4C };
            byte[] gap = { 0x18 };
            byte[] initprinter1 = { 0x1B, 0x0C };
            byte[] fgap = { 0x0C };
            byte[] initprinter2 = { 0x1B, 0x54, 0x02 };
            byte[] initprinter3 = { 0x1B, 0x54, 0x00 };
            byte[] pageP = { 0x1B, 0x57, 0x0C, 0x00, 0x00, 0x00, 0xE0, 0x01, 0xC0, 0x03 };
            byte[] cleanScreen = { 0x1d, 0x24, 0x30, 0x00 };

            byte[] cuttoRowMode = { 0x1b, 0x33, 0x30, 0x0a, 0x0A, 0x0A, 0x1B, 0x45, 0x01, 0x09, 0x5B,
									    0x53, 0x48, 0x45, 0x45, 0x54, 0x5D, 0x42, 0x41, 0x52, 0x20, 0x43,
									    0x4F, 0x55, 0x4E, 0x54, 0x45, 0x52, 0x0D, 0x0A, 0x1B, 0x45, 0x00,
									    0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A,
									    0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A,
									    0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A, 0x2A,
									    0x2A, 0x0D, 0x0A, 0x68, 0x61, 0x6C, 0x6C, 0x09, 0x77, 0x69, 0x73, 0x68, 0x09,
									    0x62, 0x6F, 0x61, 0x72, 0x64, 0x09, 0x36, 0x0D, 0x0A, 0x0D, 0x0A,
									    0x74, 0x69, 0x6D, 0x65, 0x09, 0x31, 0x31, 0x3A, 0x34, 0x33, 0x09,
									    0x77, 0x61, 0x69, 0x74, 0x65, 0x72, 0x09, 0x4C, 0x69, 0x6E, 0x67,
									    0x42, 0x61, 0x69, 0x0D, 0x0A, 0x70, 0x65, 0x70, 0x09, 0x31, 0x09,
									    0x74, 0x6F, 0x74, 0x61, 0x6C, 0x09, 0x31, 0x0D, 0x0A, 0x6E, 0x6F,
									    0x74, 0x65, 0x0D, 0x0A, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D,
									    0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D,
									    0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D,
									    0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x0D, 0x0A, 0x64, 0x69, 0x73,
									    0x68, 0x09, 0x09, 0x73, 0x75, 0x6D, 0x20, 0x20, 0x75, 0x6E, 0x69,
									    0x74, 0x20, 0x20, 0x70, 0x72, 0x69, 0x63, 0x65, 0x20, 0x20, 0x6E,
									    0x6F, 0x74, 0x65, 0x0D, 0x0A, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D,
									    0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D,
									    0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D,
									    0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x2D, 0x0D,
									    0x0A, 0x66, 0x69, 0x73, 0x68, 0x09, 0x20, 0x09, 0x31, 0x2E, 0x30,
									    0x20, 0x20, 0x70, 0x61, 0x72, 0x74, 0x20, 0x20, 0x32, 0x36, 0x2E,
									    0x30, 0x30, 0x0D, 0x0A, 0x66, 0x69, 0x73, 0x68, 0x31, 0x09, 0x20,
									    0x09, 0x31, 0x2E, 0x30, 0x20, 0x20, 0x70, 0x61, 0x72, 0x74, 0x20,
									    0x20, 0x35, 0x38, 0x2E, 0x30, 0x30, 0x0D, 0x0A, 0x66, 0x69, 0x73,
									    0x68, 0x32, 0x09, 0x20, 0x09, 0x31, 0x2E, 0x30, 0x20, 0x20, 0x70,
									    0x61, 0x72, 0x74, 0x20, 0x20, 0x32, 0x36, 0x2E, 0x30, 0x30, 0x0D,
									    0x0A, 0x66, 0x69, 0x73, 0x68, 0x33, 0x09, 0x20, 0x09, 0x31, 0x2E,
									    0x30, 0x20, 0x20, 0x70, 0x61, 0x72, 0x74, 0x20, 0x20, 0x35, 0x38,
									    0x2E, 0x30, 0x30, 0x0D, 0x0A, 0x66, 0x69, 0x73, 0x68, 0x34, 0x09,
									    0x20, 0x09, 0x31, 0x2E, 0x30, 0x20, 0x20, 0x70, 0x61, 0x72, 0x74,
									    0x20, 0x20, 0x32, 0x36, 0x2E, 0x30, 0x30, 0x0D, 0x0A, 0x66, 0x69,
									    0x73, 0x68, 0x35, 0x09, 0x20, 0x09, 0x31, 0x2E, 0x30, 0x20, 0x20,
										0x70, 0x61, 0x72, 0x74, 0x20, 0x20, 0x35, 0x38, 0x2E, 0x30, 0x30
                                    };
            if (sp.IsOpen)
            {               
                sp.Write(initprinter, 0, initprinter.Length);
                sp.Write(pic, 0, pic.Length);
                sp.Write(pageP, 0, pageP.Length);
                sp.Write(cleanScreen, 0, cleanScreen.Length);
                sp.Write(initprinter2, 0, initprinter2.Length);
                sp.Write(cuttoRowMode, 0, cuttoRowMode.Length);
                sp.Write(initprinter1, 0, initprinter1.Length);
                sp.Write(gap, 0, gap.Length);      //页模式间隔
                sp.Write(initprinter3, 0, initprinter3.Length);
                sp.Write(cuttoRowMode, 0, cuttoRowMode.Length);
                sp.Write(fgap, 0, fgap.Length);     //退出页模式
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        #region 回调打印
        /// <summary>
        /// InitializeComponent wires this handler to btClrRec. It clears both receive views but
        /// leaves the received count alone.
        /// </summary>
        private void button18_Click(object sender, System.EventArgs e)
        {
            tbRecHex.Text = string.Empty;
            tbRecASCII.Text = string.Empty;		//清空表格
        }

        /// <summary>
        /// The test text is encoded once, as BIG5 when checkBox1 is ticked and otherwise with the
        /// default code page. ShowBytes displays the bytes even when the port is closed, and then,
        /// if it is open, the same bytes are sent after each mode array.
        /// </summary>
        private void button19_Click(object sender, System.EventArgs e)      //汉字模式一键测试
        {
            byte[] PrintCN1 = { 0x1b, 0x52, 0x0f };		//韩语
            byte[] PrintCN2 = { 0x1b, 0x52, 0x00 };		//韩语	
            byte[] PrintCN3 = { 0x23, 0x24, 0x40, 0x5B, 0x5C, 0x5D, 0x5E, 0x60, 0x7B, 0x7C, 0x7D, 0x7E };			//汉语
            byte[] CNStyle1 = { 0x1b, 0x74, 0x01 };		//status
            byte[] CNStyle2 = { 0x1b, 0x74, 0x00 };		//status1
            byte[] Printtest = {
									0x80,0x81,0x82,0x83,0x84,0x85,0x86,0x87,0x88,0x89,0x8A,0x8B,0x8C,0x8D,0x8E,0x8F,
									0x90,0x91,0x92,0x93,0x94,0x95,0x96,0x97,0x98,0x99,0x9A,0x9B,0x9C,0x9D,0x9E,0x9F,
									0xA0,0xA1,0xA2,0xA3,0xA4,0xA5,0xA6,0xA7,0xA8,0xA9,0xAA,0xAB,0xAC,0xAD,0xAE,0xAF
			};		//codepage

            byte[] CNmode1 = { 0x1c, 0x21, 0x04 };
            byte[] CNmode2 = { 0x1c, 0x21, 0x08 };
            byte[] CNmode3 = { 0x1c, 0x21, 0x0c };
            byte[] CNmode4 = { 0x1c, 0x21, 0x8c };
            byte[] CNmode0 = { 0x1c, 0x21, 0x00 };		//文字模式
            byte[] CNon = { 0x1c, 0x26 };
            byte[] CNmod1 = { 0x1c, 0x2d, 0x01 };
            byte[] CNmod2 = { 0x1c, 0x2d, 0x02 };
            byte[] CNmod0 = { 0x1c, 0x2d, 0x00 };
            byte[] CNoff = { 0x1c, 0x2e };
            byte[] CNmode5 = { 0x1c, 0x57, 0x01, };
            byte[] CNmode6 = { 0x1c, 0x57, 0x00, };
            byte[] CNmode7 = { 0x1c, 0x53, 0x18, 0x30, };
                     
            string STR = "中文字體編碼測試";
            byte[] btemp;
            if (checkBox1.Checked)
            {
                System.Text.Encoding big5 = Encoding.GetEncoding("BIG5");
                btemp = big5.GetBytes(STR);
            }
            else
            {
                btemp = System.Text.Encoding.Default.GetBytes(STR);
            }
            ShowBytes(btemp);
            if (sp.IsOpen)
            {
                sp.WriteLine("data; 1C 26; data; 1C 2E;data; 1C 26;data; \n1C 21 04; 1C 21 08; 1C 21 0C; 1C 21 8C; 1C 21 00; \n1C 2D 01; 1C 2D 02; 1C 2D 00; 1C 57 01; 1C 57 00; 1C 53 18 30;");
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNon, 0, CNon.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNoff, 0, CNoff.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNon, 0, CNon.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode1, 0, CNmode1.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode2, 0, CNmode2.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode3, 0, CNmode3.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode4, 0, CNmode4.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode0, 0, CNmode0.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmod1, 0, CNmod1.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmod2, 0, CNmod2.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmod0, 0, CNmod0.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode5, 0, CNmode5.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode6, 0, CNmode6.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.Write(CNmode7, 0, CNmode7.Length);
                sp.Write(btemp, 0, btemp.Length);
                sp.WriteLine("");
                sp.WriteLine("1B 52 0F; DATA;1B 52 00; DATA");
                sp.Write(PrintCN1, 0, PrintCN1.Length);
                sp.Write(PrintCN3, 0, PrintCN3.Length);
                sp.WriteLine("");
                sp.Write(PrintCN2, 0, PrintCN2.Length);
                sp.Write(PrintCN3, 0, PrintCN3.Length);
                sp.WriteLine("");
                sp.WriteLine("1B 74 01; DATA; 1B 74 00; DATA");
                sp.Write(CNStyle1, 0, CNStyle1.Length);//打印PrintTest
                sp.Write(Printtest, 0, Printtest.Length);
                sp.WriteLine("");
                sp.Write(CNStyle2, 0, CNStyle2.Length);//打印PrintTest
                sp.Write(Printtest, 0, Printtest.Length);
                sp.WriteLine("");
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }
        #endregion

        private void button17_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Reads a bitmap file as one bit per pixel and sends it as a single raster command. After
        /// the 10 skipped bytes it reads the pixel-data offset (picsize), skips 4 bytes, reads
        /// width and height, then skips picsize - 26 bytes to reach the pixels, because 26 bytes
        /// have been read by then.
        /// </summary>
        private void button20_Click(object sender, System.EventArgs e)     //光栅位图
        {
            uint width = 0, height = 0, picsize = 0;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filename = openFileDialog1.FileName;
            }
            else
            {
                return;
            }
            FileStream rfs = new FileStream(filename, FileMode.Open);       //以流的形式读取图片文件
            BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.Default);
            byte[] pregap = br.ReadBytes(10);       //文件头取数据。10组数据
            picsize = br.ReadUInt32();   //取文件大小偏移量
            byte[] pre20 = br.ReadBytes(4);			 // 调入预想宽度数据
            width = br.ReadUInt32();        //读取文件的宽度
            // The pixel width becomes a byte count rounded up, then padded to a multiple of four
            // as rows are stored in the file. For 100 pixels, width1 = (100 + 8) / 8 = 13 data
            // bytes, and width = (17 / 4) * 4 = 16 stored bytes per row.
            if ((width % 8) != 0) width = (width + 8) / 8;          //宽度转换为bit位
            else width = width / 8;
            uint width1 = width;
            if ((width % 4) != 0) width = ((width + 4) / 4) * 4;      //宽度转换为4字节宽度
            height = br.ReadUInt32();  //读取图片高度
            pre20 = br.ReadBytes((int)picsize - 26);    //读取图片文件数据到录入数组

            // Rows are read in file order, which for a bitmap with positive height is bottom row
            // first.
            byte[][] buf = new Byte[height][];                      //按照读取的图片二维尺寸大小创建图片数据缓冲区
            int i, j;
            for (i = 0; i < height; i++)
            {
                buf[i] = new Byte[width];
                for (j = 0; j < width; j++)
                {
                    buf[i][j] = br.ReadByte();
                }
            }
            rfs.Close();            //图片文件读完，关闭文件

            //打印图片
            byte[] PrintBMP = new Byte[8 + width * height];                     //创建一块图片打印的缓冲区间
            //打印光栅位图指令
            PrintBMP[0] = 0x1d;
            // The command header is followed by width * height bytes. Bytes 4..7 hold the padded
            // row width and the height, low byte first, so 16 bytes per row and 200 rows give 16,
            // 0, 200, 0.
            PrintBMP[1] = 0x76;
            PrintBMP[2] = 0x30;
            PrintBMP[3] = 0x00;
            PrintBMP[4] = (byte)(width & 0xff);
            PrintBMP[5] = (byte)((width) / 256);
            PrintBMP[6] = (byte)(height & 0xff);
            PrintBMP[7] = (byte)((height) / 256);
            int ii = 8;
            // Rows are written in reverse file order, so the top row goes first. Data bytes are
            // inverted with XOR 0xFF, while pad bytes beyond width1 are copied unchanged.
            for (int k = (int)height - 1; k >= 0; k--)
            {
                for (j = 0; j < width; j++)
                {
                    if (j < width1)
                    {
                        PrintBMP[ii] = (byte)(buf[k][j] ^ 0xff);
                    }
                    else
                    {
                        PrintBMP[ii] = buf[k][j];
                    }
                    ii++;
                }
            }
            // The whole file is read and the command built before the port is checked, so a closed
            // port only stops the final write.
            if (sp.IsOpen)
            {
                sp.Write(PrintBMP, 0, PrintBMP.Length);
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        /// <summary>
        /// Works over either link. It checks the link, reads the whole file and sends it in one
        /// write, then adds its length to the sent total.
        /// </summary>
        private void button22_Click(object sender, System.EventArgs e)
        {
            if (IsSelectTCP)
            {
                if ((client == null) || (!client.Connected))
                {
                    System.Windows.Forms.MessageBox.Show("请先连接");
                    return;
                }
            }
            else if (!sp.IsOpen)
            {
                System.Windows.Forms.MessageBox.Show("请先打开串口");
                return;
            }
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                binfilename = openFileDialog2.FileName;
            }
            else if (binfilename == "")
            {
                return;
            }
            FileStream rfs = new FileStream(binfilename, FileMode.Open);
            BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.Default);
            // ReadBytes takes an int count, so files over int.MaxValue bytes are refused.
            // Cancelling the dialog keeps the previous binfilename, or sends nothing when there is
            // none.
            if (rfs.Length > int.MaxValue)
            {
                MessageBox.Show("文件太大");
                return;
            }
            byte[] SendDat;
            try
            {
                SendDat = br.ReadBytes((int)rfs.Length);
                rfs.Close();
                if (SendDat != null)
                {
                    if (IsSelectTCP)
                    {
                        netStream.Write(SendDat, 0, SendDat.Length);
                    }
                    else
                    {
                        sp.Write(SendDat, 0, SendDat.Length);
                    }
                    SendDataCount += SendDat.Length;
                    this.lbSendCount.Text = SendDataCount.ToString();
                }
            }
            catch (Exception ex)
            {
                br.Close();
                rfs.Close();
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Serial-only. It sends the three bytes in its local array.
        /// </summary>
        private void button23_Click(object sender, System.EventArgs e)        //switch到行模式
        {
            byte[] initprinter = { 0x1B, 0x4B, 0x20 };						//initprintter
            if (sp.IsOpen)
            {
                sp.Write(initprinter, 0, initprinter.Length);
            }
            else
            {
                MessageBox.Show("串口未设置！", "错误提示");
            }
        }

        /// <summary>
        /// Resets only the received total. The sent total keeps counting.
        /// </summary>
        private void btClrCount_Click(object sender, System.EventArgs e)
        {
            RecDataCount = 0;
            lbReadCount.Text = RecDataCount.ToString();
        }

        /// <summary>
        /// Clears the input box; tbSend_TextChanged then also clears the hex preview.
        /// </summary>
        private void btClrSend_Click(object sender, System.EventArgs e)
        {
            this.tbSend.Text = string.Empty;
        }

        /// <summary>
        /// Runs on every DropDown and once from Form1_Load. The list is rebuilt from the system's
        /// port names and "TCP/IP" is always appended last, so comboBox2_SelectedIndexChanged can
        /// recognize it by its text.
        /// </summary>
        private void comboBox2_Click(object sender, System.EventArgs e)
        {
            this.comboBoxCOMPort.Items.Clear();

            foreach (string sc in SerialPort.GetPortNames())
            {
                this.comboBoxCOMPort.Items.Add(sc);
            }
            this.comboBoxCOMPort.Items.Add("TCP/IP");
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The serial reader is a background thread, since under Mono closing the port does not
            // wake its blocking read. Closing the TCP link makes its blocking read throw, so the
            // process can exit.
            sp.Close();
            StopTCP();
        }

        /// <summary>
        /// Like the hex send, but the text is encoded with the default code page instead of parsed,
        /// so any non-empty text is sent.
        /// </summary>
        private void btAsciiSend_Click(object sender, System.EventArgs e)
        {
            if (IsSelectTCP)
            {
                if ((client == null)||(!client.Connected))
                {
                    System.Windows.Forms.MessageBox.Show("请先连接");
                    return;
                }
            }
            else if (!sp.IsOpen)
            {
                MessageBox.Show("请先打开串口", "错误提示");
                return;
            }
            byte[] sendbuf = System.Text.Encoding.Default.GetBytes(this.tbSend.Text);
            if ((sendbuf != null)&&(sendbuf.Length>0))
            {
                if (IsSelectTCP)
                {
                    netStream.Write(sendbuf, 0, sendbuf.Length);
                }
                else
                {
                    sp.Write(sendbuf, 0, sendbuf.Length);
                }
                SendDataCount += sendbuf.Length;
                this.lbSendCount.Text = SendDataCount.ToString();
            }
        }

        /// <summary>
        /// Serial-only. It sends the comTest packet unchanged.
        /// </summary>
        private void btComTest_Click(object sender, System.EventArgs e)
        {
            if (sp.IsOpen)
            {
                sp.Write(comTest, 0, comTest.Length);
            }
            else
            {
                MessageBox.Show("请先打开串口");
            }
        }
        /// <summary>
        /// File chosen by bt18xxISP_Click and read later by SendFileThread on another thread.
        /// </summary>
        private string ISPFileDir = string.Empty;
        /// <summary>
        /// Serial only, because SendFileThread's handshake reads replies through the serial reader.
        /// The upload runs on its own thread so the UI thread stays free. That matters because
        /// ShowRecData's Invoke holds the reader until the UI thread runs it.
        /// </summary>
        private void bt18xxISP_Click(object sender, System.EventArgs e)
        {
            if (IsSelectTCP)
            {
                MessageBox.Show("请选择串口");
                return;
            }
            if (!sp.IsOpen)
            {
                MessageBox.Show("请先打开串口");
                return;
            }
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                ISPFileDir = openFileDialog2.FileName;
            }
            else
            {
                MessageBox.Show("请选择文件");
                return;
            }
            Thread ts = new Thread(new ThreadStart(SendFileThread));
            ts.Start();
        }

        /// <summary>
        /// Code page numbers by table position, with 0 marking positions to skip. Position matters
        /// because btShowUnicode_Click writes it into its output as a tag byte.
        /// </summary>
        int[] cptbl = {
						437,
						932,
						850,
						860,   /* OEM Portuguese */
						863,
						865 ,
						1251,	/* CP 1251 (Cyrillic) */
						866,	/* CP 866 (Cyrillic) */
						0,
						0,
						0,
						0,
						0,
						0,
						0,
						862,   /* Hebrew */
						1252,	  /* CP 1252 (Latin I) */
						1253,	/* CP 1253 (Greek) */
						852,	  /* CP852 (Latin II) */
						858,	  /* CP858 (Latin I w/Euro) */
						0,
						0,
						864,		/* Arabic */
						28591,  /* ISO 8859 Latin 1 */
						737,	/* Greek (formerly 437G) */
						1257,	/* WTC 1257 */
						0,
						720,   /* Arabic (transparent ASMO) */
						855,    /* Cyrillic */
						857,    /* Turkish */
						1250,	/* CP1250 (Latin II) */
						775	 ,	/* CP775, BaltRim */
						1254,    /* CP1254, Turkish */
						1255,	/* CP1255 (Hebrew Windows) */
						1256	,  /* CP1256 (Arabic Windows) */
						1258,   /* WCP1258 (Vietnamese) */
						28592,  /* ISO 8859 Latin 2 */
						28593,  /* ISO 8859 Latin 3 */
						28594,  /* ISO 8859 Latin 4 */
						28595,  /* ISO 8859 Cyrillic */
						28596,  /* ISO 8859 Arabic */
						28597,  /* ISO 8859 Greek */
						28598,  /* ISO 8859 Hebrew */
						28599,  /* Turkish */
						28605,  /* ISO 8859 Latin 9 */
						0,
						0,
						874		  /* Thai, Windows only */
							};
        /// <summary>
        /// Runs the upload handshake, then sends the image. It writes '?', sets bWaitRec to 4 and
        /// polls every 10 ms up to 500 times, about five seconds, and the reply must equal
        /// "OK\r\n". The file then follows a 16-byte header and is padded with zeros to whole
        /// 512-byte blocks. Its message boxes open from this worker thread.
        /// </summary>
        void SendFileThread()
        {
            byte[] at = new byte[1];
            at[0] = (byte)'?';
            sp.Write(at,0,1);               //写1位
            WaitString = string.Empty;
            bWaitRec=4;
            int time = 500;
            while((bWaitRec>0)&&(time>0))           //等待接收
            {
                Thread.Sleep(10);
                time--;                 //超时处理
            }
            // time > 0 means at least four bytes arrived. If a chunk brought more than four, the
            // text no longer equals "OK\r\n" and the upload stops.
            if(time>0)
            {
                if(!WaitString.Equals("OK\r\n"))
                {
                    MessageBox.Show("ISP Error"+WaitString);
                    return;
                }
            }
            else
            {
                MessageBox.Show("ISP Error");
                return;
            }
            if((ISPFileDir ==null)||(ISPFileDir==string.Empty))
            {
                MessageBox.Show("请先选择文件");
                return;
            }
            try
            {
                FileStream rfs = new FileStream(ISPFileDir, FileMode.Open);
                BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.ASCII);
                if (rfs.Length > int.MaxValue)
                {
                    MessageBox.Show("文件太大");
                    return;
                }
                try
                {
                    // Bytes 2 and 3 of the header hold the number of 512-byte blocks, low byte
                    // first. A 1000-byte file gives len = (1511 / 512) * 512 = 1024, so head[2] =
                    // 2, head[3] = 0, and 24 zero bytes follow the data.
                    uint len = (uint)((rfs.Length+ 511) / 512) * 512;
                    byte[] head=new byte[]{0xda,0xff,0,0,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff};
                    head[2] = (byte)(len / 512);
                    head[3] = (byte)(len / 512 >> 8);
                    sp.Write(head, 0, head.Length);
                    byte[] SendDat = br.ReadBytes((int)rfs.Length);

                    uint checksum = 0;
                    uint[] pic_head = new uint[8];
                    // The first 32 bytes are read as eight little-endian words. Word 2 is replaced
                    // by the file length, which is then written back into bytes 8..11 before
                    // sending. A file shorter than 32 bytes makes the indexing throw into the
                    // catch below.
                    for (int i = 0; i < 8; i++)
                    {
                        pic_head[i] = (uint)SendDat[i * 4]
                            + (uint)((SendDat[i * 4 + 1] & 0xff) << 8)
                            + (uint)((SendDat[i * 4 + 2] & 0xff) << 16)
                            + (uint)((SendDat[i * 4 + 3] & 0xff) << 24);
                        if (i == 2)
                            pic_head[i] = (uint)SendDat.Length;
                        checksum += pic_head[i];
                    }
                    SendDat[8] = (byte)(pic_head[2] & 0xff);
                    SendDat[9] = (byte)((pic_head[2] >> 8) & 0xff);
                    SendDat[10] = (byte)((pic_head[2] >> 16) & 0xff);
                    SendDat[11] = (byte)((pic_head[2] >> 24) & 0xff);
                    rfs.Close();
                    if (SendDat != null)
                    {
                        sp.Write(SendDat, 0, SendDat.Length);
                    }
                    // Zero padding fills the last 512-byte block counted in the header.
                    if (len > SendDat.Length)
                    {
                        byte[] buff =new byte[(int)len - SendDat.Length] ;
                        sp.Write(buff, 0, buff.Length);
                    }
                }
                catch (Exception XX)
                {
                    MessageBox.Show(XX.ToString());
                    br.Close();
                    rfs.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the same header, data and zero padding that SendFileThread sends into a new file
        /// named after the input with "__temp" appended. It does not change bytes 8..11. Runs on
        /// the UI thread.
        /// </summary>
        private void btGen18xxBoot_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                string str = openFileDialog2.FileName;
                FileStream rfs = new FileStream(str, FileMode.Open);
                BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.ASCII);


                string out_file = str + "__temp";
                FileStream wfs = new FileStream(out_file, FileMode.Create);
                BinaryWriter sw = new BinaryWriter(wfs, System.Text.Encoding.Default);


                uint len = (uint)((rfs.Length + 511) / 512) * 512;
                byte[] head = new byte[] { 0xda, 0xff, 0, 0, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                head[2] = (byte)(len / 512);
                head[3] = (byte)(len / 512 >> 8);
                sw.Write(head);
                sw.Write(br.ReadBytes((int)rfs.Length));
                if (len > (int)rfs.Length)
                {
                    byte[]a = new byte[len-(int)rfs.Length];
                    sw.Write(a);
                }
                br.Close();
                rfs.Close();
                sw.Close();
                wfs.Close();
            }
            else
            {
                MessageBox.Show("请选择文件");
            }
        }

        /// <summary>
        /// Writes bytes 0x80..0xFF under code page settings 0 and 1 over whichever link is
        /// selected.
        /// </summary>
        private void ThreadSendCodepage()
        {
            int i;
            byte[] buf = new byte[144];
            for (i = 0; i < 128; i++)
            {
                // Each 16-byte row is followed by 0x0A 0x0D, so row r starts at r * 18. Byte i =
                // 15 lands at buf[15], with the line end at 16 and 17, and i = 16 lands at
                // buf[18]. Eight rows of 18 fill the 144 bytes exactly.
                buf[i + (i / 16) * 2] = (byte)(i + 128);
                if ((i % 16) == 15)
                {
                    buf[i + (i / 16) * 2 + 1] = 0x0a;
                    buf[i + (i / 16) * 2 + 2] = 0x0d;
                }
            }
            byte[]SetCodepage=new byte[]{0x1b,0x74,0};
            // For each setting it writes a readable "1b 74 xx" line, then the three-byte array
            // with the setting in its last byte, then the 144-byte table, and pauses 50 ms.
            for (i = 0; i < 2; i++)
            {
                SetCodepage[2] = (byte)i;
                string mystr = string.Format("1b 74 {0:x2}\r\n",i);
                byte[] btemp = System.Text.Encoding.Default.GetBytes(mystr);
                if (IsSelectTCP)
                {
                    netStream.Write(btemp, 0, btemp.Length);
                    netStream.Write(SetCodepage, 0, SetCodepage.Length);
                    netStream.Write(buf, 0, buf.Length);
                }
                else
                {
                    sp.Write(btemp, 0, btemp.Length);
                    sp.Write(SetCodepage, 0, SetCodepage.Length);
                    sp.Write(buf, 0, buf.Length);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Checks that the selected link is up, then runs ThreadSendCodepage on a new thread.
        /// </summary>
        private void btTestCodepage_Click(object sender, System.EventArgs e)
        {
            if (IsSelectTCP)
            {
                if ((client == null)||!client.Connected)
                {
                    MessageBox.Show("请先连接");
                    return;
                }
            }
            else if (!sp.IsOpen)
            {
                MessageBox.Show("请先打开串口");
                return;    
            }

            Thread ts = new Thread(new ThreadStart(ThreadSendCodepage));
            ts.Start();
        }

        /// <summary>
        /// TCP only. The chosen file is sent by six threads at once, each over its own connection
        /// opened in SendFileThread(object), so the device receives six copies concurrently.
        /// </summary>
        private void btMulTcpPrint_Click(object sender, EventArgs e)
        {
            if (IsSelectTCP)
            {
                if ((client == null) || !client.Connected)
                {
                    System.Windows.Forms.MessageBox.Show("请先连接");
                    return;
                }
            }
            else
            {
                MessageBox.Show("请选择网口");   
                return;
            }

            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                binfilename = openFileDialog2.FileName;
            }
            else
            {
                return;
            }
            Thread[] th = new Thread[6];
            for (int i = 0; i < th.Length; i++)
            {
                th[i] = new Thread(new ParameterizedThreadStart(SendFileThread));
                th[i].Start(binfilename);
            }
        }

        /// <summary>
        /// fn is the file path. Opens a separate TcpClient to remoteIP and remotePort, writes the
        /// whole file in one call and closes. Connection and write failures are swallowed without
        /// any message.
        /// </summary>
        public void SendFileThread(object fn)
        {
            try
            {
                FileStream rfs = new FileStream(fn.ToString(), FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.Default);
                if (rfs.Length > int.MaxValue)
                {
                    MessageBox.Show("文件太大");
                    return;
                }
                byte[] SendDat = br.ReadBytes((int)rfs.Length);
                rfs.Close();
                TcpClient l_client = new TcpClient(remoteIP, remotePort);
                l_client.ReceiveTimeout = 20000;
              
                l_client.GetStream().Write(SendDat, 0, SendDat.Length);

                l_client.Close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Builds a file that maps two-byte Shift-JIS codes to two-byte GB18030 codes. The skips
        /// below keep lead bytes 0x81–0x84, 0x87–0x9F and 0xE0–0xEA, 40 in all, each paired with
        /// every trail byte 0..255, so the file holds 10240 entries of two bytes each. A pair whose
        /// text has no two-byte GB18030 form is stored as two zero bytes, which keeps every entry
        /// at a fixed offset.
        /// </summary>
        private void ShiftJis2GBK()
        {
            byte[] buff = new byte[2]{0,0};
            string str;


            Encoding enc;                                   //定义编码器
            byte[] t2;
            enc = Encoding.GetEncoding("Shift-JIS", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));   //编码设置
            string file = "c:\\ShiftJIS-GBK.bin";
            FileStream fs = new FileStream(file, FileMode.Create);
            BinaryWriter sw = new BinaryWriter(fs, System.Text.Encoding.Default);
            byte[] btemp = { 0 };

            try
            {
                // The entry for lead L and trail T is at (position of L among kept leads * 256 +
                // T) * 2. For example, 0x81 0x40 is at 0x40 * 2 = 128.
                for (int i = 0x80; i < 255; i++)
                {
                    if (i == 0x80) continue;
                    if ((i > 132) && (i < 135)) continue;
                    if ((i > 159) && (i < 224)) continue;
                    if (i > 234) continue;
                    for (int j = 0; j < 256; j++)
                    {
                        buff[0] = (byte)i;
                        buff[1] = (byte)j;
                        str = enc.GetString(buff);              // Shift-JIS转unicode
                        Encoding gb18030 = Encoding.GetEncoding("GB18030", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));   //编码设置
                        t2 = gb18030.GetBytes(str);
                        if ((t2.Length > 0) && (t2.Length == 2))
                        {
                            sw.Write(t2);
                        }
                        else
                        {
                            btemp[0] = 0;
                            sw.Write(btemp);            //无效写入0
                            sw.Write(btemp);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            sw.Close();
            fs.Close();
            MessageBox.Show("转换完成");
        }

        /// <summary>
        /// For every 16-bit value from 0x0000 to 0xFFFF, taken big-endian from i and j, it writes a
        /// two-byte entry. The entry is a tag plus a byte for the first code page in cptbl that
        /// encodes the character in one byte, otherwise the two-byte GB18030 form, otherwise two
        /// zeros. Because every entry is two bytes, value c sits at offset c * 2 in a 131072-byte
        /// file.
        /// </summary>
        private void btShowUnicode_Click(object sender, System.EventArgs e)
        {
            byte[] buff = new byte[2];
            byte[] t2, temp;
            string str;


            Encoding enc;                                   //定义编码器
            enc = Encoding.GetEncoding("utf-16BE", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));   //编码设置
            string file = "c:\\U-CP.bin";
            FileStream fs = new FileStream(file, FileMode.Create);
            BinaryWriter sw = new BinaryWriter(fs, System.Text.Encoding.Default);
            try
            {
                for (int i = 0; i < 256; i++)
                {
                    for (int j = 0; j < 256; j++)
                    {
                        buff[0] = (byte)i;
                        buff[1] = (byte)j;
                        str = enc.GetString(buff);              //unicode转GBK
                        int k;
                        for (k = 0; k < cptbl.Length; k++)
                        {
                            if (cptbl[k] == 0) continue;        //无效码页
                            Encoding codePage = Encoding.GetEncoding(cptbl[k], new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));   //编码设置
                            t2 = codePage.GetBytes(str);
                            if ((t2.Length > 0) && (t2.Length == 1))
                            {
                                // The tag is k + 16 for later table positions and 0 for position
                                // 0. A character first found at position 2 (code page 850) is
                                // written as tag 18 followed by its byte.
                                if (k != 0)
                                    temp = new byte[] { (byte)(k + 16) };
                                else
                                    temp = new byte[] { (byte)k };
                                sw.Write(temp);
                                sw.Write(t2);
                                break;
                            }
                        }
                        if (k >= cptbl.Length)
                        {
                            Encoding gb18030 = Encoding.GetEncoding("GB18030", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));   //编码设置
                            t2 = gb18030.GetBytes(str);
                            if ((t2.Length > 0) && (t2.Length == 2))
                            {
                                sw.Write(t2);
                            }
                            else
                            {
                                temp = new byte[] { 0 };
                                sw.Write(temp);         //无效数据写入0
                                sw.Write(temp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere ends the table early, but the file is still closed with
                // whatever was already written.
                MessageBox.Show(ex.ToString());
            }
            sw.Close();
            fs.Close();
            MessageBox.Show("转换完成");
        }

        /// <summary>
        /// For each non-zero code page in cptbl, decodes the single bytes 0x80..0xFF, 16 per line,
        /// and places all blocks in tbRecASCII. Only buff[0] is decoded because the length passed
        /// is 1.
        /// </summary>
        private void btShowCP_Click(object sender, System.EventArgs e)
        {
            byte[] buff = new byte[2];
            string str = string.Empty;
            string str1;
            buff[1] = 0x0;
            for (int k = 0; k < cptbl.Length; k++)
            {
                if (cptbl[k] == 0) continue;        //无效码页
                for (int i = 0; i < 0x80; i++)
                {
                    buff[0] = (byte)(0x80 + i);
                    Encoding codePage = Encoding.GetEncoding(cptbl[k], new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));   //编码设置
                    str1 = codePage.GetString(buff, 0, 1);
                    str += str1;
                    if ((i % 0x10) == 0xf) str += "\r\n";
                }
            }
            tbRecASCII.Text = str;
        }

        /// <summary>
        /// Encrypts the default-code-page bytes of pToEncrypt with DES, using the ASCII bytes of
        /// sKey as both key and IV, and returns Base64. sKey must give exactly 8 bytes, or setting
        /// Key throws.
        /// </summary>
        public string Encrypt(string pToEncrypt, string sKey)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                string str = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                return str;
            }
        }

        /// <summary>
        /// Formats bytes as uppercase hex with a space after each, so {0x1B, 0x40} becomes "1B 40
        /// ".
        /// </summary>
        private string bytesToString(byte[] bs)
        {
            string buffs = string.Empty;
            for (int i = 0; i < bs.Length; i++)
            {
                buffs += (b2c[bs[i] >> 4] + b2c[bs[i] & 0x0F] + " ");
            }
            return buffs;
        }
        /// <summary>
        /// Reverses Encrypt with the same key and IV rules and decodes the result with the default
        /// code page. A wrong key or corrupted input usually makes FlushFinalBlock throw on the
        /// padding check.
        /// </summary>
        public string Decrypt(string pToDecrypt, string sKey)
        {
            byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                using (var cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                string str = Encoding.Default.GetString(ms.ToArray());
                ms.Close();
                return str;
            }
        }

        /// <summary>
        /// Encrypts the hex bytes from tbSend with a fixed key and IV and shows the ciphertext in
        /// tbRecASCII. It then decrypts that ciphertext with the same provider and shows the result
        /// in tbRecHex, which matches the input. Three input bytes pad to one 8-byte block, so
        /// tbRecASCII shows 8 hex pairs and tbRecHex shows the original 3.
        /// </summary>
        private void btEncrypt_Click(object sender, System.EventArgs e)
        {
            byte[] Key = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
            string strdata = this.tbSend.Text;
            byte[] nowdata = strToHex(strdata);
            if (nowdata == null) return;

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = Key;
            byte[] IV = new byte[8];
            des.IV = IV;
            MemoryStream ms = new MemoryStream();
            MemoryStream ws = new MemoryStream();
            using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
            {
                cs.Write(nowdata, 0, nowdata.Length);
                cs.FlushFinalBlock();
                cs.Close();
            }
            this.tbRecASCII.Text = bytesToString(ms.ToArray());
            //解密
            using (CryptoStream ds = new CryptoStream(ws, des.CreateDecryptor(), CryptoStreamMode.Write))
            {
                // MemoryStream.ToArray still returns data after the stream is closed, which is why
                // the ciphertext can be read here after cs.Close has closed ms.
                ds.Write(ms.ToArray(), 0, ms.ToArray().Length);
                ds.FlushFinalBlock();
                ds.Close();
            }
            this.tbRecHex.Text = bytesToString(ws.ToArray());
            ws.Close();
            ms.Close();
           
        }

        /// <summary>
        /// Uses the same lead-byte ranges as ShiftJis2GBK. tbSend gets the hex codes with "0d0a"
        /// after every 16, and tbRecASCII gets the decoded text in matching lines. Four specific
        /// codes with lead 0x87 are then decoded into tbRecHex.
        /// </summary>
        private void btJISGBK_Click(object sender, System.EventArgs e)
        {
            byte[] buff = new byte[2];
            string str = string.Empty;
            string str1 = string.Empty;
            string str2 = string.Empty;


            Encoding enc;                                   //定义编码器
            enc = Encoding.GetEncoding("Shift-JIS", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));   //编码设置
            for (int i = 0x80; i < 255; i++)
            {
                if(i==0x80) continue;
                if((i>132)&&(i<135)) continue;
                if((i>159)&&(i<224)) continue;
                if(i>234) continue;
                for (int j = 0; j < 256; j++)
                {
                    buff[0] = (byte)i;
                    buff[1] = (byte)j;
                    str1 = enc.GetString(buff);
                    
                    str2 += b2c[buff[0] >> 4] + b2c[buff[0] & 0x0F] + b2c[buff[1] >> 4] + b2c[buff[1] & 0x0F] + " ";
                    str += str1;
                    if ((j % 0x10) == 0xf) 
                    {
                        str += "\r\n";
                        str2 += "0d0a";
                    }
                }
            }
            tbSend.Text = str2;
            tbRecASCII.Text = str;
            buff[0] = 0x87;
            buff[1] = 0x5e;
            str1 = enc.GetString(buff);
            str2 = str1 + "\r\n";
            buff[0] = 0x87;
            buff[1] = 0x5f;
            str1 = enc.GetString(buff);
            str2 += str1 + "\r\n";
            buff[0] = 0x87;
            buff[1] = 0x7e;
            str1 = enc.GetString(buff);
            str2 += str1 + "\r\n";
            buff[0] = 0x87;
            buff[1] = 0x7f;
            str1 = enc.GetString(buff);
            str2 += str1 + "\r\n";
            this.tbRecHex.Text = str2;
        }

        /// <summary>
        /// Ctrl+A selects all the text only when Control is the only modifier held.
        /// </summary>
        private void tbRecASCII_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
            {
                ((TextBox)sender).SelectAll();
            }
        }

        /// <summary>
        /// Fills tbSend with hex 80..FF and adds "0a" and a line break after every 16, so a hex
        /// send prints eight rows. Each append fires tbSend_TextChanged, which rebuilds the preview
        /// every time.
        /// </summary>
        private void btCP_Click(object sender, System.EventArgs e)
        {
            tbSend.Text = string.Empty;
            for (int i = 0x80; i < 256; i++)
            {
                byte ch = (byte)i;
                tbSend.Text += (b2c[ch >> 4] + b2c[ch & 0x0F] + " ");
                if ((i % 16) == 15) tbSend.Text += "0a\r\n";
            }
        }

        /// <summary>
        /// Lists the 94 codes with lead bH and trails 0xA1..0xFE as hex text ending in "0a", then
        /// advances bH. The first click lists A1A1 to A1FE, and after bH passes 0xFD the next click
        /// starts again at 0xA1.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            byte ch = 0xa1;
            if (bH > 0xfd) bH = 0xa1;
            ch = 0xa1;
            tbSend.Text = string.Empty;
            for (int i = 0xa1; i < 0xff; i++)
            {
                ch = (byte)i;
                tbSend.Text += (b2c[bH >> 4] + b2c[bH & 0x0F] + b2c[ch >> 4] + b2c[ch & 0x0F] + " ");
            }
            tbSend.Text += "0a\r\n";
            bH ++;
        }

        private void button9_Click(object sender, System.EventArgs e)
        {
            // "inturrupt " is 10 characters. Text up to the marker, and the rest of its line, is
            // dropped.
            int index = tbRecASCII.Text.IndexOf("inturrupt ");
            if (index >= 0)
            {
                int len = tbRecASCII.Text.Length;
                tbRecASCII.Text = tbRecASCII.Text.Substring(index + 10, len-index-10);
                index = tbRecASCII.Text.IndexOf("\r\n");
                len = tbRecASCII.Text.Length;
                tbRecASCII.Text = tbRecASCII.Text.Substring(index + 2, len-index-2);
            }
            // The text box selection is used to copy everything left in it to the clipboard.
            if (tbRecASCII.Text.Length > 0)
            {
                tbRecASCII.SelectAll();
                tbRecASCII.Copy();
            }
        }

        /// <summary>
        /// Lists 96 two-byte codes as hex, using lead JISbH and trails counting up from JISbL.
        /// Before listing, the lead skips gaps: 0x85 becomes 0x87, 0xA0 becomes 0xE0, 0xEB becomes
        /// 0xFA, and anything past 0xFC returns to 0x81.
        /// </summary>
        private void button11_Click_1(object sender, EventArgs e)
        {
            if (JISbH == 0x85)
            {
                JISbH = 0x87;
            }
            else if (JISbH == 0xa0)
            {
                JISbH = 0xe0;
            }
            else if (JISbH == 0xeb)
            {
                JISbH = 0xfa;
            }
            else if (JISbH > 0xfc)
            {
                JISbH = 0x81;
            }
            tbSend.Text = string.Empty;
            for (int i = 0; i < 96; i++)
            {
                tbSend.Text += (b2c[JISbH >> 4] + b2c[JISbH & 0x0F] + b2c[JISbL >> 4] + b2c[JISbL & 0x0F] + " ");
                // JISbL is a byte, so it wraps. Starting at 0x40, one click lists 0x40..0x9F and
                // leaves 0xA0. The next lists 0xA0..0xFF and wraps to 0x00, which is below 0x40,
                // so the trail returns to 0x40 and the lead advances; each lead takes two clicks.
                JISbL ++;
            }
            tbSend.Text += "0a\r\n";
            if ((JISbL > 0xff)||(JISbL < 0x40))
            {
                JISbL = 0x40;
                JISbH++;
            }
        }

        /// <summary>
        /// Decodes every EUC-KR pair with lead 0xA1..0xFD and trail 0xA0..0xFF and re-encodes it as
        /// GB18030. tbSend gets the source codes, tbRecASCII the decoded text followed by a list of
        /// nn values, and tbRecHex four hex digits per code. Those digits are the GB18030 code when
        /// it has two bytes, a running counter m when it has four bytes starting 0x84 0x30, and
        /// 0000 otherwise.
        /// </summary>
        private void btEUCGBK_Click(object sender, System.EventArgs e)
        {
            int m = 0;
            string str = string.Empty;
            try
            {
                byte[] buff = new byte[2];
                string str1 = string.Empty;
                string rstr1 = string.Empty;
                string rstr = string.Empty;
                string rstrhex = string.Empty;

                Encoding kr = Encoding.GetEncoding("euc-kr", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));
                Encoding gbk = Encoding.GetEncoding("GB18030", new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));
                for (int i = 0xa1; i < 254; i++)
                {
                    for (int j = 0xa0; j < 256; j++)
                    {
                        buff[0] = (byte)i;
                        buff[1] = (byte)j;
                        str1 = kr.GetString(buff);
                        byte[] t2 = gbk.GetBytes(str1);
                        rstr += b2c[buff[0] >> 4] + b2c[buff[0] & 0x0F] + b2c[buff[1] >> 4] + b2c[buff[1] & 0x0F] + " ";
                        rstr1 += str1;
                        if ((t2.Length == 2))
                        {                            
                            rstrhex += b2c[t2[0] >> 4] + b2c[t2[0] & 0x0F] + b2c[t2[1] >> 4] + b2c[t2[1] & 0x0F] + " ";
                        }
                        else if((t2.Length == 4)&&(t2[0]==0x84)&&(t2[1]==0x30))
                        {
                            // nn counts from lead 0xCA, trail 0xA1: i = 0xCB, j = 0xA3 gives 95 +
                            // 2 = 97, listed as hex "61". Leads below 0xCA give negative values,
                            // which {0:x} prints as eight two's-complement digits.
                            int nn = ((i - 0xca) * 95) + j - 0xa1;
                            str += string.Format("{0:x}", nn)+ "\r\n";
                            m++;
                            // m is written as four hex digits, so the first such code shows 0001.
                            rstrhex += (b2c[m >> 12 & 0x0f] + b2c[m >> 8 & 0x0f] + b2c[m >> 4 & 0x0f] + b2c[m & 0x0f] + " ");
                        }
                        else
                        {
                            rstrhex += "0000 ";
                        }
                        if ((j % 0x10) == 0xf)
                        {
                            rstr1 += "\r\n";
                            rstr += "0d0a";
                        }
                    }
                }
                this.tbSend.Text = rstr;
                this.tbRecASCII.Text = rstr1 + str;
                this.tbRecHex.Text = rstrhex;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Every 50 ms while the serial port is open, shows the DCD, DSR and CTS input lines, ON in
        /// black and OFF in red. RI is always shown OFF because its state is never read. While the
        /// port is closed, the labels keep their last values.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (sp != null)
            {
                if (sp.IsOpen)
                {
                    if (sp.CDHolding == false)
                    {
                        lbDCD.Text = "OFF";
                        lbDCD.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbDCD.Text = "ON";
                        lbDCD.ForeColor = System.Drawing.Color.Black;
                    }

                    if (sp.DsrHolding == false)
                    {
                        lbDSR.Text = "OFF";
                        this.lbDSR.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbDSR.Text = "ON";
                        lbDSR.ForeColor = System.Drawing.Color.Black;
                    }

                    if (sp.CtsHolding == false)
                    {
                        lbCTS.Text = "OFF";
                        lbCTS.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbCTS.Text = "ON";
                        lbCTS.ForeColor = System.Drawing.Color.Black;
                    }

                    lbRI.Text = "OFF";
                    lbRI.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Builds hex text in tbSend: a leading line, then codes 0x20..0xFF four at a time, each
        /// group followed by "0a" and the same repeated line. The 224 codes make 56 groups. {0,2:x}
        /// pads to two columns, and every value here already has two digits because i ≥ 0x20.
        /// </summary>
        private void button13_Click_1(object sender, System.EventArgs e)
        {
            tbSend.Text = string.Empty;
            int i;
            string str = string.Empty;
            str = "1d 4c f0 00\r\n";
            str += "1d 42 01 20 1d 42 00\r\n";
            for (i = 0x20; i < 0x100; i++)
            {
                str += string.Format ("{0,2:x} ",i);
                if ((i & 3) == 3)
                {
                    str += "0a\r\n";
                    str += "1d 42 01 20 1d 42 00\r\n";
                }
            }
            tbSend.Text = str;
        }

        /// <summary>
        /// Starts BootSendThread when the serial port is open and otherwise shows a message.
        /// Nothing happens while sp is null.
        /// </summary>
        private void BtBoot_Click(object sender, System.EventArgs e)
        {
            if (sp != null)
            {
                if (sp.IsOpen)
                {
                    Thread btSend = new Thread(new ThreadStart(BootSendThread));
                    btSend.Start();
                }
                else
                {
                    MessageBox.Show("请先打开串口");
                }
            }
        }
        /// <summary>
        /// Sends byte 0x61 every 15 ms and waits for one reply byte at a time through bWaitRec and
        /// WaitString. Each reply equal to "a" lowers cnt, and after ten such echoes the thread
        /// ends. Other replies restart the wait without counting. With no echoes, it keeps sending
        /// until the port closes.
        /// </summary>
        void BootSendThread()
        {
            byte[]f=new byte[1];
            int cnt = 10;
            f[0] = 0x61;
            WaitString = string.Empty;
            bWaitRec = 1;
            while (sp.IsOpen)
            {
                sp.Write(f, 0, 1);
                Thread.Sleep(15);
                // bWaitRec may be below zero when one chunk carried several bytes. WaitString then
                // holds all of them, is not "a", and that chunk is not counted.
                if (bWaitRec <= 0)
                {
                    if (WaitString.Equals("a"))
                    {
                        cnt--;
                        if (cnt == 0) return;
                    }
                    bWaitRec = 1;
                    WaitString = string.Empty;
                }
            }
        }

        /// <summary>
        /// For each distinct two-byte character of the fixed string ey in the default code page,
        /// reads its glyph at index nn from a 12x12 font file (18 bytes each) and a 24x24 font file
        /// (72 bytes each). The glyphs are appended to 12.bin and 24.bin in the parent directory.
        /// tbSend shows the distinct characters in order of first appearance. Every character of ey
        /// must encode to two bytes.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            int i, j, nn;
            string ey = "系列农药残留快速检测仪示范样机制造单位";
            string str = string.Empty;
            string sends = string.Empty;
            byte[] buff = new byte[2];
            byte[] t2 = System.Text.Encoding.Default.GetBytes(ey);
            byte[] btemp12 = new byte[18];
            byte[] btemp24 = new byte[72];
            string File12 = @"E:\fontuser\Documents\所有字库\GB18030(12X12)_压缩.bin";
            string File24 = @"E:\fontuser\Documents\所有字库\(0x200000)GB10830(24x24)_All.bin";
            FileStream fs12 = new FileStream(File12, FileMode.Open);
            FileStream wfs = new FileStream(@"..\12.bin", FileMode.Create);
            FileStream fs24 = new FileStream(File24, FileMode.Open);
            FileStream wfs1 = new FileStream(@"..\24.bin", FileMode.Create);
            
            try
            {
                tbRecASCII.Text = string.Empty;
                for (i = 0; i < t2.Length; i+=2)
                {
                    buff[0] = t2[i];
                    buff[1] = t2[i + 1];
                    sends = System.Text.Encoding.Default.GetString(buff);
                    if (!str.Contains(sends))
                    {
                        str += sends;
                        if ((buff[0] >= 0xb0) && (buff[1] >= 0xa1))
                        {
                            // Lead 0xB0 with trail 0xA1 gives nn 0. 0xB1 0xA2 gives 94 + 1 = 95,
                            // read at offset 95 * 18 = 1710 in the 12x12 file and 95 * 72 = 6840
                            // in the 24x24 file. The other branch gives 6768 for 0xA1 0xA1.
                            nn = (buff[0] - 0xb0) * 94 + (buff[1] - 0xa1);
                        }
                        else
                        {
                            nn = 6768 + (buff[0] - 0xa1) * 94 + buff[1] - 0xa1;
                        }
                        fs12.Position = nn * 18;
                        // New reader and writer objects per glyph wrap the same four streams and
                        // are never closed themselves, so the streams are closed directly below
                        // and in the catch.
                        BinaryReader br12 = new BinaryReader(fs12, System.Text.Encoding.Default);
                        BinaryWriter sw12 = new BinaryWriter(wfs, System.Text.Encoding.Default);
                        fs24.Position = nn * 72;
                        BinaryReader br24 = new BinaryReader(fs24, System.Text.Encoding.Default);
                        BinaryWriter sw24 = new BinaryWriter(wfs1, System.Text.Encoding.Default);
                        btemp12 = br12.ReadBytes(18);
                        btemp24 = br24.ReadBytes(72);
                        for (j = 0; j < 18; j++) sw12.Write(btemp12[j]);
                        for (j = 0; j < 72; j++) sw24.Write(btemp24[j]);
                    }
                }
                tbSend.Text = str;
                fs12.Close();
                fs24.Close();
                wfs.Close();
                wfs1.Close();
                MessageBox.Show("Search Done!!!!");
            }
            catch (Exception ex)
            {
                fs12.Close();
                fs24.Close();
                wfs1.Close();
                wfs.Close();
                MessageBox.Show(ex.ToString());
            }
            
        }

        /// <summary>
        /// Same lookup as button15_Click, but over all the text in tbRecASCII and without dropping
        /// repeats. Bytes up to 0x80 are added to tbSend's text but get no glyph. A byte above 0x80
        /// is paired with the next byte, and i skips past that partner.
        /// </summary>
        private void button18_Click_1(object sender, EventArgs e)
        {
            int i, j, nn;
            string ey = tbRecASCII.Text;
            if (ey.Length == 0)
            {
                MessageBox.Show("输入为空");
                return;
            }
            string str = string.Empty;
            string sends = string.Empty;
            byte[] buff = new byte[2];
            byte[] t2 = System.Text.Encoding.Default.GetBytes(ey);
            byte[] btemp12 = new byte[18];
            byte[] btemp24 = new byte[72];
            string File12 = @"E:\fontuser\Documents\所有字库\GB18030(12X12)_压缩.bin";
            string File24 = @"E:\fontuser\Documents\所有字库\(0x200000)GB10830(24x24)_All.bin";
            FileStream fs12 = new FileStream(File12, FileMode.Open);
            FileStream wfs = new FileStream(@"..\12.bin", FileMode.Create);
            FileStream fs24 = new FileStream(File24, FileMode.Open);
            FileStream wfs1 = new FileStream(@"..\24.bin", FileMode.Create);

            try
            {
                tbRecASCII.Text = string.Empty;
                for (i = 0; i < t2.Length; i ++)
                {
                    buff[0] = t2[i];
                    // At the last byte the partner is taken as 0, and only that one byte is
                    // decoded into the text.
                    buff[1] = (i + 1 < t2.Length) ? t2[i + 1] : (byte)0;
                    sends = System.Text.Encoding.Default.GetString(buff, 0, Math.Min(2, t2.Length - i));
                    str += sends;
                    if ((buff[0] >= 0xb0) && (buff[1] >= 0xa1))
                    {
                        nn = (buff[0] - 0xb0) * 94 + (buff[1] - 0xa1);
                        i++;
                    }
                    else if ((buff[0] > 0x80))
                    {
                        nn = 6768 + (buff[0] - 0xa1) * 94 + buff[1] - 0xa1;
                        i++;
                    }
                    else
                    {
                        continue;
                    }
                    fs12.Position = nn * 18;
                    BinaryReader br12 = new BinaryReader(fs12, System.Text.Encoding.Default);
                    BinaryWriter sw12 = new BinaryWriter(wfs, System.Text.Encoding.Default);
                    fs24.Position = nn * 72;
                    BinaryReader br24 = new BinaryReader(fs24, System.Text.Encoding.Default);
                    BinaryWriter sw24 = new BinaryWriter(wfs1, System.Text.Encoding.Default);
                    btemp12 = br12.ReadBytes(18);
                    btemp24 = br24.ReadBytes(72);
                    for (j = 0; j < 18; j++) sw12.Write(btemp12[j]);
                    for (j = 0; j < 72; j++) sw24.Write(btemp24[j]);
                }
                tbSend.Text = str;
                fs12.Close();
                fs24.Close();
                wfs.Close();
                wfs1.Close();
                MessageBox.Show("Search Done!!!!");
            }
            catch (Exception ex)
            {
                fs12.Close();
                fs24.Close();
                wfs1.Close();
                wfs.Close();
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows tbSend's default-code-page bytes as hex in tBRefHex, which are the bytes the ASCII
        /// send would write.
        /// </summary>
        private void tbSend_TextChanged(object sender, System.EventArgs e)
        {
            byte[] btemp = System.Text.Encoding.Default.GetBytes(tbSend.Text);
            tBRefHex.Text = bytesToString(btemp);
        }

        /// <summary>
        /// Writes a copy of the chosen file named with "__app.bin" appended. Bytes 4..7 hold the
        /// file length, low byte first, and bytes 8..11 a checksum. A 1000-byte file gets 0xE8,
        /// 0x03, 0, 0 in bytes 4..7.
        /// </summary>
        private void btMakeApp_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                string str = openFileDialog2.FileName;
                FileStream rfs = new FileStream(str, FileMode.Open);
                BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.ASCII);


                string out_file = str + "__app.bin";
                FileStream wfs = new FileStream(out_file, FileMode.Create);
                BinaryWriter sw = new BinaryWriter(wfs, System.Text.Encoding.Default);

                uint checksum = 0;
                uint i,j;
                byte[] dat=br.ReadBytes((int)rfs.Length);
                dat[4] = (byte)(rfs.Length&0xff);
                dat[5] = (byte)((rfs.Length & 0xff00)>>8);
                dat[6] = (byte)((rfs.Length & 0xff0000)>>16);
                dat[7] = (byte)((rfs.Length & 0xff000000)>>24);
                // Bytes 8..11 are cleared, then little-endian 32-bit words are summed with uint
                // wraparound.
                dat[8] = dat[9] = dat[10] = dat[11] = 0;
                for(i=0;i<rfs.Length;i+=4)
                {
                    // Each group of four bytes is read as one word, low byte first.
                    j= (uint)(dat[i]|(uint)(dat[i+1]<<8)|(uint)(dat[i+2]<<16)|(uint)(dat[i+3]<<24));
                    checksum += j;
                }
                // The two's complement of the sum goes into bytes 8..11, so the words of the
                // written file add up to zero.
                checksum = (uint)0-checksum;
                dat[8] = (byte)(checksum&0xff);
                dat[9] = (byte)((checksum&0xff00)>>8);
                dat[10] = (byte)((checksum &0xff0000)>>16);
                dat[11] = (byte)((checksum&0xff000000)>>24);
                sw.Write(dat);
                br.Close();
                rfs.Close();
                sw.Close();
                wfs.Close();
            }
            else
            {
                MessageBox.Show("请选择文件");
            }
        }

        #region tcp收发（解决tcp多线程问题）
        /// <summary>
        /// Holds its own connection to Form1's remoteIP and remotePort, plus one file's bytes. The
        /// constructor connects, loads the file and starts ReadData. sendData writes the loaded
        /// bytes, ReSetBytes swaps in another file, and Close shuts the connection, which also ends
        /// the ReadData loop. If the constructor fails it shows a message and leaves SendData null,
        /// and sendData's catch then absorbs the resulting exception.
        /// </summary>
        public class TcpSendThread
        {
            byte[] SendData;
            public bool WriteDone = false;
            TcpClient subClient;
            public NetworkStream subNetStream;

            public TcpSendThread(string fn)
            {
                try
                {
                    subClient = new TcpClient(Form1.remoteIP, Form1.remotePort);
                    // NoDelay sends small writes immediately instead of holding them to merge with
                    // later ones.
                    subClient.NoDelay = true;
                    subNetStream = subClient.GetStream();
                    FileStream rfs = new FileStream(fn, FileMode.Open);
                    BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.Default);
                    if (rfs.Length > int.MaxValue)
                    {
                        MessageBox.Show("文件太大");
                        return;
                    }
                    SendData = br.ReadBytes((int)rfs.Length);
                    rfs.Close();
                    Thread mt = new Thread(new ThreadStart(ReadData));
                    mt.Start();
                }
                catch (Exception ax)
                {
                    MessageBox.Show(ax.ToString());
                }
            }
            public void ReSetBytes(string fn)
            {
                // SendData is cleared first, so a failed reload leaves nothing to send rather than
                // the previous file.
                SendData = null;
                try
                {
                    FileStream rfs = new FileStream(fn, FileMode.Open);
                    BinaryReader br = new BinaryReader(rfs, System.Text.Encoding.Default);
                    if (rfs.Length > int.MaxValue)
                    {
                        MessageBox.Show("文件太大");
                        return;
                    }
                    SendData = br.ReadBytes((int)rfs.Length);
                    rfs.Close();
                }
                catch (Exception)
                {
                }
            }
            public  void sendData()
            {
                try
                {
                    // SendData is set when the constructor or ReSetBytes read the file. A send is
                    // skipped while the client is not connected.
                    if ((SendData.Length > 0) && (subClient != null) && (subClient.Connected))
                    {
                        subNetStream.Write(SendData, 0, SendData.Length);
                    }
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// Spins while connected, discarding one byte whenever any are waiting, so replies
            /// never pile up in the receive buffer. It polls without sleeping. It ends when the
            /// connection drops, when Close is called, or when a read throws.
            /// </summary>
            public void ReadData()
            {
                try
                {
                    while ((subClient != null) && (subClient.Connected))
                    {
                        if (subNetStream.DataAvailable)
                        {
                            subNetStream.ReadByte();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// Either field may still be null if the constructor failed before creating it.
            /// </summary>
            public void Close()
            {
                if (subNetStream != null)
                {
                    subNetStream.Close();
                }
                if (subClient != null)
                {
                    subClient.Close();
                }
            }
        }
        #endregion
    }
}
