namespace WindowsApplication1
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox cBBaudRate;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxCOMPort;
		private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cBParity;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cBDataBits;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cBStopBits;
		private System.Windows.Forms.Label label8;            
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button btMakeZiku;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button14;
		private System.Windows.Forms.TextBox tbSend;
		private System.Windows.Forms.Button btSend;
		private System.Windows.Forms.Button button16;
		private System.Windows.Forms.Button button17;
        private System.Windows.Forms.TextBox tbRecHex;
		private System.Windows.Forms.Button btClrRec;
		private System.Windows.Forms.Button button19;
		private System.Windows.Forms.Button button20;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button22;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lbReadCount;
		private System.Windows.Forms.Button btClrCount;
		private System.Windows.Forms.TextBox tbRecASCII;
		private System.Windows.Forms.Button btClrSend;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btAsciiSend;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button btComTest;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox tBIPAddr;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tBPort;
		private System.Windows.Forms.Button bt18xxISP;
		private System.Windows.Forms.Button btGen18xxBoot;
		private System.Windows.Forms.Button btTestCodepage;
		private System.Windows.Forms.Button btMulTcpPrint;
		private System.Windows.Forms.Button btShowUnicode;
		private System.Windows.Forms.Button btShowCP;
		private System.Windows.Forms.Button btEncrypt;
		private System.Windows.Forms.Button btJISGBK;
		private System.Windows.Forms.Button btCP;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button btEUCGBK;
		private System.Windows.Forms.Label lbSendCount;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lbRI;
		private System.Windows.Forms.Label lbDCD;
		private System.Windows.Forms.Label lbCTS;
		private System.Windows.Forms.Label lbDSR;
		private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button BtBoot;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.TextBox tBRefHex;
		private System.Windows.Forms.Button btMakeApp;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cBBaudRate = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxCOMPort = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cBParity = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cBDataBits = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cBStopBits = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.btMakeZiku = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.tbSend = new System.Windows.Forms.TextBox();
            this.btSend = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.tbRecHex = new System.Windows.Forms.TextBox();
            this.btClrRec = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button22 = new System.Windows.Forms.Button();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.label11 = new System.Windows.Forms.Label();
            this.lbReadCount = new System.Windows.Forms.Label();
            this.btClrCount = new System.Windows.Forms.Button();
            this.tbRecASCII = new System.Windows.Forms.TextBox();
            this.btClrSend = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btAsciiSend = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btComTest = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tBPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tBIPAddr = new System.Windows.Forms.TextBox();
            this.bt18xxISP = new System.Windows.Forms.Button();
            this.btGen18xxBoot = new System.Windows.Forms.Button();
            this.btTestCodepage = new System.Windows.Forms.Button();
            this.btMulTcpPrint = new System.Windows.Forms.Button();
            this.btShowUnicode = new System.Windows.Forms.Button();
            this.btShowCP = new System.Windows.Forms.Button();
            this.btEncrypt = new System.Windows.Forms.Button();
            this.btJISGBK = new System.Windows.Forms.Button();
            this.btCP = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.btEUCGBK = new System.Windows.Forms.Button();
            this.lbSendCount = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lbRI = new System.Windows.Forms.Label();
            this.lbDCD = new System.Windows.Forms.Label();
            this.lbCTS = new System.Windows.Forms.Label();
            this.lbDSR = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button13 = new System.Windows.Forms.Button();
            this.BtBoot = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.tBRefHex = new System.Windows.Forms.TextBox();
            this.btMakeApp = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(25, 44);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(119, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "基本指令一键测试";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(25, 73);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(119, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "自定图形文字测试";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cBBaudRate
            // 
            this.cBBaudRate.FormattingEnabled = true;
            this.cBBaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cBBaudRate.Location = new System.Drawing.Point(215, 4);
            this.cBBaudRate.Name = "cBBaudRate";
            this.cBBaudRate.Size = new System.Drawing.Size(77, 20);
            this.cBBaudRate.TabIndex = 4;
            this.cBBaudRate.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(168, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "波特率";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "串口";
            // 
            // comboBoxCOMPort
            // 
            this.comboBoxCOMPort.FormattingEnabled = true;
            this.comboBoxCOMPort.Location = new System.Drawing.Point(58, 4);
            this.comboBoxCOMPort.Name = "comboBoxCOMPort";
            this.comboBoxCOMPort.Size = new System.Drawing.Size(73, 20);
            this.comboBoxCOMPort.TabIndex = 7;
            this.comboBoxCOMPort.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBoxCOMPort.DropDown += new System.EventHandler(this.comboBox2_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(312, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "奇偶校验";
            // 
            // cBParity
            // 
            this.cBParity.FormattingEnabled = true;
            this.cBParity.Items.AddRange(new object[] {
            "无",
            "奇校验",
            "偶校验"});
            this.cBParity.Location = new System.Drawing.Point(371, 4);
            this.cBParity.Name = "cBParity";
            this.cBParity.Size = new System.Drawing.Size(60, 20);
            this.cBParity.TabIndex = 9;
            this.cBParity.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(463, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "数据位";
            // 
            // cBDataBits
            // 
            this.cBDataBits.FormattingEnabled = true;
            this.cBDataBits.Items.AddRange(new object[] {
            "8",
            "7",
            "6",
            "5"});
            this.cBDataBits.Location = new System.Drawing.Point(510, 4);
            this.cBDataBits.Name = "cBDataBits";
            this.cBDataBits.Size = new System.Drawing.Size(61, 20);
            this.cBDataBits.TabIndex = 11;
            this.cBDataBits.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(586, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "停止位";
            // 
            // cBStopBits
            // 
            this.cBStopBits.FormattingEnabled = true;
            this.cBStopBits.Items.AddRange(new object[] {
            "0",
            "1",
            "1.5",
            "2"});
            this.cBStopBits.Location = new System.Drawing.Point(633, 4);
            this.cBStopBits.Name = "cBStopBits";
            this.cBStopBits.Size = new System.Drawing.Size(64, 20);
            this.cBStopBits.TabIndex = 13;
            this.cBStopBits.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(431, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0, 12);
            this.label8.TabIndex = 14;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(718, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 15;
            this.button3.Text = "打开串口";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.btConnect_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(217, 78);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 18;
            this.button5.Text = "进纸";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // btMakeZiku
            // 
            this.btMakeZiku.Location = new System.Drawing.Point(298, 47);
            this.btMakeZiku.Name = "btMakeZiku";
            this.btMakeZiku.Size = new System.Drawing.Size(75, 23);
            this.btMakeZiku.TabIndex = 20;
            this.btMakeZiku.Text = "生成字库";
            this.btMakeZiku.UseVisualStyleBackColor = true;
            this.btMakeZiku.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(217, 47);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 21;
            this.button8.Text = "16进制转储";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(379, 78);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 31;
            this.button4.Text = "初始化";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(298, 78);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(75, 23);
            this.button10.TabIndex = 46;
            this.button10.Text = "切纸";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(25, 101);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(119, 23);
            this.button12.TabIndex = 48;
            this.button12.Text = "条码指令一键测试";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(25, 130);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(119, 23);
            this.button14.TabIndex = 50;
            this.button14.Text = "页模式指令全测试";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // tbSend
            // 
            this.tbSend.AcceptsReturn = true;
            this.tbSend.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.tbSend.Location = new System.Drawing.Point(150, 141);
            this.tbSend.Multiline = true;
            this.tbSend.Name = "tbSend";
            this.tbSend.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSend.Size = new System.Drawing.Size(310, 150);
            this.tbSend.TabIndex = 51;
            this.tbSend.TextChanged += new System.EventHandler(this.tbSend_TextChanged);
            // 
            // btSend
            // 
            this.btSend.Location = new System.Drawing.Point(290, 468);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(75, 40);
            this.btSend.TabIndex = 52;
            this.btSend.Text = "hex发送";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btHEXSend_Click);
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(25, 159);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(119, 23);
            this.button16.TabIndex = 55;
            this.button16.Text = "边界误参一键测试";
            this.button16.UseVisualStyleBackColor = true;
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(25, 188);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(119, 23);
            this.button17.TabIndex = 56;
            this.button17.Text = "组合指令兼容测试";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button13_Click);
            // 
            // tbRecHex
            // 
            this.tbRecHex.AcceptsReturn = true;
            this.tbRecHex.Location = new System.Drawing.Point(475, 141);
            this.tbRecHex.Multiline = true;
            this.tbRecHex.Name = "tbRecHex";
            this.tbRecHex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbRecHex.Size = new System.Drawing.Size(388, 146);
            this.tbRecHex.TabIndex = 57;
            // 
            // btClrRec
            // 
            this.btClrRec.Location = new System.Drawing.Point(728, 468);
            this.btClrRec.Name = "btClrRec";
            this.btClrRec.Size = new System.Drawing.Size(75, 40);
            this.btClrRec.TabIndex = 58;
            this.btClrRec.Text = "清空接收";
            this.btClrRec.UseVisualStyleBackColor = true;
            this.btClrRec.Click += new System.EventHandler(this.button18_Click);
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(25, 239);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(119, 23);
            this.button19.TabIndex = 59;
            this.button19.Text = "汉字模式一键测试";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(25, 330);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(119, 23);
            this.button20.TabIndex = 60;
            this.button20.Text = "光栅位图";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "*.bmp";
            this.openFileDialog1.Filter = "|*.bmp";
            this.openFileDialog1.InitialDirectory = "F:\\testuser\\testdata";
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(25, 359);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(119, 23);
            this.button22.TabIndex = 62;
            this.button22.Text = "发送测试数据文件";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.AddExtension = false;
            this.openFileDialog2.FileName = "*.bin";
            this.openFileDialog2.Filter = "|*.bin";
            this.openFileDialog2.InitialDirectory = "F:\\testuser\\testdata";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(4, 491);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 16);
            this.label11.TabIndex = 67;
            this.label11.Text = "接收:";
            // 
            // lbReadCount
            // 
            this.lbReadCount.AutoSize = true;
            this.lbReadCount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbReadCount.Location = new System.Drawing.Point(58, 491);
            this.lbReadCount.Name = "lbReadCount";
            this.lbReadCount.Size = new System.Drawing.Size(16, 16);
            this.lbReadCount.TabIndex = 68;
            this.lbReadCount.Text = "0";
            // 
            // btClrCount
            // 
            this.btClrCount.Location = new System.Drawing.Point(622, 468);
            this.btClrCount.Name = "btClrCount";
            this.btClrCount.Size = new System.Drawing.Size(75, 40);
            this.btClrCount.TabIndex = 69;
            this.btClrCount.Text = "清空计数";
            this.btClrCount.UseVisualStyleBackColor = true;
            this.btClrCount.Click += new System.EventHandler(this.btClrCount_Click);
            // 
            // tbRecASCII
            // 
            this.tbRecASCII.AcceptsReturn = true;
            this.tbRecASCII.AllowDrop = true;
            this.tbRecASCII.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRecASCII.Location = new System.Drawing.Point(475, 316);
            this.tbRecASCII.Multiline = true;
            this.tbRecASCII.Name = "tbRecASCII";
            this.tbRecASCII.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbRecASCII.Size = new System.Drawing.Size(378, 146);
            this.tbRecASCII.TabIndex = 70;
            this.tbRecASCII.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbRecASCII_KeyUp);
            // 
            // btClrSend
            // 
            this.btClrSend.Location = new System.Drawing.Point(196, 468);
            this.btClrSend.Name = "btClrSend";
            this.btClrSend.Size = new System.Drawing.Size(75, 40);
            this.btClrSend.TabIndex = 71;
            this.btClrSend.Text = "清空发送";
            this.btClrSend.UseVisualStyleBackColor = true;
            this.btClrSend.Click += new System.EventHandler(this.btClrSend_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(462, 122);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 16);
            this.label10.TabIndex = 72;
            this.label10.Text = "HEX显示:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(462, 296);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 16);
            this.label12.TabIndex = 73;
            this.label12.Text = "ASCII显示:";
            // 
            // btAsciiSend
            // 
            this.btAsciiSend.Location = new System.Drawing.Point(379, 468);
            this.btAsciiSend.Name = "btAsciiSend";
            this.btAsciiSend.Size = new System.Drawing.Size(75, 40);
            this.btAsciiSend.TabIndex = 74;
            this.btAsciiSend.Text = "ASCII发送";
            this.btAsciiSend.UseVisualStyleBackColor = true;
            this.btAsciiSend.Click += new System.EventHandler(this.btAsciiSend_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(25, 217);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 16);
            this.checkBox1.TabIndex = 75;
            this.checkBox1.Text = "繁体BIG5编码";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btComTest
            // 
            this.btComTest.Location = new System.Drawing.Point(556, 78);
            this.btComTest.Name = "btComTest";
            this.btComTest.Size = new System.Drawing.Size(75, 23);
            this.btComTest.TabIndex = 76;
            this.btComTest.Text = "通讯测试包";
            this.btComTest.UseVisualStyleBackColor = true;
            this.btComTest.Click += new System.EventHandler(this.btComTest_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tBPort);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tBIPAddr);
            this.panel1.Location = new System.Drawing.Point(165, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(532, 29);
            this.panel1.TabIndex = 77;
            this.panel1.Visible = false;
            // 
            // tBPort
            // 
            this.tBPort.Location = new System.Drawing.Point(180, 0);
            this.tBPort.MaxLength = 5;
            this.tBPort.Name = "tBPort";
            this.tBPort.Size = new System.Drawing.Size(55, 21);
            this.tBPort.TabIndex = 9;
            this.tBPort.Text = "9100";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(145, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "Port";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "IP";
            // 
            // tBIPAddr
            // 
            this.tBIPAddr.Location = new System.Drawing.Point(26, 0);
            this.tBIPAddr.MaxLength = 15;
            this.tBIPAddr.Name = "tBIPAddr";
            this.tBIPAddr.Size = new System.Drawing.Size(100, 21);
            this.tBIPAddr.TabIndex = 0;
            this.tBIPAddr.Text = "192.168.1.87";
            // 
            // bt18xxISP
            // 
            this.bt18xxISP.Location = new System.Drawing.Point(25, 388);
            this.bt18xxISP.Name = "bt18xxISP";
            this.bt18xxISP.Size = new System.Drawing.Size(119, 23);
            this.bt18xxISP.TabIndex = 78;
            this.bt18xxISP.Text = "18xx_ISP";
            this.bt18xxISP.UseVisualStyleBackColor = true;
            this.bt18xxISP.Click += new System.EventHandler(this.bt18xxISP_Click);
            // 
            // btGen18xxBoot
            // 
            this.btGen18xxBoot.Location = new System.Drawing.Point(25, 417);
            this.btGen18xxBoot.Name = "btGen18xxBoot";
            this.btGen18xxBoot.Size = new System.Drawing.Size(119, 23);
            this.btGen18xxBoot.TabIndex = 79;
            this.btGen18xxBoot.Text = "生成18xx BOOT";
            this.btGen18xxBoot.UseVisualStyleBackColor = true;
            this.btGen18xxBoot.Click += new System.EventHandler(this.btGen18xxBoot_Click);
            // 
            // btTestCodepage
            // 
            this.btTestCodepage.Location = new System.Drawing.Point(379, 47);
            this.btTestCodepage.Name = "btTestCodepage";
            this.btTestCodepage.Size = new System.Drawing.Size(88, 23);
            this.btTestCodepage.TabIndex = 80;
            this.btTestCodepage.Text = "codepage测试";
            this.btTestCodepage.UseVisualStyleBackColor = true;
            this.btTestCodepage.Click += new System.EventHandler(this.btTestCodepage_Click);
            // 
            // btMulTcpPrint
            // 
            this.btMulTcpPrint.Location = new System.Drawing.Point(556, 110);
            this.btMulTcpPrint.Name = "btMulTcpPrint";
            this.btMulTcpPrint.Size = new System.Drawing.Size(75, 23);
            this.btMulTcpPrint.TabIndex = 81;
            this.btMulTcpPrint.Text = "多线程打印";
            this.btMulTcpPrint.UseVisualStyleBackColor = true;
            this.btMulTcpPrint.Click += new System.EventHandler(this.btMulTcpPrint_Click);
            // 
            // btShowUnicode
            // 
            this.btShowUnicode.Location = new System.Drawing.Point(25, 268);
            this.btShowUnicode.Name = "btShowUnicode";
            this.btShowUnicode.Size = new System.Drawing.Size(119, 23);
            this.btShowUnicode.TabIndex = 82;
            this.btShowUnicode.Text = "Unicode转cp";
            this.btShowUnicode.UseVisualStyleBackColor = true;
            this.btShowUnicode.Visible = false;
            this.btShowUnicode.Click += new System.EventHandler(this.btShowUnicode_Click);
            // 
            // btShowCP
            // 
            this.btShowCP.Location = new System.Drawing.Point(25, 295);
            this.btShowCP.Name = "btShowCP";
            this.btShowCP.Size = new System.Drawing.Size(119, 23);
            this.btShowCP.TabIndex = 83;
            this.btShowCP.Text = "显示codepage";
            this.btShowCP.UseVisualStyleBackColor = true;
            this.btShowCP.Visible = false;
            this.btShowCP.Click += new System.EventHandler(this.btShowCP_Click);
            // 
            // btEncrypt
            // 
            this.btEncrypt.Location = new System.Drawing.Point(556, 47);
            this.btEncrypt.Name = "btEncrypt";
            this.btEncrypt.Size = new System.Drawing.Size(75, 23);
            this.btEncrypt.TabIndex = 84;
            this.btEncrypt.Text = "加密";
            this.btEncrypt.UseVisualStyleBackColor = true;
            this.btEncrypt.Click += new System.EventHandler(this.btEncrypt_Click);
            // 
            // btJISGBK
            // 
            this.btJISGBK.Location = new System.Drawing.Point(475, 47);
            this.btJISGBK.Name = "btJISGBK";
            this.btJISGBK.Size = new System.Drawing.Size(75, 23);
            this.btJISGBK.TabIndex = 85;
            this.btJISGBK.Text = "日文转编码";
            this.btJISGBK.UseVisualStyleBackColor = true;
            this.btJISGBK.Click += new System.EventHandler(this.btJISGBK_Click);
            // 
            // btCP
            // 
            this.btCP.Location = new System.Drawing.Point(637, 47);
            this.btCP.Name = "btCP";
            this.btCP.Size = new System.Drawing.Size(75, 23);
            this.btCP.TabIndex = 86;
            this.btCP.Text = "codepage";
            this.btCP.UseVisualStyleBackColor = true;
            this.btCP.Click += new System.EventHandler(this.btCP_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(637, 78);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 87;
            this.button6.Text = "韩文";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(510, 468);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 40);
            this.button9.TabIndex = 88;
            this.button9.Text = "复制所有";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(637, 107);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 23);
            this.button11.TabIndex = 89;
            this.button11.Text = "日文";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click_1);
            // 
            // btEUCGBK
            // 
            this.btEUCGBK.Location = new System.Drawing.Point(475, 78);
            this.btEUCGBK.Name = "btEUCGBK";
            this.btEUCGBK.Size = new System.Drawing.Size(75, 23);
            this.btEUCGBK.TabIndex = 90;
            this.btEUCGBK.Text = "韩文转编码";
            this.btEUCGBK.UseVisualStyleBackColor = true;
            this.btEUCGBK.Click += new System.EventHandler(this.btEUCGBK_Click);
            // 
            // lbSendCount
            // 
            this.lbSendCount.AutoSize = true;
            this.lbSendCount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSendCount.Location = new System.Drawing.Point(58, 468);
            this.lbSendCount.Name = "lbSendCount";
            this.lbSendCount.Size = new System.Drawing.Size(16, 16);
            this.lbSendCount.TabIndex = 92;
            this.lbSendCount.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(4, 468);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 16);
            this.label13.TabIndex = 91;
            this.label13.Text = "发送:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(726, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 93;
            this.label9.Text = "DSR:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(726, 70);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 94;
            this.label14.Text = "CTS:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(726, 90);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 95;
            this.label15.Text = "DCD:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(726, 110);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 12);
            this.label16.TabIndex = 96;
            this.label16.Text = "RI:";
            // 
            // lbRI
            // 
            this.lbRI.AutoSize = true;
            this.lbRI.Location = new System.Drawing.Point(764, 110);
            this.lbRI.Name = "lbRI";
            this.lbRI.Size = new System.Drawing.Size(23, 12);
            this.lbRI.TabIndex = 100;
            this.lbRI.Text = "OFF";
            // 
            // lbDCD
            // 
            this.lbDCD.AutoSize = true;
            this.lbDCD.Location = new System.Drawing.Point(764, 90);
            this.lbDCD.Name = "lbDCD";
            this.lbDCD.Size = new System.Drawing.Size(23, 12);
            this.lbDCD.TabIndex = 99;
            this.lbDCD.Text = "OFF";
            // 
            // lbCTS
            // 
            this.lbCTS.AutoSize = true;
            this.lbCTS.Location = new System.Drawing.Point(764, 70);
            this.lbCTS.Name = "lbCTS";
            this.lbCTS.Size = new System.Drawing.Size(23, 12);
            this.lbCTS.TabIndex = 98;
            this.lbCTS.Text = "OFF";
            // 
            // lbDSR
            // 
            this.lbDSR.AutoSize = true;
            this.lbDSR.Location = new System.Drawing.Point(764, 50);
            this.lbDSR.Name = "lbDSR";
            this.lbDSR.Size = new System.Drawing.Size(23, 12);
            this.lbDSR.TabIndex = 97;
            this.lbDSR.Text = "OFF";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(217, 110);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(75, 23);
            this.button13.TabIndex = 101;
            this.button13.Text = "ASCII码";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click_1);
            // 
            // BtBoot
            // 
            this.BtBoot.Location = new System.Drawing.Point(105, 468);
            this.BtBoot.Name = "BtBoot";
            this.BtBoot.Size = new System.Drawing.Size(75, 40);
            this.BtBoot.TabIndex = 102;
            this.BtBoot.Text = "BOOT";
            this.BtBoot.UseVisualStyleBackColor = true;
            this.BtBoot.Click += new System.EventHandler(this.BtBoot_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(298, 110);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(75, 23);
            this.button15.TabIndex = 103;
            this.button15.Text = "读取字库";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(381, 110);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(75, 23);
            this.button18.TabIndex = 104;
            this.button18.Text = "转图片";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click_1);
            // 
            // tBRefHex
            // 
            this.tBRefHex.AcceptsReturn = true;
            this.tBRefHex.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.tBRefHex.Location = new System.Drawing.Point(150, 312);
            this.tBRefHex.Multiline = true;
            this.tBRefHex.Name = "tBRefHex";
            this.tBRefHex.ReadOnly = true;
            this.tBRefHex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tBRefHex.Size = new System.Drawing.Size(310, 150);
            this.tBRefHex.TabIndex = 105;
            // 
            // btMakeApp
            // 
            this.btMakeApp.Location = new System.Drawing.Point(25, 446);
            this.btMakeApp.Name = "btMakeApp";
            this.btMakeApp.Size = new System.Drawing.Size(119, 23);
            this.btMakeApp.TabIndex = 106;
            this.btMakeApp.Text = "Make APP";
            this.btMakeApp.UseVisualStyleBackColor = true;
            this.btMakeApp.Click += new System.EventHandler(this.btMakeApp_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(884, 516);
            this.Controls.Add(this.btMakeApp);
            this.Controls.Add(this.tBRefHex);
            this.Controls.Add(this.button18);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.BtBoot);
            this.Controls.Add(this.button13);
            this.Controls.Add(this.lbRI);
            this.Controls.Add(this.lbDCD);
            this.Controls.Add(this.lbCTS);
            this.Controls.Add(this.lbDSR);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lbSendCount);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btEUCGBK);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.btCP);
            this.Controls.Add(this.btJISGBK);
            this.Controls.Add(this.btEncrypt);
            this.Controls.Add(this.btShowCP);
            this.Controls.Add(this.btShowUnicode);
            this.Controls.Add(this.btMulTcpPrint);
            this.Controls.Add(this.btTestCodepage);
            this.Controls.Add(this.btGen18xxBoot);
            this.Controls.Add(this.bt18xxISP);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btComTest);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btAsciiSend);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btClrSend);
            this.Controls.Add(this.tbRecASCII);
            this.Controls.Add(this.btClrCount);
            this.Controls.Add(this.lbReadCount);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.button22);
            this.Controls.Add(this.button20);
            this.Controls.Add(this.button19);
            this.Controls.Add(this.btClrRec);
            this.Controls.Add(this.tbRecHex);
            this.Controls.Add(this.button17);
            this.Controls.Add(this.button16);
            this.Controls.Add(this.btSend);
            this.Controls.Add(this.tbSend);
            this.Controls.Add(this.button14);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.btMakeZiku);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cBStopBits);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cBDataBits);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cBParity);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxCOMPort);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cBBaudRate);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
