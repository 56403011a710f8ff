/*
 * Keeps one byte image, bufAll, in step with the window. SetPanel unpacks it into the settings
 * controls and, through SetChInfo, into the 1001-row channel list, while the TextChanged handlers
 * pack edited text back into fixed offsets of the same image. Channel cells are edited through
 * floating editors that listChannel_MouseUp places over the clicked column. HideControl hides
 * them, and Editor_VisibleChanged checks the hidden editor's text, writes it to the row recorded
 * in editRow and calls SaveSingle. The file menu loads the image from disk and refreshes the
 * panel, or saves it after SaveAllData, and the read and write commands test the serial port by
 * opening and closing it before showing their dialogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;

namespace UV518
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Refreshes every panel control from bufAll. With flag true, the three settings blocks are
        /// copied from the loaded image: 48 bytes at 48, 32 at 112 and 16 at 0xee0. With flag
        /// false, defaults are applied first. The banner and ID are filled with spaces, settings
        /// come from bufConfigInit, bufConQCH and bufDTMF, every channel is cleared, all 19 DTMF
        /// slots are emptied and the VFO blocks are rewritten from bufVFOInit. Any exception while
        /// filling controls stops the refresh and shows a data error in the current Language.
        /// </summary>
        public void SetPanel(Boolean flag)
        {
            byte[] buf = new byte[48];
            byte[] bufqch = new byte[32];
            byte[] bufdtmf = new byte[16];

            int tmp = 0;

            // Columns 2 to 14 of every row are blanked first, so if a later step throws, no row
            // still shows data from the previous image.
            for (int i = 0; i < 1001; i++)
            {
                for (int j = 2; j < 15; j++)
                {
                    listChannel.Items[i].SubItems[j].Text = "";
                }
            }
            if (true == flag)
            {
                for (int i = 0; i < 48; i++)
                {
                    buf[i] = bufAll[48 + i];
                }
                for (int i = 0; i < 32; i++)
                {
                    bufqch[i] = bufAll[112 + i];
                }                
                for (int i = 0; i < 16; i++)
                {
                    bufdtmf[i] = bufAll[0xee0 + i];
                }
            }
            else
            {
                // Spaces (0x20) fill the 32-byte banner at 0 and the 16-byte ID at 32. This is the
                // same padding that txtStart_TextChanged and txtID_TextChanged use.
                for (int i = 0; i < 32; i++)
                    bufAll[i] = 0x20;
                for (int i = 0; i < 16; i++)
                    bufAll[32 + i] = 0x20;
                for (int i = 0; i < 48; i++)
                {
                    buf[i] = bufConfigInit[i];
                }
                for (int i = 0; i < 32; i++)
                {
                    bufqch[i] = bufConQCH[i];
                }                
                for (int i = 0; i < 16; i++)
                {
                    bufdtmf[i] = bufDTMF[i];
                }
                // Each of the 1001 channel numbers gets ClearSingleCH and then ClearRow.
                for (int j = 0; j < 1001; j++)
                {
                    ClearSingleCH(j); ClearRow(j);
                }
                // Resets 19 DTMF slots of 16 bytes each, starting at 36208. Each slot gets 15
                // bytes of 0xff, which the readers below treat as end of text, and 0x00 in its
                // last byte. Slot i starts at 36208 + 16 * i, so slot 18 starts at 36496.
                for (int i = 0; i < 19; i++)
                {
                    for (int j = 0; j < 15; j++)
                        bufAll[36208 + i * 16 + j] = 0xff;
                    bufAll[36208 + i * 16 + 15] = 0x00;
                }
                // bufVFOInit supplies 64 bytes: its first 32 go to 36064 and the next 32 to 36096.
                for (int i = 0; i < 32; i++)
                {
                    bufAll[36064 + i] = bufVFOInit[i];
                    bufAll[36096 + i] = bufVFOInit[i + 32];
                }
            }
            try
            {
                // The ID is read back from bytes 32 to 47 and the banner from bytes 0 to 31; in
                // the false case these are the spaces just written.
                byte[] idbuf = new byte[16];
                for (int i = 0; i < 16; i++)
                    idbuf[i] = bufAll[32 + i];
                txtID.Text = GetString(idbuf, 16);

                byte[] disbuf = new byte[32];
                for (int i = 0; i < 32; i++)
                    disbuf[i] = bufAll[0 + i];
                txtStart.Text = GetString(disbuf, 32);

                #region DTMF
                // Each DTMF field is read from a slot base plus 64, so txtDTMF1 starts at 36208,
                // the first slot reset above, and each later field is 16 bytes further on. Reading
                // stops at the first 0xff or after 14 bytes. len passes the byte count to
                // GetString, so bytes left in dtmfBuf from the previous field are not shown.
                int len;
                byte[] dtmfBuf = new byte[14];

                len=0;
                while(len<14 && bufAll[36144+len+64]!=0xff)
                {
                    dtmfBuf[len]=bufAll[36144+len+64]; len++;
                }
                txtDTMF1.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36160 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36160 + len+64]; len++; 
                }
                txtDTMF2.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36176 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36176 + len+64]; len++;
                }
                txtDTMF3.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36192 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36192 + len+64];len++;
                }
                txtDTMF4.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36208 + len + 64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36208 + len + 64]; len++;
                }
                txtDTMF5.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36224 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36224 + len+64]; len++;
                }
                txtDTMF6.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36240 + len + 64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36240 + len+64]; len++;
                }
                txtDTMF7.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36256 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36256 + len+64]; len++;
                }
                txtDTMF8.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36272 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36272 + len+64]; len++;
                }
                txtDTMF9.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36288 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36288 + len+64]; len++;
                }
                txtDTMF10.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36304 + len + 64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36304 + len+64]; len++;
                }
                txtDTMF11.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36320 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36320 + len+64]; len++;
                }
                txtDTMF12.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36336 + len + 64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36336 + len+64]; len++;
                }
                txtDTMF13.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36352 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36352 + len+64];  len++;
                }
                txtDTMF14.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36368 + len + 64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36368 + len+64]; len++;
                }
                txtDTMF15.Text = GetString(dtmfBuf, len);
                
                len = 0;
                while (len < 14 && bufAll[36384 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36384 + len+64]; len++;
                }
                txtDTMF16.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36400 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36400 + len+64]; len++;
                }
                // The last three slots, at 36464, 36480 and 36496, fill the kill, stun and wakeup
                // boxes with the same 16-byte spacing.
                txtKill.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36416 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36416 + len+64]; len++;
                }
                txtStun.Text = GetString(dtmfBuf, len);

                len = 0;
                while (len < 14 && bufAll[36432 + len+64] != 0xff)
                { 
                    dtmfBuf[len] = bufAll[36432 + len+64]; len++;
                }
                txtWakeup.Text = GetString(dtmfBuf, len);


                // bufdtmf bytes 0 to 4 and byte 7 are combo indexes taken as stored. A gain byte
                // above 127 shows as 64 and a threshold byte above 63 shows as 24, so an erased
                // 0xff shows a default instead of the raw value.
                cboxSendDelay.SelectedIndex = bufdtmf[0];
                cboxSendInterval.SelectedIndex = bufdtmf[1];
                cboxSendMode.SelectedIndex = bufdtmf[2];
                cboxSendSelect.SelectedIndex = bufdtmf[3];
                cboxDTMFDis.SelectedIndex = bufdtmf[4];
                cboxSendDuration.SelectedIndex = bufdtmf[7];
                if (bufdtmf[5]>127) 
                    numDTMFGain.Value = 64; 
                else 
                    numDTMFGain.Value = bufdtmf[5];
                if (bufdtmf[6] > 63) 
                    numDecodeTH.Value = 24; 
                else 
                numDecodeTH.Value = bufdtmf[6];
                #endregion

                // buf[0] packs seven settings: bits 7, 6 and 5 drive three check boxes, bits 4 and
                // 3 drive two on/off combos, and bits 2 to 0 give the roger index.
                chboxDSP.CheckState = ((buf[0] >> 7) & 0x01) == 0 ? CheckState.Unchecked : CheckState.Checked;
                chboxDST.CheckState = ((buf[0] >> 6) & 0x01) == 0 ? CheckState.Unchecked : CheckState.Checked;
                chboxStartTone.CheckState = ((buf[0] >> 5) & 0x01) == 0 ? CheckState.Unchecked : CheckState.Checked;
                cboxVoice.SelectedIndex = (buf[0] >> 4) & 0x01;
                cboxBeep.SelectedIndex = (buf[0] >> 3) & 0x01;

                cboxRoger.SelectedIndex = buf[0] & 0x07;
                
                // In buf[1], bits 7 to 4 are one flag each and the low nibble is the frequency
                // step index, 0 to 15.
                cboxCHName.SelectedIndex = (buf[1] >> 7) & 0x01;
                cboxTXPRI.SelectedIndex = (buf[1] >> 6) & 0x01;
                cboxNR.SelectedIndex = (buf[1] >> 5) & 0x01;
                cboxDualStandby.SelectedIndex = (buf[1] >> 4) & 0x01;
                cboxFreqStep.SelectedIndex = buf[1] & 0x0f;

                // In buf[2], the high nibble is the squelch level, bits 3-2 are the TR index (the
                // value 3 shows as 0), bit 1 is GPS and bit 0 is Bluetooth.
                cboxSQ.SelectedIndex = (buf[2] >> 4) & 0x0f;
                tmp = (buf[2] >> 2) & 0x03;
                if (tmp > 2) tmp = 0;
                cboxTR.SelectedIndex = tmp;
                cboxGPS.SelectedIndex = (buf[2] >> 1) & 0x01;
                cboxBluetooth.SelectedIndex = buf[2] & 0x01;
                // Bytes 3, 4 and 5 are plain indexes; any value above 42, such as an erased 0xff,
                // shows as index 0.
                tmp = buf[3];
                if (tmp > 42)
                    tmp = 0; 
                    
                cboxLight.SelectedIndex = tmp;

                tmp = buf[4];
                if (tmp > 42) tmp = 0; 
                cboxTLock.SelectedIndex = tmp;

                tmp = buf[5];
                if (tmp > 42) tmp = 0; 
                cboxTOT.SelectedIndex = tmp;

                cboxVOXLevel.SelectedIndex = (buf[6] >> 4) & 0x0f;
                cboxVOXDelay.SelectedIndex = buf[6] & 0x0f;

                // Two-byte values are little-endian, low byte first. For example, buf[7] = 0x3A
                // and buf[8] = 0x07 give 0x073A = 1850.
                tmp = buf[8];
                tmp <<= 8;
                tmp += buf[7];
                numToneFreq.Value = tmp;

                // Bytes 9 and 10 act as flags: any nonzero value selects index 1.
                if (buf[9] > 0) cboxModeA.SelectedIndex = 1;
                else cboxModeA.SelectedIndex = 0;
                if (buf[10] > 0) cboxModeB.SelectedIndex = 1;
                else cboxModeB.SelectedIndex = 0;
                cboxAPOOnOff.SelectedIndex = (buf[11] >> 7) & 0x01;
                cboxRange.SelectedIndex = (buf[11] >> 5) & 0x01;
                cboxNOAA.SelectedIndex = (buf[11] >> 3) & 0x01;
                cboxDualDisplay.SelectedIndex = (buf[11] >> 2) & 0x01;

                // The ranges are stored zero-based and shown one-based, so stored bytes 0x00, 0x00
                // show as 1.
                tmp = buf[13];
                tmp <<= 8;
                tmp += buf[12];
                tmp += 1;
                numRangeA.Value = tmp;  

                tmp = buf[15];
                tmp <<= 8;
                tmp += buf[14];
                tmp += 1;
                numRangeB.Value = tmp;

                // In buf[16], bits 7 to 2 are single flags and the low two bits are the detection
                // band index.
                cboxTestMode.SelectedIndex = (buf[16] >> 7) & 0x01;
                cboxTail.SelectedIndex = (buf[16] >> 6) & 0x01;
                cboxVOX.SelectedIndex = (buf[16] >> 5) & 0x01;
                cboxLock.SelectedIndex = (buf[16] >> 4) & 0x01;
                cboxRXRecord.SelectedIndex = (buf[16] >> 3) & 0x01;
              
                cboxTXRecord.SelectedIndex = (buf[16] >> 2) & 0x01;
                cboxDetBand.SelectedIndex = buf[16] & 0x03;
                
                 // buf[17] packs the scan direction (bit 7), a two-bit scan mode (bits 6-5), the
                 // scan channel flag (bit 3) and a two-bit timer (bits 1-0).
                 cboxScanDIR.SelectedIndex = (buf[17] >> 7) & 0x01;
                cboxScanMode.SelectedIndex = (buf[17] >> 5) & 0x03;
               cboxScanCH.SelectedIndex = (buf[17] >> 3) & 0x01;

               cboxScanTimer.SelectedIndex = buf[17] & 0x03;

               // cboxAMFM is always reset to index 0 here. The radio mode shows 1 when either of
               // bits 3-2 of buf[18] is set.
               cboxAMFM.SelectedIndex = 0;
               if (((buf[18] >> 2) & 0x03) != 0 ) cboxRadioMode.SelectedIndex = 1;
               else cboxRadioMode.SelectedIndex = 0;

                // The baud rate is four bytes, little-endian from buf[19]; a rate of 9600 is
                // stored as 0x80, 0x25, 0x00, 0x00.
                tmp = buf[22];
                tmp <<= 8; tmp += buf[21];
                tmp <<= 8; tmp += buf[20];
                tmp <<= 8; tmp += buf[19];

                numGPSBaudrate.Value = tmp;

                // Bytes 23 to 31 are copied straight into controls without bounds checks; an
                // out-of-range value throws and lands in the catch below.
                cboxUTC.SelectedIndex = buf[23];
                numX.Value = buf[24];
                numY.Value = buf[25];
                cboxFS1L.SelectedIndex = buf[26];
                cboxFS1S.SelectedIndex = buf[27];
                cboxFS2L.SelectedIndex = buf[28];
                cboxFS2S.SelectedIndex = buf[29];
                cboxFS3L.SelectedIndex = buf[30];
                cboxFS3S.SelectedIndex = buf[31];

                // These four boxes are checked when their byte is zero and unchecked for any other
                // value.
                CH174.CheckState =  buf[36] == 0x00 ? CheckState.Checked : CheckState.Unchecked;
                CH240.CheckState =  buf[37] == 0x00 ? CheckState.Checked : CheckState.Unchecked;
                CH320.CheckState =  buf[38] == 0x00 ? CheckState.Checked : CheckState.Unchecked;
                CH480.CheckState =  buf[39] == 0x00 ? CheckState.Checked : CheckState.Unchecked;

                // bufqch starts with six two-byte, zero-based, little-endian quick channel
                // numbers. They are assigned in order to QCH2, QCH1, QCH4, QCH3, QCH6 and QCH5,
                // and a shown value above 999 falls back to 1. For example, stored 0x0F, 0x00
                // gives 15 + 1 = 16.
                tmp = bufqch[1];
                tmp <<= 8; tmp += bufqch[0]; tmp++;
                if (tmp > 999) tmp = 1; numQCH2.Value = tmp;

                tmp = bufqch[3];
                tmp <<= 8; tmp += bufqch[2]; tmp++;
                if (tmp > 999) tmp = 1; numQCH1.Value = tmp;

                tmp = bufqch[5];
                tmp <<= 8; tmp += bufqch[4]; tmp++;
                if (tmp > 999) tmp = 1; numQCH4.Value = tmp;

                tmp = bufqch[7];
                tmp <<= 8; tmp += bufqch[6]; tmp++;
                if (tmp > 999) tmp = 1; numQCH3.Value = tmp;

                tmp = bufqch[9];
                tmp <<= 8; tmp += bufqch[8]; tmp++;
                if (tmp > 999) tmp = 1; numQCH6.Value = tmp;

                tmp = bufqch[11];
                tmp <<= 8; tmp += bufqch[10]; tmp++;
                if (tmp > 999) tmp = 1; numQCH5.Value = tmp;

                // Hours use bytes 12-13 and show 0 above 9999. Minutes and seconds use one byte
                // each and show 0 above 99.
                tmp = bufqch[13]; tmp <<= 8; tmp += bufqch[12]; 
                if (tmp > 9999) tmp = 0; numHour.Value = tmp;
                if (bufqch[14] > 99)
                    numMinute.Value = 0;
                else
                    numMinute.Value = bufqch[14];
                if (bufqch[15] > 99)
                    numSecond.Value = 0;
                else
                    numSecond.Value = bufqch[15];
                // Each radio band has a step index byte followed by a two-byte little-endian
                // frequency. The FM value is in tenths, so a stored 1015 shows as 101.5.
                cboxStepFM.SelectedIndex = bufqch[16];
                tmp = bufqch[18]; tmp <<= 8; tmp += bufqch[17]; numFMFreq.Value = (decimal)tmp / 10;
                cboxStepLW.SelectedIndex = bufqch[19];
                tmp = bufqch[21]; tmp <<= 8; tmp += bufqch[20]; numLWFreq.Value = tmp;
                cboxStepMW.SelectedIndex = bufqch[22];
                tmp = bufqch[24]; tmp <<= 8; tmp += bufqch[23]; numMWFreq.Value = tmp;
                cboxStepSW.SelectedIndex = bufqch[25];
                tmp = bufqch[27]; tmp <<= 8; tmp += bufqch[26]; numSWFreq.Value = tmp;


                // Channel rows are filled last, so a settings byte that throws stops the refresh
                // before any row is rebuilt.
                for (int i = 0; i < 1001; i++)
                {
                    SetChInfo(i);
                }
            }
            catch (Exception)
            {
                if (Language == 0)
                    MessageBox.Show("数据异常！");
                else
                    MessageBox.Show("Data Error!");
            }
        }

        /// <summary>
        /// Fills row chno from its 32-byte record at 4096 + chno * 32; channel 1000 ends just
        /// before 4096 + 1001 * 32 = 36128. A record with bit 0 of byte 16 set, or with a zero
        /// receive frequency, shows as a blank row. Otherwise the frequencies, tones, flags, code,
        /// scramble index and name are decoded. Each flag's text is taken from the matching editor
        /// combo's items, so the list shows the same strings those editors offer.
        /// </summary>
        public void SetChInfo(int chno)
        {
            int tmp = 0;
            byte[] buf = new byte[2];

            if ((bufAll[4096 + chno * 32 + 16] & 0x01) != 0)
            {
                for (int i = 2; i < 15; i++)
                {
                    listChannel.Items[chno].SubItems[i].Text = "";
                }
            }
            else
            {
                // Bytes 0-3 form a little-endian value shown as tmp / 100000 with five decimal
                // places; for example, 43912500 shows as 439.12500.
                tmp = bufAll[4096 + chno * 32 + 3];
                tmp <<= 8;
                tmp += bufAll[4096 + chno * 32 + 2];
                tmp <<= 8;
                tmp += bufAll[4096 + chno * 32 + 1];
                tmp <<= 8;
                tmp += bufAll[4096 + chno * 32 + 0];
                listChannel.Items[chno].SubItems[2].Text = (tmp / 100000).ToString() + "." + (tmp % 100000).ToString("00000");
                // A zero frequency prints as 0.00000, which is treated as an empty record.
                if (listChannel.Items[chno].SubItems[2].Text == "0.00000")
                {
                    for (int i = 2; i < 15; i++)
                    {
                        listChannel.Items[chno].SubItems[i].Text = "";
                    }
                }
                else
                {
                    // Tone bytes are passed high byte first: byte 5 then byte 4 here, and bytes 11
                    // then 10 for the transmit tone.
                    buf[0] = bufAll[4096 + chno * 32 + 5];
                    buf[1] = bufAll[4096 + chno * 32 + 4];
                    listChannel.Items[chno].SubItems[3].Text = SetSubaudio(buf);

                    tmp = bufAll[4096 + chno * 32 + 9];
                    tmp <<= 8;
                    tmp += bufAll[4096 + chno * 32 + 8];
                    tmp <<= 8;
                    tmp += bufAll[4096 + chno * 32 + 7];
                    tmp <<= 8;
                    tmp += bufAll[4096 + chno * 32 + 6];
                    listChannel.Items[chno].SubItems[4].Text = (tmp / 100000).ToString() + "." + (tmp % 100000).ToString("00000");
                
                    buf[0] = bufAll[4096 + chno * 32 + 11];
                    buf[1] = bufAll[4096 + chno * 32 + 10];
                    listChannel.Items[chno].SubItems[5].Text = SetSubaudio(buf);
                // Byte 16 holds power (bit 6), band (bit 7), scan (bit 5) and transmit limit (bits
                // 4-3). Byte 15 holds the hopping index (bits 7-6) and the DCS input mode (bits
                // 5-4).
                tmp = (bufAll[4096 + chno * 32 + 16] >> 6) & 0x01;
                listChannel.Items[chno].SubItems[6].Text = cboxPower.Items[tmp].ToString();
                tmp = (bufAll[4096 + chno * 32 + 16] >> 7) & 0x01;
                listChannel.Items[chno].SubItems[8].Text = cboxBand.Items[tmp].ToString();
                tmp = (bufAll[4096 + chno * 32 + 16] >> 5) & 0x01;
                listChannel.Items[chno].SubItems[9].Text = cboxScan.Items[tmp].ToString();
                tmp = (bufAll[4096 + chno * 32 + 15] >> 6) & 0x03;
                listChannel.Items[chno].SubItems[10].Text = cboxHopping.Items[tmp].ToString();
                // DCS input mode 2 shows item 1 and mode 3 shows item 2; modes 0 and 1 both show
                // item 0.
                tmp = (bufAll[4096 + chno * 32 + 15] >> 4) & 0x03;
                if (tmp == 2) listChannel.Items[chno].SubItems[11].Text = cboxDcsInput.Items[1].ToString();
                else if (tmp == 3) listChannel.Items[chno].SubItems[11].Text = cboxDcsInput.Items[2].ToString();
                else listChannel.Items[chno].SubItems[11].Text = cboxDcsInput.Items[0].ToString();
                tmp = (bufAll[4096 + chno * 32 + 16] >> 3) & 0x03;
                listChannel.Items[chno].SubItems[7].Text = cboxTxLimit.Items[tmp].ToString();
                // Bytes 12-14 form a three-byte little-endian code, 0 to 0xffffff, which is the
                // same range Editor_VisibleChanged accepts for column 12.
                tmp = bufAll[4096 + chno * 32 + 14];
                tmp <<= 8;
                tmp += bufAll[4096 + chno * 32 + 13];
                tmp <<= 8;
                tmp += bufAll[4096 + chno * 32 + 12];
                listChannel.Items[chno].SubItems[12].Text = tmp.ToString();
                // A scramble index above 8 shows as item 0.
                tmp = bufAll[4096 + chno * 32 + 18];
                if (tmp > 8)
                    tmp = 0;
                listChannel.Items[chno].SubItems[13].Text = cboxScramble.Items[tmp].ToString();
                // The name is the last 10 bytes of the record, bytes 22 to 31.
                byte[] namebuf = new byte[10];
                for (int i = 0; i < 10; i++)
                    namebuf[i] = bufAll[4096 + chno * 32 + 22 + i];
                listChannel.Items[chno].SubItems[14].Text = GetString(namebuf, 10);
                }
            }     
        }
       
        /// <summary>
        /// Hides every in-cell editor and resets it: text boxes to empty, and combos to index 0
        /// except cboxScan, which goes to index 1. These match the defaults Editor_VisibleChanged
        /// gives a new row. Each control is hidden before its value is reset, so
        /// Editor_VisibleChanged, when it handles that hide, reads the edited value rather than the
        /// reset one.
        /// </summary>
        public void HideControl()
        {
            txtRxFreq.Visible = false;
            txtRxFreq.Text = "";
            cboxRxSub.Visible = false;
            cboxRxSub.SelectedIndex = 0;
            txtTxFreq.Visible = false;
            txtTxFreq.Text = "";
            cboxTxSub.Visible = false;
            cboxTxSub.SelectedIndex = 0;
            cboxPower.Visible = false;
            cboxPower.SelectedIndex = 0;
            cboxTxLimit.Visible = false;
            cboxTxLimit.SelectedIndex = 0;
            cboxBand.Visible = false;
            cboxBand.SelectedIndex = 0;
            cboxScan.Visible = false;
            cboxScan.SelectedIndex = 1;
            cboxHopping.Visible = false;
            cboxHopping.SelectedIndex = 0;
            cboxDcsInput.Visible = false;
            cboxDcsInput.SelectedIndex = 0;
            txtDcsCode.Visible = false;
            txtDcsCode.Text = "";
            cboxScramble.Visible = false;
            cboxScramble.SelectedIndex = 0;
            textCHName.Visible = false;
            textCHName.Text = "";

        }

        // A hidden editor hands its value to the cell of the row it was opened on, when the value passes its check.
        private void Editor_VisibleChanged(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            int row = editRow;
            // Nothing happens when the editor becomes visible or when no row is being edited.
            if (c.Visible || row < 0) return;
            // editRow is cleared before any other work, so only the first editor hidden after a
            // click commits; later hides in the same HideControl call return above.
            editRow = -1;
            // The column comes from the control's Tag, which must hold an int naming a list
            // column.
            int col = (int)c.Tag;
            string s = c.Text;
            ListViewItem item = listChannel.Items[row];
            if (col == 2)
            {
                // Emptying the receive frequency deletes the channel: both the cells and the
                // stored channel are cleared, and SaveSingle is skipped.
                if (s == "")
                {
                    ClearRow(row);
                    ClearSingleCH(row);
                    return;
                }
                // Text that fails a check returns early, leaving the cell unchanged and nothing
                // saved.
                if (!CheckRxFreq(s)) return;
                s = FreqToList(s);
                // A first frequency on an empty row also fills the other cells with defaults, and
                // the transmit frequency copies the receive one.
                if (item.SubItems[2].Text == "")
                {
                    item.SubItems[3].Text = None[Language];
                    item.SubItems[4].Text = s;
                    item.SubItems[5].Text = None[Language];
                    item.SubItems[6].Text = cboxPower.Items[0].ToString();
                    item.SubItems[7].Text = cboxTxLimit.Items[0].ToString();
                    item.SubItems[8].Text = cboxBand.Items[0].ToString();
                    item.SubItems[9].Text = cboxScan.Items[1].ToString();
                    item.SubItems[10].Text = cboxHopping.Items[0].ToString();
                    item.SubItems[11].Text = cboxDcsInput.Items[0].ToString();
                    item.SubItems[12].Text = "0";
                    item.SubItems[13].Text = "0";
                    item.SubItems[14].Text = "";
                }
                item.SubItems[2].Text = s;
            }
            else if (col == 4)
            {
                // The transmit frequency is checked against the row's current receive frequency
                // text.
                if (!CheckTxFreq(s, item.SubItems[2].Text)) return;
                item.SubItems[4].Text = FreqToList(s);
            }
            else if (col == 3 || col == 5)
            {
                if (!CheckSubaudio(s)) return;
                item.SubItems[col].Text = SubaudioToList(s);
            }
            else if (col == 12)
            {
                int code;
                // The code must parse as an int from 0 to 0xffffff, the three bytes a channel
                // record keeps for it.
                if (!int.TryParse(s, out code) || code < 0 || code > 0xffffff) return;
                item.SubItems[12].Text = code.ToString();
            }
            else item.SubItems[col].Text = s;
            // Other columns take the editor text unchanged. Every accepted edit then reaches
            // SaveSingle for this row.
            SaveSingle(row);
        }

        /// <summary>
        /// Blanks columns 2 to 14 of one row, leaving columns 0 and 1 as they are.
        /// </summary>
        public void ClearRow(int channo)
        {
            for (int i = 2; i < 15; i++)
                listChannel.Items[channo].SubItems[i].Text = "";
        }

        /// <summary>
        /// Packs the banner text into bytes 0-31 and trims the box to what fits. flg_TXTChange,
        /// shared with txtID_TextChanged, blocks the re-entry caused by assigning txtStart.Text at
        /// the end. Printable ASCII (0x20-0x7e) takes one byte. Any other character is looked up in
        /// HzChar.bufHz, and its index k is stored as two bytes, 0xF0 + (k &gt;&gt; 8) then k &amp;
        /// 0xff, so k = 300 becomes 0xF1, 0x2C.
        /// </summary>
        private void txtStart_TextChanged(object sender, EventArgs e)
        {
            int position = 0;

            string newstr = "";


            if (false == flg_TXTChange)
            {
                flg_TXTChange = true;
                // The whole field is reset to spaces first, so bytes past the new text do not keep
                // old characters.
                for (int i = 0; i < 32; i++) bufAll[i] = 0x20;
                for (int i = 0; i < txtStart.Text.Length; i++)
                {
                    if ((txtStart.Text[i] > 0x7e) || (txtStart.Text[i] < 0x20))
                    {
                        // A two-byte character cannot start at byte 31, so a space is written
                        // there instead. The outer increment then takes position to 33, so the
                        // character is dropped from the text.
                        if (position == 31)
                        {
                            bufAll[position] = 0x20;
                            position++;
                        }
                        else
                        {
                            for (int k = 0; k < HzChar.bufHz.Length; k++)
                            {
                                if (txtStart.Text[i] == HzChar.bufHz[k])
                                {
                                    bufAll[position] = (byte)(0xF0 + (k >> 8));
                                    position++;
                                    bufAll[position] = (byte)(k & 0xff); 
                                    // Pushing k past the end stops the search at the first match.
                                    // A character missing from the table writes nothing, leaving a
                                    // space, but still uses one byte.
                                    k = HzChar.bufHz.Length + 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        bufAll[position] = (byte)txtStart.Text[i];

                    }
                    // A character is appended only if it ends at or before byte 32, and the loop
                    // stops once 32 bytes are used. For example, after 30 ASCII characters, a
                    // table character fills bytes 30 and 31 and is kept.
                    position++;
                    if (position <= 32) newstr += txtStart.Text[i];
                    if (position >= 32) i = txtStart.Text.Length;
                }
                txtStart.Text = newstr;
                flg_TXTChange = false;
            }
        }

        /// <summary>
        /// Writes a DTMF box's text into its slot at 36208 + 16 * Tag, the slots SetPanel reads at
        /// base + 64. Tag 0 gives 36208, where txtDTMF1 is read, and Tag 16 gives 36464, which is
        /// read into txtKill. Up to 15 characters are cast to one byte each, and the rest of the
        /// first 15 bytes become 0xff, the end mark SetPanel stops at. Byte 15 of the slot is never
        /// written here.
        /// </summary>
        private void txtDTMF_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            int slot = 36208 + 16 * (int)box.Tag;
            for (int i = 0; i < 15; i++)
            {
                if (i < box.Text.Length) bufAll[slot + i] = (byte)box.Text[i];
                else bufAll[slot + i] = 0xff;
            }
        }

        /// <summary>
        /// Turns the new-password box on or off and sets flg_ChangePW to match. The box is emptied
        /// either way. When checking, txtNew_TextChanged is also called directly, so bufNewPassWord
        /// is rebuilt even if the text was already empty and no TextChanged fired.
        /// </summary>
        private void chboxPwChange_CheckedChanged(object sender, EventArgs e)
        {
            txtNew.Text = "";
            if (chboxPwChange.CheckState == CheckState.Checked)
            {
                txtNew_TextChanged(sender, e);
                txtNew.ReadOnly = false; txtNew.BackColor = Color.White;
                flg_ChangePW = true;
            }
            else
            {
                txtNew.ReadOnly = true; txtNew.BackColor = SystemColors.Control;
                flg_ChangePW = false;
            }
        }

        /// <summary>
        /// Stores the new password in bufNewPassWord. Text containing any character outside
        /// printable ASCII is wiped, which raises this handler again with empty text. Non-empty
        /// text goes through DesClass.DESEncrypt with a constant key argument, and each character
        /// of the result is stored as one byte over a 12-byte 0xff fill. Empty text leaves all 12
        /// bytes at 0xff.
        /// </summary>
        private void txtNew_TextChanged(object sender, EventArgs e)
        {
            string str;
            for (int i = 0; i < txtNew.Text.Length; i++)
            {
                if ((txtNew.Text[i] < 0x20) || (txtNew.Text[i] > 0x7e))
                {
                    txtNew.Text = "";
                    return;
                }
            }
            if (txtNew.Text != "") str = DesClass.DESEncrypt(txtNew.Text, "KEY-HERE");
            else str = "";
            for (int i = 0; i < 12; i++)
                bufNewPassWord[i] = 0xff;

            for (int i = 0; i < str.Length; i++)
            {
                bufNewPassWord[i] = (byte)str[i];
            }

        }

        /// <summary>
        /// Builds bufOldPassWord the same way as the new password. The difference is that it pads
        /// with 0xff after the encoded string up to byte 16, instead of pre-filling 12 bytes.
        /// </summary>
        private void txtOld_TextChanged(object sender, EventArgs e)
        {

            string newStr;
            for (int i = 0; i < txtOld.Text.Length; i++)
            {
                if ((txtOld.Text[i] < 0x20) || (txtOld.Text[i] > 0x7e))
                {
                    txtOld.Text = "";
                    return;
                }
            }
            if (txtOld.Text != "") newStr = DesClass.DESEncrypt(txtOld.Text, "KEY-HERE");
            else newStr = "";
            for (int i = 0; i < newStr.Length; i++) bufOldPassWord[i] = (byte)newStr[i];
            for (int i = newStr.Length; i < 16; i++) bufOldPassWord[i] = 0xff;
        }

        /// <summary>
        /// Applies the same packing as txtStart_TextChanged to the 16-byte ID at bufAll[32..47].
        /// Here a table character cannot start at position 15, and the box keeps only what fits in
        /// 16 bytes.
        /// </summary>
        private void txtID_TextChanged(object sender, EventArgs e)
        {
            int position = 0;

            string newstr = "";

            if (false == flg_TXTChange)
            {
                flg_TXTChange = true;
                for (int i = 0; i < 16; i++) bufAll[32 + i] = 0x20;
                for (int i = 0; i < txtID.Text.Length; i++)
                {
                    if ((txtID.Text[i] > 0x7e) || (txtID.Text[i] < 0x20))
                    {

                        if (position == 15)
                        {
                            bufAll[32 + position] = 0x20;
                            position++;
                        }
                        else
                        {

                            for (int k = 0; k < HzChar.bufHz.Length; k++)
                            {
                                if (txtID.Text[i] == HzChar.bufHz[k])
                                {
                                    bufAll[32 + position] = (byte)(0xF0 + (k >> 8));
                                    position++;
                                    bufAll[32 + position] = (byte)(k & 0xff);
                                    k = HzChar.bufHz.Length + 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        bufAll[32 + position] = (byte)txtID.Text[i];

                    }
                    position++;
                    if (position <= 16)
                        newstr += txtID.Text[i];
                    if (position >= 16) i = txtID.Text.Length;
                }
                txtID.Text = newstr;
                flg_TXTChange = false;
            }
        }

        /// <summary>
        /// HideControl commits any open edit before the new-file dialog, which is given this form,
        /// opens modally.
        /// </summary>
        private void mbtnNew_Click(object sender, EventArgs e)
        {
            HideControl();
            NewFileForm dlg = new NewFileForm(this);
            dlg.ShowDialog();
            this.TopMost = false;
        }

        /// <summary>
        /// Toolbar buttons forward to the matching menu handlers.
        /// </summary>
        private void tbtnNew_Click(object sender, EventArgs e)
        {
            mbtnNew_Click(sender, e);
        }

        /// <summary>
        /// Loads a .updat file over bufAll and refreshes the whole panel from it with
        /// SetPanel(true).
        /// </summary>
        private void mbtnOpen_Click(object sender, EventArgs e)
        {
            HideControl();
            byte[] buf = new byte[16];
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "Untitled(*.updat)|*.updat";
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                FileStream f = new FileStream(fileDlg.FileName, FileMode.Open, FileAccess.Read);
                // A single Read fills as much of bufAll as it returns. Every byte after that count
                // becomes 0xff, so a short file reads as erased memory beyond its end.
                int count = f.Read(bufAll, 0, bufAll.Length);
                for (int i = count; i < bufAll.Length; i++) bufAll[i] = 0xff;
                SetPanel(true);
                f.Close();
                f.Dispose();
            }

            fileDlg.Dispose();
        }

        private void tbtnOpen_Click(object sender, EventArgs e)
        {
            mbtnOpen_Click(sender, e);
        }

        /// <summary>
        /// SaveAllData is called before the dialog, whether or not a file is then chosen. The full
        /// bufAll is written, and FileMode.Create truncates any existing file.
        /// </summary>
        private void mbtnSave_Click(object sender, EventArgs e)
        {
            HideControl();
            SaveAllData();
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.Filter = "Untitled(*.updat)|*.updat";
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                FileStream f = new FileStream(fileDlg.FileName, FileMode.Create);
                f.Write(bufAll, 0, bufAll.Length);
                f.Close();
                f.Dispose();
            }

            fileDlg.Dispose();

        }

        private void tbtnSave_Click(object sender, EventArgs e)
        {
            mbtnSave_Click(sender, e);
        }

        private void mbtnExit_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Opening and closing Comm tests the port: if Open throws, the read dialog never appears
        /// and a port error is shown in the current Language. Exceptions from creating or showing
        /// ReadForm land in the same catch.
        /// </summary>
        private void mbtnRead_Click(object sender, EventArgs e)
        {
            HideControl();
            try
            {
                Comm.Open();
                Comm.Close();

                FormRead = new ReadForm(this);
                FormRead.ShowDialog();
                this.TopMost = false;
            }
            catch (Exception)
            {
                if (Language == 0)
                    MessageBox.Show("端口打开失败！");
                else
                    MessageBox.Show("Port Error!");
            }

        }

        private void tbtnRead_Click(object sender, EventArgs e)
        {
            mbtnRead_Click(sender, e);
        }

        /// <summary>
        /// Uses the same port test as reading. HideControl and SaveData run before the test, so
        /// they run even when the port then fails.
        /// </summary>
        private void mbtnWrite_Click(object sender, EventArgs e)
        {
            HideControl();
            this.SaveData();
            try
            {
                Comm.Open();
                Comm.Close();
                FormWrite = new WriteForm(this);
                FormWrite.ShowDialog();
                this.TopMost = false;
            }
            catch (Exception)
            {
                if (Language == 0)
                    MessageBox.Show("端口打开失败！");
                else
                    MessageBox.Show("Port Error!");
            }

        }

        private void tbtnWrite_Click(object sender, EventArgs e)
        {
            mbtnWrite_Click(sender, e);
        }

        /// <summary>
        /// Toggles flg_PortMode. True sets Comm to 57600 baud with the normal-mode label; false
        /// sets 9600 with the low-speed label, in the current Language.
        /// </summary>
        private void tbtnMode_Click(object sender, EventArgs e)
        {
            flg_PortMode = !flg_PortMode;
            if (flg_PortMode) Comm.BaudRate = 57600;
            else Comm.BaudRate = 9600;
            if (Language == 0)
            {
                if (flg_PortMode) tbtnMode.Text = "正常模式";
                else tbtnMode.Text = "低速模式";
            }
            else
            {
                if (flg_PortMode) tbtnMode.Text = "Normal mode";
                else tbtnMode.Text = "Low speed mode";
            }
        }

        private void mbtnPort_Click(object sender, EventArgs e)
        {
            HideControl();
            PortForm dlg = new PortForm(this);
            dlg.ShowDialog();
            this.TopMost = false;
        }

        private void tbtnPort_Click(object sender, EventArgs e)
        {
            mbtnPort_Click(sender, e);
        }

        private void mbtnAbout_Click(object sender, EventArgs e)
        {
            HideControl();
            AboutForm dlg = new AboutForm(this);
            dlg.ShowDialog();
            this.TopMost = false;
        }

        private void tbtnAbout_Click(object sender, EventArgs e)
        {
            mbtnAbout_Click(sender, e);
        }

        /// <summary>
        /// Shows the current local time; the invariant format info keeps the separators independent
        /// of regional settings.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            labDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Capture changes and presses on the list hide the editors, committing any open edit
        /// before MouseUp opens a new one.
        /// </summary>
        private void listChannel_MouseCaptureChanged(object sender, EventArgs e)
        {
            HideControl();
        }

        private void listChannel_MouseDown(object sender, MouseEventArgs e)
        {
            HideControl();
        }

        /// <summary>
        /// Opens the editor for the clicked cell, choosing the column from fixed X ranges. These
        /// are 81-180 receive frequency, 181-260 receive tone, 261-360 transmit frequency and
        /// 361-440 transmit tone. Power, transmit limit, band, scan, hopping and DCS input follow,
        /// then DCS code (841-940), scramble (941-1000) and name (1001-1120). Clicks outside
        /// 81-1120 only hide the editors. The row is Channelno minus one, stored in editRow for
        /// Editor_VisibleChanged.
        /// </summary>
        private void listChannel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.X >= 1121 || e.X < 81)
            {
                HideControl();
                return;
            }
            PositionControl();
            int chno = Channelno - 1;
            editRow = chno;

            // On a row with no receive frequency, every column opens the frequency editor, so a
            // channel must get its frequency before any other cell.
            if ((listChannel.Items[chno].SubItems[2].Text == "") || (e.X <= 180 && e.X > 80))
            {
                txtRxFreq.Text = listChannel.Items[chno].SubItems[2].Text;
                txtRxFreq.Visible = true;
                txtRxFreq.Focus();
            }
            else if (e.X <= 260 && e.X > 180)
            {
                cboxRxSub.Text = listChannel.Items[chno].SubItems[3].Text;
                cboxRxSub.Visible = true;
                cboxRxSub.Focus();
            }
            else if (e.X <= 360 && e.X > 260)
            {
                txtTxFreq.Text = listChannel.Items[chno].SubItems[4].Text;
                txtTxFreq.Visible = true;
                txtTxFreq.Focus();
            }
            else if (e.X <= 440 && e.X > 360)
            {
                cboxTxSub.Text = listChannel.Items[chno].SubItems[5].Text;
                cboxTxSub.Visible = true;
                cboxTxSub.Focus();
            }
            else if (e.X <= 500 && e.X > 440)
            {
                cboxPower.Text = listChannel.Items[chno].SubItems[6].Text;
                cboxPower.Visible = true;
                cboxPower.Focus();
            }
            else if (e.X <= 580 && e.X > 500)
            {
                cboxTxLimit.Text = listChannel.Items[chno].SubItems[7].Text;
                cboxTxLimit.Visible = true;
                cboxTxLimit.Focus();
            }
            else if (e.X <= 640 && e.X > 580)
            {
                cboxBand.Text = listChannel.Items[chno].SubItems[8].Text;
                cboxBand.Visible = true;
                cboxBand.Focus();
            }
            else if (e.X <= 700 && e.X > 640)
            {
                cboxScan.Text = listChannel.Items[chno].SubItems[9].Text;
                cboxScan.Visible = true;
                cboxScan.Focus();
            }
            else if (e.X <= 760 && e.X > 700)
            {
                cboxHopping.Text = listChannel.Items[chno].SubItems[10].Text;
                cboxHopping.Visible = true;
                cboxHopping.Focus();
            }
            else if (e.X <= 840 && e.X > 760)
            {
                cboxDcsInput.Text = listChannel.Items[chno].SubItems[11].Text;
                cboxDcsInput.Visible = true;
                cboxDcsInput.Focus();
            }
            else if (e.X <= 940 && e.X > 840)
            {
                txtDcsCode.Text = listChannel.Items[chno].SubItems[12].Text;
                txtDcsCode.Visible = true;
                txtDcsCode.Focus();
            }
            else if (e.X <= 1000 && e.X > 940)
            {
                cboxScramble.Text = listChannel.Items[chno].SubItems[13].Text;
                cboxScramble.Visible = true;
                cboxScramble.Focus();
            }
            else if (e.X > 1000)
            {
                textCHName.Text = listChannel.Items[chno].SubItems[14].Text;
                textCHName.Visible = true;
                textCHName.Focus();
            }
        }

        /// <summary>
        /// Clicks on the form and on its menu, tool and status strips also hide any open editor.
        /// </summary>
        private void MainForm_MouseClick(object sender, MouseEventArgs e)
        {
            HideControl();
        }

        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            HideControl();
        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            HideControl();
        }

        private void statusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            HideControl();
        }

        /// <summary>
        /// Enter hides the box, ending the edit the same way HideControl does. A space clears the
        /// box and is marked handled, so it is not typed.
        /// </summary>
        private void txtRxFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x0D)
                txtRxFreq.Visible = false;
            else if (e.KeyChar == 0x20)
            {
                txtRxFreq.Text = "";
                e.Handled = true;
            }
        }

    }
}
