/*
 * Holds a complete radio memory image in bufAll and moves data between that image and the form's
 * controls and its 1001-row channel grid. SaveAllData drives the save path: SaveData packs the
 * settings controls into fixed bytes, and SaveAllChannel calls SaveSingle for each grid row, which
 * writes one 32-byte record at 0x1000 + row * 32. The check and format helpers validate and pad
 * the frequency and tone text typed into the grid. SetSubaudio and GetString turn buffer bytes
 * back into display text. The registry helpers keep the language choice between runs. The shared
 * state is bufAll, listChannel and Language.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Security.Cryptography;

namespace UV518
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Channel records start at 0x1000 and take 32 bytes for each of the 1001 rows, so they end
        /// at 0x1000 + 1001 * 32 = 0x8D20, inside this 36544-byte buffer; the constructor fills
        /// every byte with 0xff.
        /// </summary>
        public byte[] bufAll = new byte[36544];
        public byte[] bufOldPassWord = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        public byte[] bufNewPassWord = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        public bool flg_TXTChange = false;
        public bool flg_ChangePW = false;
        public bool flg_PortMode = true;
        private int editRow = -1;
        /// <summary>
        /// 0 selects Chinese text (SetSubaudio writes "无" for it); any other value gives the
        /// English text.
        /// </summary>
        public int Language = 1;
        private const string LanguageKey = "UV2520 Language";
        /// <summary>
        /// Each two-language table holds the Chinese entries first and the English ones after; the
        /// save code accepts either half, so a grid filled in either language encodes to the same
        /// bytes.
        /// </summary>
        public string[] None = { "无", "None" };
        public string[] On_Off = { "无", "开", "None", "On" };
        public string[] PowerItem = { "低", "高", "Low", "High" };
        public string[] BusyLock = { "无", "发射", "接收", "None", "Tx", "Rx" };
        public string[] BandItem = { "宽带", "窄带", "Wide", "Narrow" };
        public string[] ScanAdd = { "删除", "添加", "Del", "Add" };
        public string[] Encrypt = { "无", "1", "2", "3", "None", "1", "2", "3" };
        public string[] DcsStandard = { "无", "类型1", "类型2", "None", "Type 1", "Type 2" };
        /// <summary>
        /// Maps a 9-bit DCS code 0-511 to its label, the letter D plus the code as three octal
        /// digits.
        /// </summary>
        public string[] DCS_NO = new string[512];
        public OSInfo OS = new OSInfo();
        public ReadForm FormRead;
        public WriteForm FormWrite;
        // 0x30-0x5F: the settings of a new file
        public byte[] bufConfigInit = { 0x38, 0x14, 0x30, 0x05, 0x00, 0x04, 0x32, 0xd6, 0x06, 0x00, 0x00, 0x04, 0x00, 0x00, 0xe6, 0x03,
            0x40, 0x20, 0x00, 0x80, 0x25, 0x00, 0x00, 0x14, 0x00, 0x00, 0x02, 0x01, 0x05, 0x04, 0x00, 0x00,
            0x00, 0x00, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        // 0x70-0x8F: quick channels, time and the radio bands
        public byte[] bufConQCH = { 0x01, 0x00, 0x00, 0x00, 0x03, 0x00, 0x02, 0x00, 0x05, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x6b, 0x03, 0x00, 0x99, 0x00, 0x00, 0x13, 0x02, 0x00, 0xfc, 0x08, 0xff, 0xff, 0xff, 0xff };
        // 0xEE0-0xEEF: DTMF settings
        public byte[] bufDTMF = { 0x03, 0x02, 0x00, 0x00, 0x00, 0x40, 0x18, 0x02, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        // VFO-A on 145.00000 and VFO-B on 435.00000, no tones
        public byte[] bufVFOInit = { 0xa0, 0x40, 0xdd, 0x00, 0x00, 0x30, 0xa0, 0x40, 0xdd, 0x00, 0x00, 0x30, 0x00, 0x00, 0x00, 0x00,
            0x40, 0x00, 0x00, 0x00, 0x00, 0x00, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20,
            0xe0, 0xc1, 0x97, 0x02, 0x00, 0x30, 0xe0, 0xc1, 0x97, 0x02, 0x00, 0x30, 0x00, 0x00, 0x00, 0x00,
            0x40, 0x00, 0x00, 0x00, 0x00, 0x00, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };

        /// <summary>
        /// The DCS table is built before anything can decode tones, and the 0xff fill marks every
        /// byte of the image as empty before the grid rows exist.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Example: i = 19 is octal 23, so the label is "D023"; i = 511 gives "D777".
            for (int i = 0; i < 512; i++)
                DCS_NO[i] = "D" + Convert.ToString(i, 8).PadLeft(3, '0');
            for (int i = 0; i < bufAll.Length; i++)
                bufAll[i] = 0xff;
            listChannel.BeginUpdate();
            // Rows 0-998 show channels 1-999, row 999 is VFO-A and row 1000 is VFO-B, so a row
            // index is also the record index SaveSingle uses.
            for (int i = 0; i < 1001; i++)
            {
                ListViewItem item = new ListViewItem("");
                if (i < 999) item.SubItems.Add((i + 1).ToString());
                else if (i == 999) item.SubItems.Add("VFO-A");
                else item.SubItems.Add("VFO-B");
                // Columns 2-14 start blank, giving 15 subitems per row; SaveSingle reads up to
                // SubItems[14].
                for (int j = 2; j < 15; j++)
                    item.SubItems.Add("");
                listChannel.Items.Add(item);
            }
            listChannel.EndUpdate();
            SetPanel(false);
            // A stored value of "0" runs the same handler as the Chinese menu button; a missing
            // key returns an empty string and keeps the default language.
            if (ReadFromRegistry(LanguageKey) == "0") mbtnCN_Click(this, EventArgs.Empty);
            timer1.Start();
        }

        #region Properties

        /// <summary>
        /// Gives the selected row's number, which is row index + 1 for every row: channels 1-999,
        /// then 1000 for VFO-A and 1001 for VFO-B; returns 1 when no row is selected.
        /// </summary>
        public int Channelno
        {
            get
            {
                if (listChannel.SelectedItems.Count == 0)
                    return 1;
                else
                {
                    if (listChannel.SelectedItems[0].SubItems[1].Text == "VFO-A")
                        return 1000;
                    else if (listChannel.SelectedItems[0].SubItems[1].Text == "VFO-B")
                        return 1001;
                    else  return Convert.ToInt32(listChannel.SelectedItems[0].SubItems[1].Text);
                }
            }
        }
        /// <summary>
        /// Parses the number text of the first visible row; PositionControl subtracts it from
        /// Channelno to find the visible row offset.
        /// </summary>
        public int Topchannelno
        {
            get 
            {
                return Convert.ToInt32(listChannel.TopItem.SubItems[1].Text);
            }
        }

        #endregion
        /// <summary>
        /// Creates HKLM\software\&lt;name&gt; when it is absent and writes a string value that is
        /// also called &lt;name&gt;; any exception, such as missing write access to HKLM, is shown
        /// in a message box and not thrown.
        /// </summary>
        public void SaveToRegistry(string name, string value) //保存
        {
            try
            {  
                Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                if (!IsRegeditItemExist("software", name))
                {
                    localMachine.CreateSubKey("software\\" + name).Close();
                }
                Microsoft.Win32.RegistryKey key = localMachine.OpenSubKey("software\\" + name, true);
                key.SetValue(name, value);
                key.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// True when HKLM\&lt;subKey&gt; has a direct child key called &lt;name&gt;,
        /// ignoring case as the registry does.
        /// </summary>
        private bool IsRegeditItemExist(string subKey, string name)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey);
            foreach (string keyName in key.GetSubKeyNames())
            {
                if (keyName.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    key.Close();
                    return true;
                }
            }
            key.Close();
            return false;
        }
        /// <summary>
        /// Returns an empty string when the key is absent; otherwise it reads the value named like
        /// the key. If that value is missing, GetValue gives null and ToString throws; that and any
        /// other exception is thrown on to the caller.
        /// </summary>
        private string ReadFromRegistry(string name)
        {
            try
            {
                if (!IsRegeditItemExist("software", name))
                {
                    return string.Empty;
                }
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\" + name, true);
                // 存在读出原来内容
                string returnValue = key.GetValue(name).ToString();
                key.Close();
                return returnValue;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /***************Functions*******************/
        //两BYTE数组是否匹配
        public bool ArrayCompare(byte[] ar1,int offset1,byte[] ar2,int offset2,int length)
        {
            // Compares length bytes pair by pair and stops at the first difference; a length of
            // zero returns true, and an index past either array throws.
            for (int i = 0; i < length; i++)
            {
                if (ar1[offset1 + i] !=ar2[offset2 + i])
                    return false;
            }
            return true;
        }
        //求BYTE数组和
        public byte ArraySum(byte[] array, int offset, int length)
        {
            // Byte addition wraps modulo 256; for example 0xF0 + 0x20 leaves 0x10.
            byte sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum += array[offset + i];
            }
            return sum;
        }

        // 从BUF返回字符串
        public string GetString(byte[] a, int length)            // 获得字符串
        {
            // Reverses SaveCHName. A byte whose high nibble is F begins a two-byte code: its low
            // nibble gives the top 4 bits of a 12-bit index into HzChar.bufHz, and the next byte
            // gives the low 8 bits. Every other byte becomes the character with that code.
            string tmpstr = "";
            int ct = 0;
            for (int i = 0; i < length; i++)
            {
                if ((a[i] & 0xf0) == 0xf0)
                {
                    // hz
                    ct = (a[i] & 0x0f);
                    // Example: F1 23 gives index 0x123. A lead byte in the last position has no
                    // second byte and becomes a space.
                    ct <<= 8;
                    i++;
                    if (i < length)
                    {
                        ct += a[i];
                        tmpstr += HzChar.bufHz[ct];
                    }
                    else tmpstr += " ";
                }
                else
                {
                    tmpstr += (char)a[i];
                }
            }
            return tmpstr;
        }

        // 保存数据    
        public void SaveData()
        {
            int tmpcode = 0;
            // The DTMF block 0xEE0-0xEE7 takes one byte per control, using the list index or the
            // numeric value.
            bufAll[0xee0] = (byte)cboxSendDelay.SelectedIndex;
            bufAll[0xee1] = (byte)cboxSendInterval.SelectedIndex;
            bufAll[0xee2] = (byte)cboxSendMode.SelectedIndex;
            bufAll[0xee3] = (byte)cboxSendSelect.SelectedIndex;
            bufAll[0xee4] = (byte)cboxDTMFDis.SelectedIndex;
            bufAll[0xee5] = (byte)numDTMFGain.Value;
            bufAll[0xee6] = (byte)numDecodeTH.Value;
            bufAll[0xee7] = (byte)cboxSendDuration.SelectedIndex;
            // FC0
            if (chboxDSP.CheckState == CheckState.Checked) bufAll[0x30] = 1;
            else bufAll[0x30] = 0;
            // Byte 0x30 is built by shifting, so when done DSP is bit 7, DST bit 6, start tone bit
            // 5, voice bit 4, beep bit 3 and roger bits 2-0. Voice and beep must be 0 or 1 to stay
            // in their bit. Example: all boxes checked, voice 1, beep 1 and roger 5 give 0xF8 + 5
            // = 0xFD.
            bufAll[0x30] <<= 1;

            if (chboxDST.CheckState == CheckState.Checked) bufAll[0x30] += 1;
            bufAll[0x30] <<= 1;

            if (chboxStartTone.CheckState == CheckState.Checked) bufAll[0x30] += 1;
            bufAll[0x30] <<= 1;
            bufAll[0x30] += (byte)cboxVoice.SelectedIndex;
            bufAll[0x30] <<= 1;
            bufAll[0x30] += (byte)cboxBeep.SelectedIndex;
            bufAll[0x30] <<= 3;
            bufAll[0x30] += (byte)cboxRoger.SelectedIndex;
            // FC1
            bufAll[0x31] = (byte)(cboxCHName.SelectedIndex << 7);
            bufAll[0x31] += (byte)(cboxTXPRI.SelectedIndex << 6);
            bufAll[0x31] += (byte)(cboxNR.SelectedIndex << 5);
            bufAll[0x31] += (byte)(cboxDualStandby.SelectedIndex << 4);
            bufAll[0x31] += (byte)cboxFreqStep.SelectedIndex;
            // FC2
            bufAll[0x32] = (byte)(cboxSQ.SelectedIndex << 4);
            bufAll[0x32] += (byte)(cboxTR.SelectedIndex << 2);
            bufAll[0x32] += (byte)(cboxGPS.SelectedIndex << 1);
            bufAll[0x32] += (byte)cboxBluetooth.SelectedIndex;

            bufAll[0x33] = (byte)cboxLight.SelectedIndex;       // FC3
            bufAll[0x34] = (byte)cboxTLock.SelectedIndex;       // FC4
            bufAll[0x35] = (byte)cboxTOT.SelectedIndex;         // FC5
            // FC6
            bufAll[0x36] = (byte)(cboxVOXLevel.SelectedIndex << 4);
            bufAll[0x36] += (byte)cboxVOXDelay.SelectedIndex;
            // Multi-byte values here are little-endian, low byte first. Example: a tone frequency
            // of 1750 is 0x06D6, so 0x37 = 0xD6 and 0x38 = 0x06.
            tmpcode = (int)numToneFreq.Value;               // FC7.FC8
            bufAll[0x38] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x37] = (byte)(tmpcode & 0xff);
            bufAll[0x39] = (byte)cboxModeA.SelectedIndex;       // FC9
            bufAll[0x3a] = (byte)cboxModeB.SelectedIndex;       // FCA
            // Byte 0x3B: APO bit 7, range bits 6-5, NOAA bits 4-3 and dual display bit 2; bits 1-0
            // stay zero.
            bufAll[0x3b] = (byte)(cboxAPOOnOff.SelectedIndex << 7); // FCB           
            bufAll[0x3b] += (byte)(cboxRange.SelectedIndex << 5);
            bufAll[0x3b] += (byte)(cboxNOAA.SelectedIndex << 3);
            bufAll[0x3b] += (byte)(cboxDualDisplay.SelectedIndex << 2);
            // Each range number is stored one less than shown, so a control showing 1 stores
            // 0x0000 as a 16-bit little-endian value.
            tmpcode = (int)(numRangeA.Value - 1);           // FCC,FCD
            bufAll[0x3d] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x3c] = (byte)(tmpcode & 0xff);
            tmpcode = (int)(numRangeB.Value - 1);           // FCE,FCF
            bufAll[0x3f] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x3e] = (byte)(tmpcode & 0xff);

            // Byte 0x40: test mode bit 7, tail bit 6, VOX bit 5, lock bit 4, RX record bit 3, TX
            // record bit 2 and detection band in the low bits.
            bufAll[0x40] = (byte)(cboxTestMode.SelectedIndex << 7); // FD0
            bufAll[0x40] += (byte)(cboxTail.SelectedIndex << 6);
            bufAll[0x40] += (byte)(cboxVOX.SelectedIndex << 5);
            bufAll[0x40] += (byte)(cboxLock.SelectedIndex << 4);
            bufAll[0x40] += (byte)(cboxRXRecord.SelectedIndex << 3);
            bufAll[0x40] += (byte)(cboxTXRecord.SelectedIndex << 2);
            bufAll[0x40] += (byte)cboxDetBand.SelectedIndex;

            // Byte 0x41: scan direction bit 7, scan mode bits 6-5, scan channel bits 4-3 and scan
            // timer bits 2-0.
            bufAll[0x41] = (byte)(cboxScanDIR.SelectedIndex << 7); // FD1
            bufAll[0x41] += (byte)(cboxScanMode.SelectedIndex << 5);
            bufAll[0x41] += (byte)(cboxScanCH.SelectedIndex << 3);
            bufAll[0x41] += (byte)cboxScanTimer.SelectedIndex; //添加时间

            // Byte 0x42 gets bit 7 whenever the AM/FM index is not zero, the index itself in bits
            // 6-4, and the radio mode in bits 3-2. Example: index 2 gives 0x80 + 0x20 = 0xA0.
            if (cboxAMFM.SelectedIndex == 0) bufAll[0x42] = 0;
            else bufAll[0x42] = 1;
            bufAll[0x42] <<= 7;
            bufAll[0x42] += (byte)(cboxAMFM.SelectedIndex << 4);

            bufAll[0x42] += (byte)(cboxRadioMode.SelectedIndex << 2);
            // GPS波特率
            tmpcode = (int)numGPSBaudrate.Value;
            // The baud rate takes 32 bits, little-endian, in 0x43-0x46; for example 9600 = 0x2580
            // is stored as 80 25 00 00.
            bufAll[0x46] = (byte)((tmpcode >> 24) & 0xff);
            bufAll[0x45] = (byte)((tmpcode >> 16) & 0xff);
            bufAll[0x44] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x43] = (byte)(tmpcode & 0xff);

            bufAll[0x47] = (byte)cboxUTC.SelectedIndex;  // FD7 //UTC时差  

            // These casts keep only the low 8 bits, so a value above 255 wraps.
            bufAll[0x48] = (byte)numX.Value;             // FD8
            bufAll[0x49] = (byte)numY.Value;             // FD9
            bufAll[0x4a] = (byte)cboxFS1L.SelectedIndex;     // FDA
            bufAll[0x4b] = (byte)cboxFS1S.SelectedIndex;     // FDB
            bufAll[0x4c] = (byte)cboxFS2L.SelectedIndex;     // FDC
            bufAll[0x4d] = (byte)cboxFS2S.SelectedIndex;     // FDD
            bufAll[0x4e] = (byte)cboxFS3L.SelectedIndex;     // FDC
            bufAll[0x4f] = (byte)cboxFS3S.SelectedIndex;     // FDD
            // Bytes 0x50-0x53 and 0x58-0x5E are written with fixed values; 0x5F is left unchanged.
            bufAll[0x50] = 0x00;                         // FDE
            bufAll[0x51] = 0x00;                         // FDF
            bufAll[0x52] = 0xff;                         // FE0
            bufAll[0x53] = 0xff;                         // FE1
            // The band flags use inverted sense: a checked box stores 0x00 and an unchecked box
            // stores 0xFF.
            if (CH174.CheckState == CheckState.Checked)
                bufAll[0x54] = 0x00;                     // FE2 对讲模式174-480
            else bufAll[0x54] = 0xff;
            if (CH240.CheckState == CheckState.Checked)
                bufAll[0x55] = 0x00;                     // FE3
            else bufAll[0x55] = 0xff;
            if (CH320.CheckState == CheckState.Checked)
                bufAll[0x56] = 0x00;                     // FE4
            else bufAll[0x56] = 0xff;
            if (CH480.CheckState == CheckState.Checked)
                bufAll[0x57] = 0x00;                     // FE5
            else bufAll[0x57] = 0xff;
            bufAll[0x58] = 0xff;                         // FE6
            bufAll[0x59] = 0xff;                         // FE7
            bufAll[0x5A] = 0xff;                         // FE8
            bufAll[0x5B] = 0xff;                         // FE9
            bufAll[0x5C] = 0xff;                         // FEA
            bufAll[0x5D] = 0xff;                         // FEB
            bufAll[0x5E] = 0xff;                         // FEC
            // 快捷1&2的信道改为2让位给TR转发1&2
            tmpcode = (int)(numQCH2.Value - 1);             // FF0,FF1->FF1,FF0
            // Each quick channel is stored as its shown number minus one, in 16 bits
            // little-endian, and each pair is swapped: QCH2 goes to 0x70 ahead of QCH1 at 0x72,
            // and 4/3 and 6/5 follow the same pattern. Example: QCH2 = 3 writes 0x70 = 0x02 and
            // 0x71 = 0x00.
            bufAll[0x71] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x70] = (byte)(tmpcode & 0xff);
            tmpcode = (int)(numQCH1.Value - 1);             // FF2,FF3->FF3,FF2
            bufAll[0x73] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x72] = (byte)(tmpcode & 0xff);
            tmpcode = (int)(numQCH4.Value - 1);             // FF4,FF5->FF5,FF4
            bufAll[0x75] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x74] = (byte)(tmpcode & 0xff);
            tmpcode = (int)(numQCH3.Value - 1);             // FF6,FF7->FF7,FF6
            bufAll[0x77] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x76] = (byte)(tmpcode & 0xff);
            tmpcode = (int)(numQCH6.Value - 1);             // FF8,FF9->FF9,FF8
            bufAll[0x79] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x78] = (byte)(tmpcode & 0xff);
            tmpcode = (int)(numQCH5.Value - 1);             // FFA,FFB->FFB,FFA
            bufAll[0x7B] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x7A] = (byte)(tmpcode & 0xff);
            // 时间
            tmpcode = (int)(numHour.Value);                 // FFC,FFD->FFD,FFC
            // The hour takes 16 bits little-endian; the minute and second take one byte each.
            bufAll[0x7d] = (byte)((tmpcode >> 8) & 0xff);
            bufAll[0x7c] = (byte)(tmpcode & 0xff);
            bufAll[0x7e] = (byte)(numMinute.Value);         // FFE
            bufAll[0x7f] = (byte)(numSecond.Value);         // FFF
            // 波段保存
            bufAll[0x80] = (byte)cboxStepFM.SelectedIndex;      // 1000
            // The FM frequency is stored in tenths: 87.5 gives 875 = 0x036B, so 0x81 = 0x6B and
            // 0x82 = 0x03. The int cast drops any further decimals. The LW, MW and SW values are
            // stored as whole numbers.
            tmpcode = (int)(numFMFreq.Value * 10);          // 1001-1002-b
            bufAll[0x82] = (byte)((tmpcode >> 8) & 0xff);          // 1002
            bufAll[0x81] = (byte)(tmpcode & 0xff);          // 1001
            bufAll[0x83] = (byte)cboxStepLW.SelectedIndex;      // 1003
            tmpcode = (int)(numLWFreq.Value);               // 1004-1005-b
            bufAll[0x85] = (byte)((tmpcode >> 8) & 0xff);          // 1005
            bufAll[0x84] = (byte)(tmpcode & 0xff);          // 1004
            bufAll[0x86] = (byte)cboxStepMW.SelectedIndex;      // 1006
            tmpcode = (int)(numMWFreq.Value);               // 1007-1008-b
            bufAll[0x88] = (byte)((tmpcode >> 8) & 0xff);          // 1008
            bufAll[0x87] = (byte)(tmpcode & 0xff);          // 1007
            bufAll[0x89] = (byte)cboxStepSW.SelectedIndex;      // 1009
            tmpcode = (int)(numSWFreq.Value);               // 100a-100b-b
            bufAll[0x8b] = (byte)((tmpcode >> 8) & 0xff);          // 100b
            bufAll[0x8a] = (byte)(tmpcode & 0xff);          // 100A
        }

        // 保存一个信道里面的名称
        public void SaveCHName(int ch)
        {
            // The name uses bytes 22-31 of the record and is first set to spaces, so a shorter
            // name is space-padded. A printable ASCII character (32-126) takes one byte. Any other
            // character takes two bytes from its position k in HzChar.bufHz: 0xF0 + (k >> 8), then
            // k & 0xFF. j counts bytes written and stops the loop at 10.
            int i = 0, j = 0;
            for (i = 0; i < 10; i++)
                bufAll[0x1000 + ch * 32 + 22 + i] = 0x20;

            for (i = 0; i < listChannel.Items[ch].SubItems[14].Text.Length && j < 10; i++)
            {
                if (listChannel.Items[ch].SubItems[14].Text[i] > 126 ||
                    listChannel.Items[ch].SubItems[14].Text[i] < 32)
                {
                    // A two-byte code cannot fit in the last byte, so a space is written there and
                    // j passes 10 after the increment below, which ends the loop.
                    if (j == 9)
                    {
                        bufAll[0x1000 + ch * 32 + 22 + j] = 0x20;
                        j++;
                    }
                    else
                    {
                        // This is a linear search; setting k past the length ends it at the first
                        // match. A character not in the table writes nothing, but j still moves on
                        // by one, which leaves a space.
                        for (int k = 0; k < HzChar.bufHz.Length; k++)
                        {
                            if (listChannel.Items[ch].SubItems[14].Text[i] == HzChar.bufHz[k])
                            {
                                bufAll[0x1000 + ch * 32 + 22 + j] = (byte)(0xf0 + (k >> 8)); j++;
                                bufAll[0x1000 + ch * 32 + 22 + j] = (byte)(k & 0xff);
                                k = HzChar.bufHz.Length + 1;
                            }
                        }
                    }
                }
                else bufAll[0x1000 + ch * 32 + 22 + j] = (byte)(listChannel.Items[ch].SubItems[14].Text[i]);
                j++;
            }
        }
        // 清除某个信道
        public void ClearSingleCH(int ch)
        {
            // Bytes 0-21 go back to 0xFF, the empty value of a fresh buffer, and the name bytes
            // 22-31 become spaces.
            int i;

            for (i = 0; i < 22; i++)
            {
                bufAll[0x1000 + ch * 32 + i] = 0xff;
            }
            for (i = 22; i < 32; i++)
            {
                bufAll[0x1000 + ch * 32 + i] = 0x20;
            }
        }
        // 保存某个信道
        public void SaveSingle(int i)
        {
            // Writes grid row i into the record at 0x1000 + i * 32: column 2 frequency in bytes
            // 0-3, its tone in 4-5, column 4 frequency in 6-9, its tone in 0x0A-0x0B, code in
            // 0x0C-0x0E, mode bits in 0x0F and 0x10, add time in 0x12 and the name in 22-31. An
            // empty column 2 clears the record, and an exception at any step also clears it, so no
            // half-written record stays.
            int tmpcode = 0;
            // 保存指定信道的数据到buf
            if (listChannel.Items[i].SubItems[2].Text == "")
            {
                ClearSingleCH(i);
            }
            else
            {
                try
                {
                    // 发射频率
                    bufAll[0x1000 + i * 32 + 16] = 0;       // 为FFFFFFFF时初始化
                    // The dot is removed and the digits are parsed. "145.00000" gives 14500000 =
                    // 0x00DD40A0, stored little-endian as A0 40 DD 00.
                    tmpcode = Convert.ToInt32(listChannel.Items[i].SubItems[2].Text.Replace(".", ""));
                    bufAll[0x1000 + i * 32 + 3] = (byte)((tmpcode & 0xff000000L) >> 24);
                    bufAll[0x1000 + i * 32 + 2] = (byte)((tmpcode & 0x00ff0000) >> 16);
                    bufAll[0x1000 + i * 32 + 1] = (byte)((tmpcode & 0x0000ff00) >> 8);
                    bufAll[0x1000 + i * 32 + 0] = (byte)(tmpcode & 0x000000ff);
                    // 发射亚音
                    if (listChannel.Items[i].SubItems[10].Text == On_Off[0] || //"无"
                        listChannel.Items[i].SubItems[10].Text == On_Off[2])  //"None"
                    {
                        // Column 10 chooses the flag passed in; SaveSubaudio's result goes into
                        // bytes 4-5.
                        tmpcode = SaveSubaudio(listChannel.Items[i].SubItems[3].Text, false);
                    }
                    else  // 发射加密码
                    {
                        tmpcode = SaveSubaudio(listChannel.Items[i].SubItems[3].Text, true);
                    }
                    // The 0x3F00 mask keeps the DCS type bits 0x1000/0x2000 in the high byte as
                    // 0x10/0x20, which is where SetSubaudio reads them through mask 0x30.
                    bufAll[0x1000 + i * 32 + 5] = (byte)((tmpcode & 0x3f00) >> 8);
                    bufAll[0x1000 + i * 32 + 4] = (byte)(tmpcode & 0x00ff);
                    // 接收频率
                    tmpcode = Convert.ToInt32(listChannel.Items[i].SubItems[4].Text.Replace(".", ""));
                    bufAll[0x1000 + i * 32 + 9] = (byte)((tmpcode & 0xff000000L) >> 24);
                    bufAll[0x1000 + i * 32 + 8] = (byte)((tmpcode & 0x00ff0000) >> 16);
                    bufAll[0x1000 + i * 32 + 7] = (byte)((tmpcode & 0x0000ff00) >> 8);
                    bufAll[0x1000 + i * 32 + 6] = (byte)(tmpcode & 0x000000ff);
                    // 接收亚音
                    if (listChannel.Items[i].SubItems[10].Text == On_Off[0] || //"无"
                        listChannel.Items[i].SubItems[10].Text == On_Off[2]) //"None"
                    {
                        tmpcode = SaveSubaudio(listChannel.Items[i].SubItems[5].Text, false);
                    }
                    else  // 接收解加密码
                    {
                        tmpcode = SaveSubaudio(listChannel.Items[i].SubItems[5].Text, true);
                    }

                    bufAll[0x1000 + i * 32 + 0xb] = (byte)((tmpcode & 0x3f00) >> 8);
                    bufAll[0x1000 + i * 32 + 0xa] = (byte)(tmpcode & 0x00ff);
                    // 低发射功率
                    if (listChannel.Items[i].SubItems[6].Text == PowerItem[0] ||
                        listChannel.Items[i].SubItems[6].Text == PowerItem[2])
                    {
                        bufAll[0x1000 + i * 32 + 0x10] &= 0xbf;
                    }
                    else //"高"，"High"
                    {
                        bufAll[0x1000 + i * 32 + 0x10] |= 0x40;
                    }
                    // 忙锁
                    if (listChannel.Items[i].SubItems[7].Text == BusyLock[0] ||
                        listChannel.Items[i].SubItems[7].Text == BusyLock[3])
                    {
                        bufAll[0x1000 + i * 32 + 0x10] &= 0xe7;  //"无"、"None"
                    }
                    else if (listChannel.Items[i].SubItems[7].Text == BusyLock[1] ||//"发射"
                        listChannel.Items[i].SubItems[7].Text == BusyLock[4]) //"Tx"
                    {
                        bufAll[0x1000 + i * 32 + 0x10] &= 0xe7;
                        bufAll[0x1000 + i * 32 + 0x10] |= 0x08;
                    }
                    else  // "接收"，"Rx"
                    {
                        bufAll[0x1000 + i * 32 + 0x10] &= 0xe7;
                        bufAll[0x1000 + i * 32 + 0x10] |= 0x10;
                    }
                    // 窄带
                    if (listChannel.Items[i].SubItems[8].Text == BandItem[0] || //"宽带"
                        listChannel.Items[i].SubItems[8].Text == BandItem[2]) //"Wide"
                    {
                        bufAll[0x1000 + i * 32 + 0x10] &= 0x7f;
                    }
                    else  // "窄带"
                    {
                        bufAll[0x1000 + i * 32 + 0x10] |= 0x80;
                    }
                    // 禁止扫描
                    if (listChannel.Items[i].SubItems[9].Text == ScanAdd[0] ||
                        listChannel.Items[i].SubItems[9].Text == ScanAdd[2])
                    {
                        bufAll[0x1000 + i * 32 + 0x10] &= 0xdf;
                    }
                    else
                    {
                        bufAll[0x1000 + i * 32 + 0x10] |= 0x20;
                    }

                    // 数字对讲
                    bufAll[0x1000 + i * 32 + 0x0f] = 0x00;
                    if (listChannel.Items[i].SubItems[10].Text == Encrypt[0] || // "无"
                        listChannel.Items[i].SubItems[10].Text == Encrypt[4])  // "None"
                    {
                        bufAll[0x1000 + i * 32 + 0x0f] &= 0x3f;
                    }
                    else if (listChannel.Items[i].SubItems[10].Text == "1")
                    {
                        bufAll[0x1000 + i * 32 + 0x0f] &= 0x3f;
                        bufAll[0x1000 + i * 32 + 0x0f] |= 0x40;
                    }
                    else if (listChannel.Items[i].SubItems[10].Text == "2")
                    {
                        bufAll[0x1000 + i * 32 + 0x0f] &= 0x3f;
                        bufAll[0x1000 + i * 32 + 0x0f] |= 0x80;
                    }
                    else if (listChannel.Items[i].SubItems[10].Text == "3")
                    {
                        bufAll[0x1000 + i * 32 + 0x0f] &= 0x3f;
                        bufAll[0x1000 + i * 32 + 0x0f] |= 0xc0;
                    }
                    // DCS协议 
                    if (listChannel.Items[i].SubItems[11].Text == DcsStandard[0] ||
                        listChannel.Items[i].SubItems[11].Text == DcsStandard[3])
                    {
                        bufAll[0x1000 + i * 32 + 0x0f] &= 0xcf;
                    }
                    else if (listChannel.Items[i].SubItems[11].Text == DcsStandard[1] ||
                             listChannel.Items[i].SubItems[11].Text == DcsStandard[4])
                    {
                        bufAll[0x1000 + i * 32 + 0x0f] &= 0xcf;
                        bufAll[0x1000 + i * 32 + 0x0f] |= 0x20;
                    }
                    else if (listChannel.Items[i].SubItems[11].Text == DcsStandard[2] ||
                             listChannel.Items[i].SubItems[11].Text == DcsStandard[5])
                    {
                        bufAll[0x1000 + i * 32 + 0x0f] &= 0xcf;
                        bufAll[0x1000 + i * 32 + 0x0f] |= 0x30;
                    }
                    // 加密
                    tmpcode = Convert.ToInt32(listChannel.Items[i].SubItems[12].Text);
                    // The column 12 number is stored as 24 bits little-endian in 0x0C-0x0E; any
                    // bits above bit 23 are dropped.
                    bufAll[0x1000 + i * 32 + 0x0e] = (byte)((tmpcode & 0xff0000) >> 16);
                    bufAll[0x1000 + i * 32 + 0x0d] = (byte)((tmpcode & 0x00ff00) >> 8);
                    bufAll[0x1000 + i * 32 + 0x0c] = (byte)(tmpcode & 0x0000ff);
                    // 添加时间
                    bufAll[0x1000 + i * 32 + 0x12] = Convert.ToByte(listChannel.Items[i].SubItems[13].Text);

                    // 频率低于136MHz时置标志位
                    int tmpval = 0;
                    // The digits of column 2 are collected without dots. "135.00000" gives
                    // 13500000, which is below 13600000, so bit 2 is set. The test assumes five
                    // decimal places, the form FreqToList produces.
                    for (int k = 0; k < listChannel.Items[i].SubItems[2].Text.Length; k++)
                    {
                        if (listChannel.Items[i].SubItems[2].Text[k]!='.')
                        {
                            tmpval *= 10;
                            tmpval += (byte)listChannel.Items[i].SubItems[2].Text[k] - 0x30;

                        }
                    }
                    if (tmpval<13600000)
                        bufAll[0x1000 + i * 32 + 0x10] |= 0x04; 
                    else
                        bufAll[0x1000 + i * 32 + 0x10] &= 0xfb;
                        
                    // The name is written last; an exception here also clears the record through
                    // the catch.
                    SaveCHName(i);      // 信道名称

                }
                catch (Exception)
                {
                    ClearSingleCH(i); //信道清除动作
                }
            }
        }

        // 保存所有信道
        public void SaveAllChannel()
        {
            // 存所有信道
            for (int i = 0; i < 1001; i++)
            {
                // Indices 999 and 1000 are the VFO-A and VFO-B rows, so their records follow
                // channel 999.
                SaveSingle(i);
            }
        }

        // 保存时
        public void SaveAllData()
        {
            // Settings are written first and then every channel record, which leaves bufAll as a
            // complete image.
            SaveData();                     //高级数据
            SaveAllChannel();               //所有信道
        }
        // 数据转换
        public string FreqToList(string s)
        {
            int i;
            // Pads the text to five decimals. A two-digit integer part is padded and then cut to 8
            // characters ("50.1" becomes "50.10000"); a three-digit part is padded to 9 but longer
            // text is kept ("145.5" becomes "145.50000"); text with no dot in place 2 or 3 gets
            // ".00000" ("438" becomes "438.00000").
            if (s.Length >= 3 && s[2] == '.')
            {
                i = s.Length;
                for (; i < 8; i++) s += '0';
                s = s.Substring(0, 8);
            }
            else if (s.Length >= 4 && s[3] == '.')
            {
                i = s.Length;
                for (; i < 9; i++) s += '0';
            }
            else
            {
                s += '.';
                for (i = 0; i < 5; i++) s += '0';
            }
            return s;
        }
        public bool CheckRxFreq(string s)
        {
            string tmpstr;
            int tmp;
            int i;
            // 长度统一
            if (s.Length >= 3 && s[2] == '.')
            {
                i = s.Length;
                for (; i < 8; i++) s += '0';
                tmpstr = s.Substring(0, 2) + s.Substring(3, 5);
            }
            else if (s.Length >= 4 && s[3] == '.')
            {
                i = s.Length;
                for (; i < 9; i++) s += '0';
                tmpstr = s.Substring(0, 3) + s.Substring(4, 5);
            }
            else
            {
                i = 0;
                for (; i < 5; i++) s += '0';
                tmpstr = s;
            }
            // 内容检查
            i = 0;
            for (; i < tmpstr.Length; i++)
            {
                // Any character that is not a digit rejects the input before it is parsed.
                if (tmpstr[i] < '0' || tmpstr[i] > '9') return false;
            }
            // TryParse returns false when a long run of digits would overflow int, so overlong
            // input is rejected and does not throw.
            if (!int.TryParse(tmpstr, out tmp)) return false;
            if (tmp > 56000000 ||

                tmp < 10000000)
            {

                return false;
            }
            return true;
        }
        public bool CheckTxFreq(string s, string rxfreq)
        {
            string tmpstr;
            int tmp;
            int i;
            // 长度统一
            if (s.Length >= 3 && s[2] == '.')
            {
                i = s.Length;
                for (; i < 8; i++) s += '0';
                tmpstr = s.Substring(0, 2) + s.Substring(3, 5);
            }
            else if (s.Length >= 4 && s[3] == '.')
            {
                i = s.Length;
                for (; i < 9; i++) s += '0';
                tmpstr = s.Substring(0, 3) + s.Substring(4, 5);
            }
            else
            {
                i = 0;
                for (; i < 5; i++) s += '0';
                tmpstr = s;
            }
            // 内容检查
            i = 0;
            for (; i < tmpstr.Length; i++)
            {
                if (tmpstr[i] < '0' || tmpstr[i] > '9') return false;
            }
            if (!int.TryParse(tmpstr, out tmp)) return false;
            if (tmp > 56000000||

                tmp < 10000000)
            {

                return false;
            }
            return true;
        }
        public bool CheckSubaudio(string s)
        {
            // The none words of both languages pass, and empty text fails.
            if (s == "无" || s =="None") return true;
            if (s.Length == 0) return false;

            // Accepted tone forms: a two-digit integer part with first digit 6-9 ("67", "67.",
            // "67.5"), or a three-digit integer part with first digit 0-2 ("123", "123.",
            // "123.4"), with at most one decimal and at most 5 characters.
            if (s[0] != 'D')
            {
                if (s.Length < 2) return false;
                if (s.Length == 2)
                {
                    if (s[0] < '6' || s[0] > '9' || s[1] < '0' || s[1] > '9')
                        return false;
                }
                if (s.Length == 3)
                {
                    if (s[2] == '.' && (s[0] < '6' || s[0] > '9' || s[1] < '0' || s[1] > '9'))
                        return false;
                    if (s[2] != '.' && (s[0] < '0' || s[0] > '2' || s[1] < '0' || s[1] > '9' || s[2] < '0' || s[2] > '9'))
                        return false;
                }
                if (s.Length == 4)
                {
                    if (s[2] != '.' && s[3] != '.')
                        return false;
                    if (s[2] == '.' && (s[0] < '6' || s[0] > '9' || s[1] < '0' || s[1] > '9' || s[3] < '0' || s[3] > '9'))
                        return false;
                    if (s[3] == '.' && (s[0] < '0' || s[0] > '2' || s[1] < '0' || s[1] > '9' || s[2] < '0' || s[2] > '9'))
                        return false;
                }
                if (s.Length == 5)
                {
                    if (s[3] != '.')
                        return false;
                    if (s[0] < '0' || s[0] > '2' || s[1] < '0' || s[1] > '9' || s[2] < '0' || s[2] > '9' || s[4] < '0' || s[4] > '9')
                        return false;
                }
                if (s.Length > 5) return false;
            }
            else
            {
                // A DCS entry needs three octal digits after the D and then N or I; any characters
                // after the fifth are not checked.
                if (s.Length < 5) return false;
                if ((s[4] != 'N' && s[4] != 'I') ||
                    (s[1] < '0' || s[1] > '7' || s[2] < '0' || s[2] > '7' || s[3] < '0' || s[3] > '7'))
                    return false;
            }
            return true;
        }

        public void PositionControl()
        {
            // The editors are laid over the selected row: each row is 23 pixels high and the first
            // row starts at y 20 on Windows XP or 24 otherwise. Example: top row 5 and selected
            // row 8 give offset 3, so y = 24 + 69 = 93 and the text boxes get one extra pixel.
            int offset = Channelno - Topchannelno;
            int tmp = 0;

            switch (this.OS.Name)
            {
                case "WindowsXP": tmp = 20; break;

                default: tmp = 24; break;

            }

            txtRxFreq.SetBounds(81, tmp + 1 + offset * 23, 100, 22);
            cboxRxSub.SetBounds(181, tmp + offset * 23, 80, 25);
            txtTxFreq.SetBounds(261, tmp + 1 + offset * 23, 100, 22);
            cboxTxSub.SetBounds(361, tmp + offset * 23, 80, 25);
            cboxPower.SetBounds(441, tmp + offset * 23, 60, 25);
            cboxTxLimit.SetBounds(501, tmp + offset * 23, 80, 25);
            cboxBand.SetBounds(581, tmp + offset * 23, 60, 25);
            cboxScan.SetBounds(641, tmp + offset * 23, 60, 25);
            cboxHopping.SetBounds(701, tmp + offset * 23, 60, 25);
            cboxDcsInput.SetBounds(761, tmp + offset * 23, 80, 25);
            txtDcsCode.SetBounds(841, tmp + 1 + offset * 23, 100, 22);
            cboxScramble.SetBounds(941, tmp + offset * 23, 60, 25);
            textCHName.SetBounds(1001, tmp + 1 + offset * 23, 120, 22);
        }
        public string SubaudioToList(string s)
        {
            // s must not be empty, because s[0] is read first. DCS text is returned unchanged, and
            // tones are padded to one decimal: "67" becomes "67.0", "67." becomes "67.0", "123"
            // becomes "123.0", and "67.5" stays as it is.
            if (s[0] == 'D')
            {
                return s;
            }
            if (s.Length == 2)
            {
                return s + ".0";
            }
            else if (s.Length == 3)
            {
                if (s[2] == '.')
                {
                    return s + "0";
                }
                else
                {
                    return s + ".0";
                }
            }
            else if (s.Length == 4)
            {
                if (s[3] == '.')
                {
                    return s + "0";
                }
                else
                {
                    return s;
                }
            }
            else
            {
                return s;
            }
        }
        public int SaveSubaudio(string Subaudio, bool encodeflag)
        {
            int tmp = 0;
            try
            {
                // A numeric tone loses its dot and is kept to 12 bits: "88.5" gives 885 = 0x375.
                if (Subaudio[0] != 'D') // 数字
                {
                    tmp = Convert.ToInt32(Subaudio.Replace(".", ""));
                    tmp &= 0x0fff;
                }
                else
                {
                    tmp = ((byte)Subaudio[1] - '0') * 64 + ((byte)Subaudio[2] - '0') * 8 + ((byte)Subaudio[3] - '0');
                    tmp &= 0x0fff;
                    if (Subaudio[4] == 'I') tmp |= 0x2000; else tmp |= 0x1000;

                }
            }
            catch (Exception)
            {
                // Any exception, such as the none text failing to parse or a DCS entry that is too
                // short, gives 0x3000; SetSubaudio reads that back as none.
                tmp = 0x3000;
            }
            return tmp;
        }
        public string SetSubaudio(byte[] Subaudio)
        {
            string SSubaudio = "";
            int tmp = 0;
            // Subaudio[0] is the high byte and Subaudio[1] the low byte. The low nibble of the
            // high byte and the low byte make a 12-bit value, and bits 0x30 pick the type: 0 is a
            // tone in tenths (0x03, 0x75 gives 885, shown as "88.5"), 0x10 and 0x20 are DCS with N
            // or I (0x10, 0x13 gives DCS_NO[19] + "N", which is "D023N"), and 0x30 is none.
            tmp = Subaudio[0] & 0x0f;
            tmp <<= 8;
            tmp += Subaudio[1];
            if ((Subaudio[0] & 0x30) == 0)
            {
                SSubaudio = (tmp / 10).ToString() + "." + (tmp % 10).ToString();
            }
            else if ((Subaudio[0] & 0x30) == 0x10)
            {
                SSubaudio = DCS_NO[tmp] + "N";
            }
            else if ((Subaudio[0] & 0x30) == 0x20)
            {
                SSubaudio = DCS_NO[tmp] + "I";
            }
            else
            {
                if (Language == 0) SSubaudio = "无";
                else  SSubaudio = "None";
            }
            return SSubaudio;
        }
    }
}
