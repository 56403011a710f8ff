using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace UV518
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private StatusStrip statusStrip;
        private ToolStripMenuItem mbtnFile, mbtnNew, mbtnOpen, mbtnSave, mbtnExit, mbtnProgram, mbtnRead, mbtnWrite, mbtnPort,
            mbtnLanguage, mbtnCN, mbtnEN, mbtnHelp, mbtnAbout;
        private ToolStripButton tbtnNew, tbtnOpen, tbtnSave, tbtnRead, tbtnWrite, tbtnPort, tbtnAbout, tbtnMode;
        private ToolStripStatusLabel labFCC, labPort, labDate;
        public ToolStripStatusLabel labPortName;
        private Timer timer1;
        public SerialPort Comm;
        private TabControl tabControl;
        private TabPage tabPage1, tabPage2, tabPage3, tabPage4, tabPage5;
        private GroupBox GrpPassword, GrpStartSet, GrpPicture, GrpTXAllow, GrpBasic, GrpRadio, GrpRadioSet;
        private Panel P_PW_CN, P_PW_EN, P_START_CN, P_START_EN, P_BASIC_CN, P_BASIC_EN, P_CH_CN, P_CH_EN, P_DTMF_CN, P_DTMF_EN,
            P_RADIO_1_CN, P_RADIO_1_EN, P_FM_CN, P_FM_EN, P_LW_CN, P_LW_EN, P_MW_CN, P_MW_EN, P_SW_CN, P_SW_EN;
        private ListView listChannel;
        private TextBox txtRxFreq, txtTxFreq, txtDcsCode, textCHName, txtID, txtOld, txtNew, txtStart,
            txtDTMF1, txtDTMF2, txtDTMF3, txtDTMF4, txtDTMF5, txtDTMF6, txtDTMF7, txtDTMF8, txtDTMF9, txtDTMF10,
            txtDTMF11, txtDTMF12, txtDTMF13, txtDTMF14, txtDTMF15, txtDTMF16, txtKill, txtStun, txtWakeup;
        private ComboBox cboxRxSub, cboxTxSub, cboxPower, cboxTxLimit, cboxBand, cboxScan, cboxHopping, cboxDcsInput, cboxScramble,
            cboxVoice, cboxBeep, cboxRoger, cboxCHName, cboxTXPRI, cboxNR, cboxDualStandby, cboxFreqStep, cboxSQ, cboxTR,
            cboxGPS, cboxBluetooth, cboxLight, cboxTLock, cboxTOT, cboxVOXLevel, cboxVOXDelay, cboxModeA, cboxModeB,
            cboxAPOOnOff, cboxRange, cboxNOAA, cboxDualDisplay, cboxTestMode, cboxTail, cboxVOX, cboxLock, cboxRXRecord,
            cboxTXRecord, cboxDetBand, cboxScanDIR, cboxScanMode, cboxScanCH, cboxScanTimer, cboxAMFM, cboxRadioMode, cboxUTC,
            cboxFS1L, cboxFS1S, cboxFS2L, cboxFS2S, cboxFS3L, cboxFS3S, cboxStepFM, cboxStepLW, cboxStepMW, cboxStepSW,
            cboxSendDelay, cboxSendInterval, cboxSendMode, cboxSendSelect, cboxDTMFDis, cboxSendDuration;
        private CheckBox chboxDSP, chboxDST, chboxStartTone, chboxPwChange, CH174, CH240, CH320, CH480;
        private NumericUpDown numToneFreq, numRangeA, numRangeB, numGPSBaudrate, numX, numY, numQCH1, numQCH2, numQCH3, numQCH4,
            numQCH5, numQCH6, numHour, numMinute, numSecond, numFMFreq, numLWFreq, numMWFreq, numSWFreq, numDTMFGain, numDecodeTH;
        private Button BtnOpenPIC, BtnWritePIC;
        private PictureBox picBoot;

        private const string CTCSS = "67.0 69.3 71.9 74.4 77.0 79.7 82.5 85.4 88.5 91.5 94.8 97.4 100.0 103.5 107.2 110.9 114.8 " +
            "118.8 123.0 127.3 131.8 136.5 141.3 146.2 151.4 156.7 159.8 162.2 165.5 167.9 171.3 173.8 177.3 179.9 183.5 186.2 " +
            "189.9 192.8 196.6 199.5 203.5 206.5 210.7 218.1 225.7 229.1 233.6 241.8 250.3 254.1";
        private const string DCS = "023 025 026 031 032 036 043 047 051 053 054 065 071 072 073 074 114 115 116 122 125 131 132 " +
            "134 143 145 152 155 156 162 165 172 174 205 212 223 225 226 243 244 245 246 251 252 255 261 263 265 266 271 274 306 " +
            "311 315 325 331 332 343 346 351 356 364 365 371 411 412 413 423 431 432 445 446 452 454 455 462 464 465 466 503 506 " +
            "516 523 526 532 546 565 606 612 624 627 631 632 654 662 664 703 712 723 731 732 734 743 754";

        private static T Put<T>(Control parent, T c, int x, int y, int w, int h) where T : Control
        {
            c.SetBounds(x, y, w, h);
            parent.Controls.Add(c);
            return c;
        }

        private static ComboBox Cbox(params string[] items)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Items.AddRange(items);
            c.SelectedIndex = 0;
            return c;
        }

        private static string[] Nums(string first, int from, int to, string unit)
        {
            string[] s = new string[to - from + (first == null ? 1 : 2)];
            int n = 0;
            if (first != null) s[n++] = first;
            for (int i = from; i <= to; i++) s[n++] = i.ToString() + unit;
            return s;
        }

        private static NumericUpDown Num(decimal min, decimal max)
        {
            NumericUpDown n = new NumericUpDown();
            n.Minimum = min;
            n.Maximum = max;
            return n;
        }

        private static TextBox Txt(int max)
        {
            TextBox t = new TextBox();
            t.MaxLength = max;
            return t;
        }

        private static ToolStripMenuItem MenuOf(string text, EventHandler click, params ToolStripItem[] items)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(text, null, click);
            m.DropDownItems.AddRange(items);
            return m;
        }

        // Lays the controls on a grid of cols columns, each cell a label of width lw and its control; the labels of
        // each language go into their own panel behind the controls.
        private static void Area(Control parent, Panel cn, Panel en, int x, int y, int cols, int cw, int lw, string textCN,
            string textEN, params Control[] ctrls)
        {
            string[] tc = textCN.Split('|'), te = textEN.Split('|');
            int rows = (ctrls.Length + cols - 1) / cols;
            for (int i = 0; i < ctrls.Length; i++)
            {
                int cx = (i % cols) * cw, cy = (i / cols) * 27;
                Put(parent, ctrls[i], x + cx + lw, y + cy, cw - lw - 12, 22);
                Put(cn, new Label(), cx, cy + 3, lw, 20).Text = tc[i];
                Put(en, new Label(), cx, cy + 3, lw, 20).Text = te[i];
            }
            Put(parent, cn, x, y, cols * cw, rows * 27).Visible = false;
            Put(parent, en, x, y, cols * cw, rows * 27);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            string[] offOn = { "Off", "On" };
            string[] keys = { "Undefined", "Monitor", "Freq detect", "Off-net/Reverse", "Quick CH", "Local alarm",
                "Remote alarm", "Weather", "Send tone", "Roger tone", "GPS", "Manual record" };

            mbtnNew = new ToolStripMenuItem("New", null, mbtnNew_Click);
            mbtnOpen = new ToolStripMenuItem("Open", null, mbtnOpen_Click);
            mbtnSave = new ToolStripMenuItem("Save", null, mbtnSave_Click);
            mbtnExit = new ToolStripMenuItem("Exit", null, mbtnExit_Click);
            mbtnRead = new ToolStripMenuItem("Read", null, mbtnRead_Click);
            mbtnWrite = new ToolStripMenuItem("Write", null, mbtnWrite_Click);
            mbtnPort = new ToolStripMenuItem("Port", null, mbtnPort_Click);
            mbtnCN = new ToolStripMenuItem("中文", null, mbtnCN_Click);
            mbtnEN = new ToolStripMenuItem("English", null, mbtnEN_Click);
            mbtnAbout = new ToolStripMenuItem("About", null, mbtnAbout_Click);
            mbtnFile = MenuOf("File(F)", null, mbtnNew, mbtnOpen, mbtnSave, mbtnExit);
            mbtnProgram = MenuOf("Program(P)", null, mbtnRead, mbtnWrite, mbtnPort);
            mbtnLanguage = MenuOf("Language(L)", null, mbtnCN, mbtnEN);
            mbtnHelp = MenuOf("Help", null, mbtnAbout);
            menuStrip = new MenuStrip();
            menuStrip.Items.AddRange(new ToolStripItem[] { mbtnFile, mbtnProgram, mbtnLanguage, mbtnHelp });
            menuStrip.ItemClicked += menuStrip_ItemClicked;

            tbtnNew = new ToolStripButton("New", null, tbtnNew_Click);
            tbtnOpen = new ToolStripButton("Open", null, tbtnOpen_Click);
            tbtnSave = new ToolStripButton("Save", null, tbtnSave_Click);
            tbtnRead = new ToolStripButton("Read", null, tbtnRead_Click);
            tbtnWrite = new ToolStripButton("Write", null, tbtnWrite_Click);
            tbtnPort = new ToolStripButton("Port", null, tbtnPort_Click);
            tbtnAbout = new ToolStripButton("About", null, tbtnAbout_Click);
            tbtnMode = new ToolStripButton("Normal mode", null, tbtnMode_Click);
            toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { tbtnNew, tbtnOpen, tbtnSave, new ToolStripSeparator(), tbtnRead,
                tbtnWrite, tbtnPort, tbtnMode, new ToolStripSeparator(), tbtnAbout });
            toolStrip.ItemClicked += toolStrip_ItemClicked;

            labFCC = new ToolStripStatusLabel("Certification mode:");
            labPort = new ToolStripStatusLabel("Port:");
            labPortName = new ToolStripStatusLabel();
            labDate = new ToolStripStatusLabel();
            labDate.Spring = true;
            labDate.TextAlign = ContentAlignment.MiddleRight;
            statusStrip = new StatusStrip();
            statusStrip.Items.AddRange(new ToolStripItem[] { labFCC, labPort, labPortName, labDate });
            statusStrip.ItemClicked += statusStrip_ItemClicked;

            timer1 = new Timer(components);
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            Comm = new SerialPort(components);
            Comm.BaudRate = 57600;
            Comm.ReadTimeout = 2000;
            labPortName.Text = Comm.PortName;

            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            tabPage1 = new TabPage("Channel");
            tabPage2 = new TabPage("Basic settings 1");
            tabPage3 = new TabPage("Basic settings 2");
            tabPage4 = new TabPage("DTMF");
            tabPage5 = new TabPage("Radio settings");
            tabControl.TabPages.AddRange(new TabPage[] { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5 });

            // Channel list: column edges at 81, 181, 261, 361, 441, 501, 581, 641, 701, 761, 841, 941, 1001, 1121.
            P_CH_CN = new Panel();
            P_CH_EN = new Panel();
            listChannel = new ListView();
            listChannel.View = View.Details;
            listChannel.FullRowSelect = true;
            listChannel.GridLines = true;
            listChannel.HideSelection = false;
            listChannel.MultiSelect = false;
            listChannel.SmallImageList = new ImageList(components);
            listChannel.SmallImageList.ImageSize = new Size(1, 23);
            // Mono makes the header as high as the font plus 5 px; this font puts the first row 24 px down as on Windows.
            if (Type.GetType("Mono.Runtime") != null) listChannel.Font = new Font(listChannel.Font.FontFamily, 11.75f);
            int[] widths = { 21, 60, 100, 80, 100, 80, 60, 80, 60, 60, 60, 80, 100, 60, 120 };
            string[] headCN = "|信道|接收频率|接收亚音|发射频率|发射亚音|功率|忙锁|带宽|扫描|加密|DCS类型|加密码|扰频|信道名称".Split('|');
            string[] headEN = "|CH|RX Freq|RX CTC/DCS|TX Freq|TX CTC/DCS|Power|Busy lock|Band|Scan|Encrypt|DCS type|Code|Scramble|Name".Split('|');
            for (int i = 0, x = 0; i < 15; x += widths[i], i++)
            {
                listChannel.Columns.Add("", widths[i]);
                Put(P_CH_CN, new Label(), x + 2, 5, widths[i] - 4, 18).Text = headCN[i];
                Put(P_CH_EN, new Label(), x + 2, 5, widths[i] - 4, 18).Text = headEN[i];
            }
            Put(tabPage1, P_CH_CN, 5, 5, 1140, 24).Visible = false;
            Put(tabPage1, P_CH_EN, 5, 5, 1140, 24);
            Put(tabPage1, listChannel, 3, 3, 1144, 560);
            listChannel.MouseUp += listChannel_MouseUp;
            listChannel.MouseDown += listChannel_MouseDown;
            listChannel.MouseCaptureChanged += listChannel_MouseCaptureChanged;

            txtRxFreq = Txt(9);
            txtTxFreq = Txt(9);
            txtDcsCode = Txt(8);
            textCHName = Txt(10);
            txtRxFreq.KeyPress += txtRxFreq_KeyPress;
            string[] ctc = CTCSS.Split(' '), dcs = DCS.Split(' '), tones = new string[1 + ctc.Length + 2 * dcs.Length];
            tones[0] = None[1];
            ctc.CopyTo(tones, 1);
            for (int i = 0; i < dcs.Length; i++)
            {
                tones[1 + ctc.Length + i] = "D" + dcs[i] + "N";
                tones[1 + ctc.Length + dcs.Length + i] = "D" + dcs[i] + "I";
            }
            cboxRxSub = Cbox(tones);
            cboxTxSub = Cbox(tones);
            cboxRxSub.DropDownStyle = cboxTxSub.DropDownStyle = ComboBoxStyle.DropDown;
            cboxPower = Cbox(PowerItem[2], PowerItem[3]);
            cboxTxLimit = Cbox(BusyLock[3], BusyLock[4], BusyLock[5]);
            cboxBand = Cbox(BandItem[2], BandItem[3]);
            cboxScan = Cbox(ScanAdd[2], ScanAdd[3]);
            cboxHopping = Cbox(Encrypt[4], Encrypt[5], Encrypt[6], Encrypt[7]);
            cboxDcsInput = Cbox(DcsStandard[3], DcsStandard[4], DcsStandard[5]);
            cboxScramble = Cbox(Nums(null, 0, 8, ""));
            Control[] editors = { txtRxFreq, cboxRxSub, txtTxFreq, cboxTxSub, cboxPower, cboxTxLimit, cboxBand, cboxScan,
                cboxHopping, cboxDcsInput, txtDcsCode, cboxScramble, textCHName };
            // Mono draws a ListView's own item area over its ordinary children; the children it adds itself stay on top.
            System.Reflection.MethodInfo addImplicit = typeof(Control.ControlCollection).GetMethod("AddImplicit",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            for (int i = 0; i < editors.Length; i++)
            {
                editors[i].Visible = false;
                editors[i].Tag = 2 + i;
                editors[i].Font = Font;
                editors[i].VisibleChanged += Editor_VisibleChanged;
                if (addImplicit != null) addImplicit.Invoke(listChannel.Controls, new object[] { editors[i] });
                else listChannel.Controls.Add(editors[i]);
            }

            // Basic settings 1
            GrpPassword = Put(tabPage2, new GroupBox(), 10, 10, 380, 140);
            GrpPassword.Text = "ID and password";
            GrpStartSet = Put(tabPage2, new GroupBox(), 10, 160, 380, 90);
            GrpStartSet.Text = "Start-up settings";
            GrpTXAllow = Put(tabPage2, new GroupBox(), 10, 260, 380, 80);
            GrpTXAllow.Text = "Release TX limit";
            GrpPicture = Put(tabPage2, new GroupBox(), 410, 10, 300, 200);
            GrpPicture.Text = "Boot picture edit";
            txtID = Txt(16);
            txtOld = Txt(6);
            txtNew = Txt(6);
            txtNew.ReadOnly = true;
            chboxPwChange = new CheckBox();
            txtStart = Txt(32);
            chboxStartTone = new CheckBox();
            Area(GrpPassword, P_PW_CN = new Panel(), P_PW_EN = new Panel(), 10, 22, 1, 360, 130,
                "本机ID|密码|修改密码|新密码", "Radio ID|Password|Change password|New password", txtID, txtOld, chboxPwChange, txtNew);
            Area(GrpStartSet, P_START_CN = new Panel(), P_START_EN = new Panel(), 10, 22, 1, 360, 130,
                "开机显示|开机提示音", "Start-up text|Start-up tone", txtStart, chboxStartTone);
            txtID.TextChanged += txtID_TextChanged;
            txtOld.TextChanged += txtOld_TextChanged;
            txtNew.TextChanged += txtNew_TextChanged;
            txtStart.TextChanged += txtStart_TextChanged;
            chboxPwChange.CheckedChanged += chboxPwChange_CheckedChanged;
            CheckBox[] bands = { CH174 = new CheckBox(), CH240 = new CheckBox(), CH320 = new CheckBox(), CH480 = new CheckBox() };
            string[] bandText = { "174-240", "240-320", "320-480", "480-560" };
            for (int i = 0; i < 4; i++) Put(GrpTXAllow, bands[i], 10 + i * 90, 30, 85, 22).Text = bandText[i];
            BtnOpenPIC = Put(GrpPicture, new Button(), 10, 160, 90, 28);
            BtnOpenPIC.Text = "Import";
            BtnOpenPIC.Click += BtnOpenPIC_Click;
            BtnWritePIC = Put(GrpPicture, new Button(), 110, 160, 90, 28);
            BtnWritePIC.Text = "Write";
            BtnWritePIC.Click += BtnWritePIC_Click;
            picBoot = Put(GrpPicture, new PictureBox(), 20, 22, 256, 128);
            picBoot.SizeMode = PictureBoxSizeMode.StretchImage;
            picBoot.BorderStyle = BorderStyle.FixedSingle;

            // Basic settings 2
            GrpBasic = Put(tabPage3, new GroupBox(), 10, 10, 1130, 440);
            GrpBasic.Text = "Basic settings";
            Area(GrpBasic, P_BASIC_CN = new Panel(), P_BASIC_EN = new Panel(), 10, 22, 4, 278, 128,
                "DSP降噪|DST|语音提示|按键音|结束音|信道显示|发射优先|降噪|双守|频率步进|静噪等级|转发|GPS|蓝牙|背光时间|自动键锁|" +
                "发射限时|声控等级|声控延时|单音频率|A段模式|B段模式|自动关机|范围|范围A|范围B|天气预报|双显示|测试模式|尾音消除|声控|" +
                "键盘锁|接收录音|发射录音|检测频段|扫描方向|扫描模式|扫描返回|扫描时间|GPS波特率|时区|X偏移|Y偏移|侧键1短按|侧键1长按|" +
                "侧键2短按|侧键2长按|侧键3短按|侧键3长按|快捷信道1|快捷信道2|快捷信道3|快捷信道4|快捷信道5|快捷信道6|小时|分钟|秒",
                "DSP|DST|Voice prompt|Key beep|Roger|CH display|TX priority|Noise reduction|Dual standby|Freq step|Squelch|" +
                "Repeater|GPS|Bluetooth|Backlight|Auto key lock|TOT|VOX level|VOX delay|Tone freq (Hz)|Mode A|Mode B|" +
                "Auto power off|Range|Range A|Range B|NOAA|Dual display|Test mode|Tail tone|VOX|Key lock|RX record|TX record|" +
                "Detect band|Scan direction|Scan mode|Scan return|Scan time|GPS baud rate|Time zone|Offset X|Offset Y|" +
                "Key 1 short|Key 1 long|Key 2 short|Key 2 long|Key 3 short|Key 3 long|Quick CH 1|Quick CH 2|Quick CH 3|" +
                "Quick CH 4|Quick CH 5|Quick CH 6|Hours|Minutes|Seconds",
                chboxDSP = new CheckBox(), chboxDST = new CheckBox(), cboxVoice = Cbox(offOn), cboxBeep = Cbox(offOn),
                cboxRoger = Cbox("Off", "Roger 1", "Roger 2", "Send ID", "Send GPS"), cboxCHName = Cbox("CH number", "CH name"),
                cboxTXPRI = Cbox("Edit", "Busy"), cboxNR = Cbox(offOn), cboxDualStandby = Cbox(offOn),
                cboxFreqStep = Cbox("2.5K", "5K", "6.25K", "10K", "12.5K", "20K", "25K", "50K"), cboxSQ = Cbox(Nums(null, 0, 9, "")),
                cboxTR = Cbox("Off", "Off-net", "Reverse"), cboxGPS = Cbox(offOn), cboxBluetooth = Cbox(offOn),
                cboxLight = Cbox(Nums("Off", 1, 42, "")), cboxTLock = Cbox(Nums("Off", 1, 42, "")), cboxTOT = Cbox(Nums("Off", 1, 42, "")),
                cboxVOXLevel = Cbox(Nums(null, 0, 9, "")), cboxVOXDelay = Cbox(Nums(null, 0, 9, "")), numToneFreq = Num(0, 65535),
                cboxModeA = Cbox("CH mode", "Freq mode"), cboxModeB = Cbox("CH mode", "Freq mode"), cboxAPOOnOff = Cbox(offOn),
                cboxRange = Cbox("1", "2"), numRangeA = Num(1, 65536), numRangeB = Num(1, 65536), cboxNOAA = Cbox(offOn),
                cboxDualDisplay = Cbox(offOn), cboxTestMode = Cbox(offOn), cboxTail = Cbox(offOn), cboxVOX = Cbox(offOn),
                cboxLock = Cbox(offOn), cboxRXRecord = Cbox(offOn), cboxTXRecord = Cbox(offOn), cboxDetBand = Cbox(Nums(null, 1, 4, "")),
                cboxScanDIR = Cbox("Up", "Down"), cboxScanMode = Cbox("Time mode", "Carrier mode", "Search mode"),
                cboxScanCH = Cbox("Return to start CH", "Stay on current CH"), cboxScanTimer = Cbox("5s", "10s", "15s", "20s"),
                numGPSBaudrate = Num(int.MinValue, int.MaxValue), cboxUTC = Cbox(Nums(null, -12, 12, "")), numX = Num(0, 255),
                numY = Num(0, 255), cboxFS1S = Cbox(keys), cboxFS1L = Cbox(keys), cboxFS2S = Cbox(keys), cboxFS2L = Cbox(keys),
                cboxFS3S = Cbox(keys), cboxFS3L = Cbox(keys), numQCH1 = Num(1, 999), numQCH2 = Num(1, 999), numQCH3 = Num(1, 999),
                numQCH4 = Num(1, 999), numQCH5 = Num(1, 999), numQCH6 = Num(1, 999), numHour = Num(0, 9999),
                numMinute = Num(0, 99), numSecond = Num(0, 99));

            // DTMF
            Area(tabPage4, P_DTMF_CN = new Panel(), P_DTMF_EN = new Panel(), 10, 10, 3, 370, 120,
                "DTMF码1|DTMF码2|DTMF码3|DTMF码4|DTMF码5|DTMF码6|DTMF码7|DTMF码8|DTMF码9|DTMF码10|DTMF码11|DTMF码12|DTMF码13|" +
                "DTMF码14|DTMF码15|DTMF码16|遥毙|遥晕|激活|发送延时|发送间隔|发送模式|发送选择|DTMF显示|DTMF增益|解码门限|发送时长",
                "Code 1|Code 2|Code 3|Code 4|Code 5|Code 6|Code 7|Code 8|Code 9|Code 10|Code 11|Code 12|Code 13|Code 14|" +
                "Code 15|Code 16|Kill|Stun|Wake up|Send delay|Send interval|Send mode|Send select|DTMF display|DTMF gain|" +
                "Decode threshold|Send duration",
                txtDTMF1 = Txt(14), txtDTMF2 = Txt(14), txtDTMF3 = Txt(14), txtDTMF4 = Txt(14), txtDTMF5 = Txt(14), txtDTMF6 = Txt(14),
                txtDTMF7 = Txt(14), txtDTMF8 = Txt(14), txtDTMF9 = Txt(14), txtDTMF10 = Txt(14), txtDTMF11 = Txt(14),
                txtDTMF12 = Txt(14), txtDTMF13 = Txt(14), txtDTMF14 = Txt(14), txtDTMF15 = Txt(14), txtDTMF16 = Txt(14),
                txtKill = Txt(14), txtStun = Txt(14), txtWakeup = Txt(14), cboxSendDelay = Cbox(Nums(null, 1, 10, "00ms")),
                cboxSendInterval = Cbox(Nums(null, 1, 10, "0ms")), cboxSendMode = Cbox("Off", "TX begin", "TX end", "Begin and end"),
                cboxSendSelect = Cbox(Nums(null, 1, 16, "")), cboxDTMFDis = Cbox(offOn), numDTMFGain = Num(0, 127),
                numDecodeTH = Num(0, 63), cboxSendDuration = Cbox(Nums(null, 1, 10, "0ms")));

            TextBox[] codes = { txtDTMF1, txtDTMF2, txtDTMF3, txtDTMF4, txtDTMF5, txtDTMF6, txtDTMF7, txtDTMF8, txtDTMF9,
                txtDTMF10, txtDTMF11, txtDTMF12, txtDTMF13, txtDTMF14, txtDTMF15, txtDTMF16, txtKill, txtStun, txtWakeup };
            for (int i = 0; i < codes.Length; i++)
            {
                codes[i].Tag = i;
                codes[i].TextChanged += txtDTMF_TextChanged;
            }

            // Radio; the LW, MW and SW areas stay hidden.
            GrpRadio = Put(tabPage5, new GroupBox(), 10, 10, 600, 160);
            GrpRadio.Text = "Radio settings";
            GrpRadioSet = Put(tabPage5, new GroupBox(), 10, 180, 600, 80);
            GrpRadioSet.Text = "Settings";
            numFMFreq = Num(0, 6553.5m);
            numFMFreq.DecimalPlaces = 1;
            numFMFreq.Increment = 0.1m;
            Area(GrpRadio, P_FM_CN = new Panel(), P_FM_EN = new Panel(), 10, 22, 2, 290, 120, "FM步进|FM频率", "FM step|FM freq",
                cboxStepFM = Cbox("50K", "100K"), numFMFreq);
            Area(GrpRadio, P_LW_CN = new Panel(), P_LW_EN = new Panel(), 10, 49, 2, 290, 120, "LW步进|LW频率", "LW step|LW freq",
                cboxStepLW = Cbox("1K", "9K"), numLWFreq = Num(0, 65535));
            Area(GrpRadio, P_MW_CN = new Panel(), P_MW_EN = new Panel(), 10, 76, 2, 290, 120, "MW步进|MW频率", "MW step|MW freq",
                cboxStepMW = Cbox("9K", "10K"), numMWFreq = Num(0, 65535));
            Area(GrpRadio, P_SW_CN = new Panel(), P_SW_EN = new Panel(), 10, 103, 2, 290, 120, "SW步进|SW频率", "SW step|SW freq",
                cboxStepSW = Cbox("5K", "10K"), numSWFreq = Num(0, 65535));
            Control[] hidden = { P_LW_EN, P_MW_EN, P_SW_EN, cboxStepLW, numLWFreq, cboxStepMW, numMWFreq, cboxStepSW, numSWFreq };
            foreach (Control c in hidden) c.Visible = false;
            Area(GrpRadioSet, P_RADIO_1_CN = new Panel(), P_RADIO_1_EN = new Panel(), 10, 22, 2, 290, 120, "调制方式|收音机模式",
                "AM/FM|Radio mode", cboxAMFM = Cbox("FM", "AM"), cboxRadioMode = Cbox("Off", "Standby receive"));

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1160, 700);
            Controls.Add(tabControl);
            Controls.Add(toolStrip);
            Controls.Add(menuStrip);
            Controls.Add(statusStrip);
            MainMenuStrip = menuStrip;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Two-way radio programming tool";
            MouseClick += MainForm_MouseClick;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
