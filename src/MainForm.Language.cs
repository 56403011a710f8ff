/*
 * Switches the main form's user interface between Chinese and English. Each menu handler stores
 * the chosen language in the shared Language field and writes it to the registry through
 * SaveToRegistry. It then sets the text of every menu, toolbar button, label, group box and tab
 * page, and shows the CN or EN set of panels. Combo boxes get new entry text while keeping their
 * current selection. Finally the handler rewrites the cells of the first 1001 channel rows from
 * one language to the other. The lookup arrays (None, PowerItem, BusyLock, BandItem, ScanAdd,
 * Encrypt, DcsStandard) hold the Chinese entries first and the English entries right after them,
 * so Language times the block size gives the start of a block.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace UV518
{
	public partial class MainForm : Form
	{
        #region 语言切换

        /// <summary>
        /// Handles the Chinese menu entry by setting Language to 0 and re-texting the whole form in
        /// Chinese. The English handler below does the same in reverse, so any control added to one
        /// handler must be added to the other. If one is missed, that control keeps the previous
        /// language's text after a switch.
        /// </summary>
        private void mbtnCN_Click(object sender, EventArgs e)
        {
            // Language is the index into the per-language lookup arrays below, where 0 selects the
            // first (Chinese) block of each array, so it must be set before any of those arrays
            // are read.
            Language = 0;
            
            // The choice is stored as its numeric string under LanguageKey, so the value saved
            // here is "0".
            SaveToRegistry(LanguageKey, Language.ToString());

            // Fixed Chinese captions for the title bar, the File and Program menus, and the
            // matching toolbar buttons, which repeat the menu commands.
            this.Text = "RT-20M 对讲机写频软件";
            mbtnFile.Text = "文件(F)";
            mbtnNew.Text = "新建";
            mbtnOpen.Text = "打开";
            mbtnSave.Text = "保存";
            mbtnExit.Text = "退出";
            mbtnProgram.Text = "编程(P)";
            mbtnRead.Text = "读取";
            mbtnWrite.Text = "写入";
            mbtnPort.Text = "端口选择";         
            // The language menu keeps the same bilingual caption in both handlers, so a user can
            // find it whatever language is showing.
            mbtnLanguage.Text = "Language(L)";
            mbtnHelp.Text = "帮助";
            mbtnAbout.Text = "关于";
            tbtnNew.Text = "新建";
            tbtnOpen.Text = "打开";
            tbtnSave.Text = "保存";
            tbtnRead.Text = "读取";
            tbtnWrite.Text = "写入";
            tbtnPort.Text = "端口选择";
            tbtnAbout.Text = "关于";
            labFCC.Text = "认证模式：";
            labPort.Text = "端口：";
            // The mode button shows the current port mode rather than a fixed caption: true gives
            // the normal-mode label and false gives the low-speed label. Its text must therefore
            // be rebuilt from flg_PortMode whenever the language changes.
            if (flg_PortMode  == true) tbtnMode.Text = "正常模式";
            else tbtnMode.Text = "低速模式";
                      
            // Captions of the group boxes on the settings pages.
            GrpPassword.Text = "本机ID及密码";
            GrpStartSet.Text = "开机设置";
            GrpPicture.Text = "开机图片编辑";
            GrpTXAllow.Text = "解除发射限制";
            GrpBasic.Text = "基本设置";
            GrpRadio.Text = "收音机设置";
            GrpRadioSet.Text = "设置";

            // Tab page captions, in page order from tabPage1 to tabPage5.
            tabPage1.Text = "信道设置";
            tabPage2.Text = "基本设置1";
            tabPage3.Text = "基本设置2";
            tabPage4.Text = "DTMF设置";
            tabPage5.Text = "收音机设置";
            BtnOpenPIC.Text = "导入";
            BtnWritePIC.Text = "写入";

            // Each settings area has a Chinese panel and an English panel, and exactly one of each
            // pair is made visible. Here every CN panel is shown and its EN twin is hidden.
            P_PW_CN.Visible = true;
            P_START_CN.Visible = true;
            P_BASIC_CN.Visible = true;
            P_CH_CN.Visible = true;

            P_PW_EN.Visible = false;
            P_START_EN.Visible = false;
            P_BASIC_EN.Visible = false;
            P_CH_EN.Visible = false;

            P_DTMF_CN.Visible = true;
            P_DTMF_EN.Visible = false;

            P_RADIO_1_CN.Visible = true;
            P_RADIO_1_EN.Visible = false;

            P_FM_CN.Visible = true;
            P_FM_EN.Visible = false;

            // The LW, MW and SW panels are hidden in both languages, so switching language never
            // reveals them.
            P_LW_CN.Visible = false;
            P_LW_EN.Visible = false;
            P_MW_CN.Visible = false;
            P_MW_EN.Visible = false;
            P_SW_CN.Visible = false;
            P_SW_EN.Visible = false;

            // Every fixed-list combo box follows the same three steps. The current SelectedIndex
            // is saved, the entries are overwritten in place at fixed positions, and then the
            // saved index is assigned back, so the same choice stays selected with its new text.
            // Entry order carries the meaning of the setting, so the Chinese and English lists
            // must stay index-for-index aligned.
            int tempindex = 0;
            tempindex = cboxTestMode.SelectedIndex;
            cboxTestMode.Items[0] = "关闭";
            cboxTestMode.Items[1] = "开启";
            cboxTestMode.SelectedIndex = tempindex;
    
            tempindex = cboxVoice.SelectedIndex;
            cboxVoice.Items[0] = "关闭";
            cboxVoice.Items[1] = "开启";
            cboxVoice.SelectedIndex = tempindex;

            tempindex = cboxBeep.SelectedIndex;
            cboxBeep.Items[0] = "关闭";
            cboxBeep.Items[1] = "开启";
            cboxBeep.SelectedIndex = tempindex;

            // Five Roger choices, at indices 0 to 4, matching the five entries set in the English
            // handler.
            tempindex = cboxRoger.SelectedIndex;
            cboxRoger.Items[0] = "关闭";
            cboxRoger.Items[1] = "结束音1";
            cboxRoger.Items[2] = "结束音2";
            cboxRoger.Items[3] = "发送ID";
            cboxRoger.Items[4] = "发送GPS";
            cboxRoger.SelectedIndex = tempindex;

            tempindex = cboxCHName.SelectedIndex;
            cboxCHName.Items[0] = "信道号";
            cboxCHName.Items[1] = "信道名";
            cboxCHName.SelectedIndex = tempindex;

            tempindex = cboxTXPRI.SelectedIndex;
            cboxTXPRI.Items[0] = "编辑";
            cboxTXPRI.Items[1] = "繁忙";
            cboxTXPRI.SelectedIndex = tempindex;

            tempindex = cboxTail.SelectedIndex;
            cboxTail.Items[0] = "关闭";
            cboxTail.Items[1] = "开启";
            cboxTail.SelectedIndex = tempindex;

            tempindex = cboxAPOOnOff.SelectedIndex;
            cboxAPOOnOff.Items[0] = "关闭";
            cboxAPOOnOff.Items[1] = "开启";
            cboxAPOOnOff.SelectedIndex = tempindex;

            tempindex = cboxNOAA.SelectedIndex;
            cboxNOAA.Items[0] = "关闭";
            cboxNOAA.Items[1] = "开启";
            cboxNOAA.SelectedIndex = tempindex;

            tempindex = cboxRXRecord.SelectedIndex;
            cboxRXRecord.Items[0] = "关闭";
            cboxRXRecord.Items[1] = "开启";
            cboxRXRecord.SelectedIndex = tempindex;

            tempindex = cboxTXRecord.SelectedIndex;
            cboxTXRecord.Items[0] = "关闭";
            cboxTXRecord.Items[1] = "开启";
            cboxTXRecord.SelectedIndex = tempindex;

            // Only entry 0 is language text for this box, and for cboxTOT and cboxTLock below. Any
            // further entries are left as they are.
            tempindex = cboxLight.SelectedIndex;
            cboxLight.Items[0] = "关闭";
            cboxLight.SelectedIndex = tempindex;

            tempindex = cboxTOT.SelectedIndex;
            cboxTOT.Items[0] = "关闭";
            cboxTOT.SelectedIndex = tempindex;

            tempindex = cboxTLock.SelectedIndex;
            cboxTLock.Items[0] = "关闭";
            cboxTLock.SelectedIndex = tempindex;

            tempindex = cboxLock.SelectedIndex;
            cboxLock.Items[0] = "关闭";
            cboxLock.Items[1] = "开启";
            cboxLock.SelectedIndex = tempindex;

            tempindex = cboxVOX.SelectedIndex;
            cboxVOX.Items[0] = "关闭";
            cboxVOX.Items[1] = "开启";
            cboxVOX.SelectedIndex = tempindex;

            tempindex = cboxScanDIR.SelectedIndex;
            cboxScanDIR.Items[0] = "向上";
            cboxScanDIR.Items[1] = "向下";
            cboxScanDIR.SelectedIndex = tempindex;

            tempindex = cboxScanMode.SelectedIndex;
            cboxScanMode.Items[0] = "时间模式";
            cboxScanMode.Items[1] = "载波模式";
            cboxScanMode.Items[2] = "搜索模式";
            cboxScanMode.SelectedIndex = tempindex;

            tempindex = cboxScanCH.SelectedIndex;
            cboxScanCH.Items[0] = "返回初始信道";
            cboxScanCH.Items[1] = "驻留当前信道";
            cboxScanCH.SelectedIndex = tempindex;

            tempindex = cboxDualStandby.SelectedIndex;
            cboxDualStandby.Items[0] = "关闭";
            cboxDualStandby.Items[1] = "开启";
            cboxDualStandby.SelectedIndex = tempindex;

            tempindex = cboxDualDisplay.SelectedIndex;
            cboxDualDisplay.Items[0] = "关闭";
            cboxDualDisplay.Items[1] = "开启";
            cboxDualDisplay.SelectedIndex = tempindex;

            tempindex = cboxModeA.SelectedIndex;
            cboxModeA.Items[0] = "信道模式";
            cboxModeA.Items[1] = "频率模式";
            cboxModeA.SelectedIndex = tempindex;

            tempindex = cboxModeB.SelectedIndex;
            cboxModeB.Items[0] = "信道模式";
            cboxModeB.Items[1] = "频率模式";
            cboxModeB.SelectedIndex = tempindex;

            tempindex = cboxTR.SelectedIndex;
            cboxTR.Items[0] = "关闭";
            cboxTR.Items[1] = "脱网";
            cboxTR.Items[2] = "倒频";
            cboxTR.SelectedIndex = tempindex;

            tempindex = cboxBluetooth.SelectedIndex;
            cboxBluetooth.Items[0] = "关闭";
            cboxBluetooth.Items[1] = "开启";
            cboxBluetooth.SelectedIndex = tempindex;

            tempindex = cboxGPS.SelectedIndex;
            cboxGPS.Items[0] = "关闭";
            cboxGPS.Items[1] = "开启";
            cboxGPS.SelectedIndex = tempindex;

            tempindex = cboxNR.SelectedIndex;
            cboxNR.Items[0] = "关闭";
            cboxNR.Items[1] = "开启";
            cboxNR.SelectedIndex = tempindex;

            // The six cboxFS combo boxes share one twelve-entry list in the same order, indices 0
            // to 11. A stored index therefore means the same function in every one of these boxes
            // and in both languages.
            tempindex = cboxFS1S.SelectedIndex;
            cboxFS1S.Items[0] = "无定义";
            cboxFS1S.Items[1] = "监听";
            cboxFS1S.Items[2] = "一键测频";
            cboxFS1S.Items[3] = "脱网倒频";
            cboxFS1S.Items[4] = "快捷信道";
            cboxFS1S.Items[5] = "本地报警";
            cboxFS1S.Items[6] = "远程报警";
            cboxFS1S.Items[7] = "天气预报";
            cboxFS1S.Items[8] = "发送单音";
            cboxFS1S.Items[9] = "发射结束音";
            cboxFS1S.Items[10] = "GPS";
            cboxFS1S.Items[11] = "手动录音";
            cboxFS1S.SelectedIndex = tempindex;

            tempindex = cboxFS1L.SelectedIndex;
            cboxFS1L.Items[0] = "无定义";
            cboxFS1L.Items[1] = "监听";
            cboxFS1L.Items[2] = "一键测频";
            cboxFS1L.Items[3] = "脱网倒频";
            cboxFS1L.Items[4] = "快捷信道";
            cboxFS1L.Items[5] = "本地报警";
            cboxFS1L.Items[6] = "远程报警";
            cboxFS1L.Items[7] = "天气预报";
            cboxFS1L.Items[8] = "发送单音";
            cboxFS1L.Items[9] = "发射结束音";
            cboxFS1L.Items[10] = "GPS";
            cboxFS1L.Items[11] = "手动录音";
            cboxFS1L.SelectedIndex = tempindex;

            tempindex = cboxFS2S.SelectedIndex;
            cboxFS2S.Items[0] = "无定义";
            cboxFS2S.Items[1] = "监听";
            cboxFS2S.Items[2] = "一键测频";
            cboxFS2S.Items[3] = "脱网倒频";
            cboxFS2S.Items[4] = "快捷信道";
            cboxFS2S.Items[5] = "本地报警";
            cboxFS2S.Items[6] = "远程报警";
            cboxFS2S.Items[7] = "天气预报";
            cboxFS2S.Items[8] = "发送单音";
            cboxFS2S.Items[9] = "发射结束音";
            cboxFS2S.Items[10] = "GPS";
            cboxFS2S.Items[11] = "手动录音";
            cboxFS2S.SelectedIndex = tempindex;

            tempindex = cboxFS2L.SelectedIndex;
            cboxFS2L.Items[0] = "无定义";
            cboxFS2L.Items[1] = "监听";
            cboxFS2L.Items[2] = "一键测频";
            cboxFS2L.Items[3] = "脱网倒频";
            cboxFS2L.Items[4] = "快捷信道";
            cboxFS2L.Items[5] = "本地报警";
            cboxFS2L.Items[6] = "远程报警";
            cboxFS2L.Items[7] = "天气预报";
            cboxFS2L.Items[8] = "发送单音";
            cboxFS2L.Items[9] = "发射结束音";
            cboxFS2L.Items[10] = "GPS";
            cboxFS2L.Items[11] = "手动录音";
            cboxFS2L.SelectedIndex = tempindex;

            tempindex = cboxFS3S.SelectedIndex;
            cboxFS3S.Items[0] = "无定义";
            cboxFS3S.Items[1] = "监听";
            cboxFS3S.Items[2] = "一键测频";
            cboxFS3S.Items[3] = "脱网倒频";
            cboxFS3S.Items[4] = "快捷信道";
            cboxFS3S.Items[5] = "本地报警";
            cboxFS3S.Items[6] = "远程报警";
            cboxFS3S.Items[7] = "天气预报";
            cboxFS3S.Items[8] = "发送单音";
            cboxFS3S.Items[9] = "发射结束音";
            cboxFS3S.Items[10] = "GPS";
            cboxFS3S.Items[11] = "手动录音";
            cboxFS3S.SelectedIndex = tempindex;

            tempindex = cboxFS3L.SelectedIndex;
            cboxFS3L.Items[0] = "无定义";
            cboxFS3L.Items[1] = "监听";
            cboxFS3L.Items[2] = "一键测频";
            cboxFS3L.Items[3] = "脱网倒频";
            cboxFS3L.Items[4] = "快捷信道";
            cboxFS3L.Items[5] = "本地报警";
            cboxFS3L.Items[6] = "远程报警";
            cboxFS3L.Items[7] = "天气预报";
            cboxFS3L.Items[8] = "发送单音";
            cboxFS3L.Items[9] = "发射结束音";
            cboxFS3L.Items[10] = "GPS";
            cboxFS3L.Items[11] = "手动录音";
            cboxFS3L.SelectedIndex = tempindex;

            // Four choices, at indices 0 to 3.
            tempindex = cboxSendMode.SelectedIndex;
            cboxSendMode.Items[0] = "关闭";
            cboxSendMode.Items[1] = "发射开始";
            cboxSendMode.Items[2] = "发射结束";
            cboxSendMode.Items[3] = "开始及结束";
            cboxSendMode.SelectedIndex = tempindex;

            tempindex = cboxDTMFDis.SelectedIndex;
            cboxDTMFDis.Items[0] = "关闭";
            cboxDTMFDis.Items[1] = "开启";
            cboxDTMFDis.SelectedIndex = tempindex;

            // Two choices; index 1 is the standby-receive option.
            tempindex = cboxRadioMode.SelectedIndex;
            cboxRadioMode.Items[0] = "关闭";
            cboxRadioMode.Items[1] = "守候接收";
            cboxRadioMode.SelectedIndex = tempindex;

            // Only entry 0 of the Rx and Tx sub combo boxes depends on the language, and its text
            // comes from None[Language]. The Text property is also set from the restored entry.
            // Because Items is indexed with the saved value, these boxes must have a selection:
            // with SelectedIndex at -1 the lookup throws.
            int tempindex1 = cboxRxSub.SelectedIndex;
            cboxRxSub.Items[0] = None[Language];
            cboxRxSub.SelectedIndex = tempindex1;
            cboxRxSub.Text = cboxRxSub.Items[tempindex1].ToString();
            tempindex1 = cboxTxSub.SelectedIndex;
            cboxTxSub.Items[0] = None[Language];
            cboxTxSub.SelectedIndex = tempindex1;
            cboxTxSub.Text = cboxTxSub.Items[tempindex1].ToString();

            // The per-channel combo boxes are emptied and refilled from the shared arrays instead
            // of being edited in place. Clear drops the selection, so the saved index is assigned
            // back afterwards. PowerItem holds two entries per language, so with Language 0 the
            // entries added are PowerItem[0] and PowerItem[1].
            tempindex1 = cboxPower.SelectedIndex;
            cboxPower.Items.Clear();
            cboxPower.Items.Add(PowerItem[Language * 2]);
            cboxPower.Items.Add(PowerItem[1 + Language * 2]);
            cboxPower.SelectedIndex = tempindex1;

            // BusyLock uses a block of three per language, so Language 0 adds indices 0, 1 and 2.
            tempindex1 = cboxTxLimit.SelectedIndex;
            cboxTxLimit.Items.Clear();
            cboxTxLimit.Items.Add(BusyLock[Language * 3]);
            cboxTxLimit.Items.Add(BusyLock[1 + Language * 3]);
            cboxTxLimit.Items.Add(BusyLock[2 + Language * 3]);
            cboxTxLimit.SelectedIndex = tempindex1;

            // BandItem and ScanAdd use blocks of two, the same as PowerItem.
            tempindex1 = cboxBand.SelectedIndex;
            cboxBand.Items.Clear();
            cboxBand.Items.Add(BandItem[Language * 2]);
            cboxBand.Items.Add(BandItem[1 + Language * 2]);
            cboxBand.SelectedIndex = tempindex1;

            tempindex1 = cboxScan.SelectedIndex;
            cboxScan.Items.Clear();
            cboxScan.Items.Add(ScanAdd[Language * 2]);
            cboxScan.Items.Add(ScanAdd[1 + Language * 2]);
            cboxScan.SelectedIndex = tempindex1;

            // Encrypt uses a block of four per language, so Language 0 adds indices 0 to 3 and
            // Language 1 adds indices 4 to 7.
            tempindex1 = cboxHopping.SelectedIndex;
            cboxHopping.Items.Clear();
            cboxHopping.Items.Add(Encrypt[Language * 4]);
            cboxHopping.Items.Add(Encrypt[1 + Language * 4]);
            cboxHopping.Items.Add(Encrypt[2 + Language * 4]);
            cboxHopping.Items.Add(Encrypt[3 + Language * 4]);
            cboxHopping.SelectedIndex = tempindex1;

            // DcsStandard uses a block of three per language, like BusyLock.
            tempindex1 = cboxDcsInput.SelectedIndex;
            cboxDcsInput.Items.Clear();
            cboxDcsInput.Items.Add(DcsStandard[Language * 3]);
            cboxDcsInput.Items.Add(DcsStandard[1 + Language * 3]);
            cboxDcsInput.Items.Add(DcsStandard[2 + Language * 3]);
            cboxDcsInput.SelectedIndex = tempindex1;

            // Walks channel rows 0 to 1000, which is 1001 rows, so listChannel must hold at least
            // that many items or the indexer throws. Only rows within that range are translated.
            for (int i = 0; i < 1001; i++)
            {
                // Columns 3 and 5 hold None values; the English text None[1] becomes the Chinese
                // text None[0]. A cell whose text matches no English entry, for example one
                // already in Chinese, is left unchanged, so running this handler twice has no
                // further effect.
                if (listChannel.Items[i].SubItems[3].Text == None[1]) listChannel.Items[i].SubItems[3].Text = None[0];
                if (listChannel.Items[i].SubItems[5].Text == None[1]) listChannel.Items[i].SubItems[5].Text = None[0];
                // The checks on one cell run one after another, so a cell changed by one line is
                // tested again by the next. The mapping stays one-to-one only while the entries of
                // each array all differ. In a column, English index k plus block size maps back to
                // Chinese index k. For example, PowerItem[3] becomes PowerItem[1].
                if (listChannel.Items[i].SubItems[6].Text == PowerItem[2]) listChannel.Items[i].SubItems[6].Text = PowerItem[0];
                if (listChannel.Items[i].SubItems[6].Text == PowerItem[3]) listChannel.Items[i].SubItems[6].Text = PowerItem[1];
                // Column 7 maps BusyLock entries 3, 4 and 5 to entries 0, 1 and 2.
                if (listChannel.Items[i].SubItems[7].Text == BusyLock[3]) listChannel.Items[i].SubItems[7].Text = BusyLock[0];
                if (listChannel.Items[i].SubItems[7].Text == BusyLock[4]) listChannel.Items[i].SubItems[7].Text = BusyLock[1];
                if (listChannel.Items[i].SubItems[7].Text == BusyLock[5]) listChannel.Items[i].SubItems[7].Text = BusyLock[2];
                // Columns 8 and 9 map BandItem and ScanAdd entries 2 and 3 back to entries 0 and
                // 1.
                if (listChannel.Items[i].SubItems[8].Text == BandItem[2]) listChannel.Items[i].SubItems[8].Text = BandItem[0];
                if (listChannel.Items[i].SubItems[8].Text == BandItem[3]) listChannel.Items[i].SubItems[8].Text = BandItem[1];
                if (listChannel.Items[i].SubItems[9].Text == ScanAdd[2]) listChannel.Items[i].SubItems[9].Text = ScanAdd[0];
                if (listChannel.Items[i].SubItems[9].Text == ScanAdd[3]) listChannel.Items[i].SubItems[9].Text = ScanAdd[1];
                // Column 10 maps Encrypt entries 4 to 7 to entries 0 to 3, keeping the position
                // within the block of four.
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[4]) listChannel.Items[i].SubItems[10].Text = Encrypt[0];
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[5]) listChannel.Items[i].SubItems[10].Text = Encrypt[1];
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[6]) listChannel.Items[i].SubItems[10].Text = Encrypt[2];
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[7]) listChannel.Items[i].SubItems[10].Text = Encrypt[3];
                // Column 11 maps DcsStandard entries 3, 4 and 5 back to entries 0, 1 and 2.
                if (listChannel.Items[i].SubItems[11].Text == DcsStandard[3]) listChannel.Items[i].SubItems[11].Text = DcsStandard[0];
                if (listChannel.Items[i].SubItems[11].Text == DcsStandard[4]) listChannel.Items[i].SubItems[11].Text = DcsStandard[1];
                if (listChannel.Items[i].SubItems[11].Text == DcsStandard[5]) listChannel.Items[i].SubItems[11].Text = DcsStandard[2];
            }
        }


        /// <summary>
        /// Handles the English menu entry. It mirrors the Chinese handler step for step with
        /// Language set to 1, so the lookup arrays are read from their second (English) block and
        /// the channel cells are translated from Chinese to English.
        /// </summary>
        private void mbtnEN_Click(object sender, EventArgs e)
        {
            // With Language 1, each array lookup skips the Chinese block. For example,
            // Encrypt[Language * 4] reads Encrypt[4].
            Language = 1;
            
            // Stores "1" under LanguageKey, the same registry value that the Chinese handler sets
            // to "0".
            SaveToRegistry(LanguageKey, Language.ToString());

            // The English title bar is generic, while the Chinese title carries a specific model
            // name.
            this.Text = "Two-way radio programming tool";
            mbtnFile.Text = "File(F)";
            mbtnNew.Text = "New";
            mbtnOpen.Text = "Open";
            mbtnSave.Text = "Save";
            mbtnExit.Text = "Exit";
            mbtnProgram.Text = "Program(P)";
            mbtnRead.Text = "Read";
            mbtnWrite.Text = "Write";
            mbtnPort.Text = "Port";         
            mbtnLanguage.Text = "Language(L)";
            mbtnHelp.Text = "Help";
            mbtnAbout.Text = "About";
            tbtnNew.Text = "New";
            tbtnOpen.Text = "Open";
            tbtnSave.Text = "Save";
            tbtnRead.Text = "Read";
            tbtnWrite.Text = "Write";
            tbtnPort.Text = "Port";
            // As in the Chinese handler, the mode caption below is chosen from flg_PortMode, not
            // fixed.
            tbtnAbout.Text = "About";
            labFCC.Text = "Certification mode:";
            labPort.Text = "Port:";
            if (flg_PortMode  == true) tbtnMode.Text = "Normal mode";
            else tbtnMode.Text = "Low speed mode";
                      
            GrpPassword.Text = "ID and password";
            GrpStartSet.Text = "Start-up settings";
            GrpPicture.Text = "Boot picture edit";
            GrpTXAllow.Text = "Release TX limit";
            GrpBasic.Text = "Basic settings";
            GrpRadio.Text = "Radio settings";
            GrpRadioSet.Text = "Settings";

            tabPage1.Text = "Channel";
            tabPage2.Text = "Basic settings 1";
            tabPage3.Text = "Basic settings 2";
            tabPage4.Text = "DTMF";
            tabPage5.Text = "Radio settings";
            BtnOpenPIC.Text = "Import";
            BtnWritePIC.Text = "Write";

            // Hides every CN panel and shows its EN twin, the reverse of the Chinese handler.
            P_PW_CN.Visible = false;
            P_START_CN.Visible = false;
            P_BASIC_CN.Visible = false;
            P_CH_CN.Visible = false;

            P_PW_EN.Visible = true;
            P_START_EN.Visible = true;
            P_BASIC_EN.Visible = true;
            P_CH_EN.Visible = true;

            P_DTMF_CN.Visible = false;
            P_DTMF_EN.Visible = true;

            P_RADIO_1_CN.Visible = false;
            P_RADIO_1_EN.Visible = true;

            P_FM_CN.Visible = false;
            P_FM_EN.Visible = true;

            // The LW, MW and SW panels stay hidden here as well.
            P_LW_CN.Visible = false;
            P_LW_EN.Visible = false;
            P_MW_CN.Visible = false;
            P_MW_EN.Visible = false;
            P_SW_CN.Visible = false;
            P_SW_EN.Visible = false;

            // Same save, overwrite and restore pattern as in the Chinese handler. Each entry here
            // sits at the same index as its Chinese counterpart, which is what lets the saved
            // index be reused unchanged.
            int tempindex = 0;
            tempindex = cboxTestMode.SelectedIndex;
            cboxTestMode.Items[0] = "Off";
            cboxTestMode.Items[1] = "On";
            cboxTestMode.SelectedIndex = tempindex;
    
            tempindex = cboxVoice.SelectedIndex;
            cboxVoice.Items[0] = "Off";
            cboxVoice.Items[1] = "On";
            cboxVoice.SelectedIndex = tempindex;

            tempindex = cboxBeep.SelectedIndex;
            cboxBeep.Items[0] = "Off";
            cboxBeep.Items[1] = "On";
            cboxBeep.SelectedIndex = tempindex;

            tempindex = cboxRoger.SelectedIndex;
            cboxRoger.Items[0] = "Off";
            cboxRoger.Items[1] = "Roger 1";
            cboxRoger.Items[2] = "Roger 2";
            cboxRoger.Items[3] = "Send ID";
            cboxRoger.Items[4] = "Send GPS";
            cboxRoger.SelectedIndex = tempindex;

            tempindex = cboxCHName.SelectedIndex;
            cboxCHName.Items[0] = "CH number";
            cboxCHName.Items[1] = "CH name";
            cboxCHName.SelectedIndex = tempindex;

            tempindex = cboxTXPRI.SelectedIndex;
            cboxTXPRI.Items[0] = "Edit";
            cboxTXPRI.Items[1] = "Busy";
            cboxTXPRI.SelectedIndex = tempindex;

            tempindex = cboxTail.SelectedIndex;
            cboxTail.Items[0] = "Off";
            cboxTail.Items[1] = "On";
            cboxTail.SelectedIndex = tempindex;

            tempindex = cboxAPOOnOff.SelectedIndex;
            cboxAPOOnOff.Items[0] = "Off";
            cboxAPOOnOff.Items[1] = "On";
            cboxAPOOnOff.SelectedIndex = tempindex;

            tempindex = cboxNOAA.SelectedIndex;
            cboxNOAA.Items[0] = "Off";
            cboxNOAA.Items[1] = "On";
            cboxNOAA.SelectedIndex = tempindex;

            tempindex = cboxRXRecord.SelectedIndex;
            cboxRXRecord.Items[0] = "Off";
            cboxRXRecord.Items[1] = "On";
            cboxRXRecord.SelectedIndex = tempindex;

            tempindex = cboxTXRecord.SelectedIndex;
            cboxTXRecord.Items[0] = "Off";
            cboxTXRecord.Items[1] = "On";
            cboxTXRecord.SelectedIndex = tempindex;

            // As in Chinese, only entry 0 of cboxLight, cboxTOT and cboxTLock is rewritten.
            tempindex = cboxLight.SelectedIndex;
            cboxLight.Items[0] = "Off";
            cboxLight.SelectedIndex = tempindex;

            tempindex = cboxTOT.SelectedIndex;
            cboxTOT.Items[0] = "Off";
            cboxTOT.SelectedIndex = tempindex;

            tempindex = cboxTLock.SelectedIndex;
            cboxTLock.Items[0] = "Off";
            cboxTLock.SelectedIndex = tempindex;

            tempindex = cboxLock.SelectedIndex;
            cboxLock.Items[0] = "Off";
            cboxLock.Items[1] = "On";
            cboxLock.SelectedIndex = tempindex;

            tempindex = cboxVOX.SelectedIndex;
            cboxVOX.Items[0] = "Off";
            cboxVOX.Items[1] = "On";
            cboxVOX.SelectedIndex = tempindex;

            tempindex = cboxScanDIR.SelectedIndex;
            cboxScanDIR.Items[0] = "Up";
            cboxScanDIR.Items[1] = "Down";
            cboxScanDIR.SelectedIndex = tempindex;

            tempindex = cboxScanMode.SelectedIndex;
            cboxScanMode.Items[0] = "Time mode";
            cboxScanMode.Items[1] = "Carrier mode";
            cboxScanMode.Items[2] = "Search mode";
            cboxScanMode.SelectedIndex = tempindex;

            tempindex = cboxScanCH.SelectedIndex;
            cboxScanCH.Items[0] = "Return to start CH";
            cboxScanCH.Items[1] = "Stay on current CH";
            cboxScanCH.SelectedIndex = tempindex;

            tempindex = cboxDualStandby.SelectedIndex;
            cboxDualStandby.Items[0] = "Off";
            cboxDualStandby.Items[1] = "On";
            cboxDualStandby.SelectedIndex = tempindex;

            tempindex = cboxDualDisplay.SelectedIndex;
            cboxDualDisplay.Items[0] = "Off";
            cboxDualDisplay.Items[1] = "On";
            cboxDualDisplay.SelectedIndex = tempindex;

            tempindex = cboxModeA.SelectedIndex;
            cboxModeA.Items[0] = "CH mode";
            cboxModeA.Items[1] = "Freq mode";
            cboxModeA.SelectedIndex = tempindex;

            tempindex = cboxModeB.SelectedIndex;
            cboxModeB.Items[0] = "CH mode";
            cboxModeB.Items[1] = "Freq mode";
            cboxModeB.SelectedIndex = tempindex;

            tempindex = cboxTR.SelectedIndex;
            cboxTR.Items[0] = "Off";
            cboxTR.Items[1] = "Off-net";
            cboxTR.Items[2] = "Reverse";
            cboxTR.SelectedIndex = tempindex;

            tempindex = cboxBluetooth.SelectedIndex;
            cboxBluetooth.Items[0] = "Off";
            cboxBluetooth.Items[1] = "On";
            cboxBluetooth.SelectedIndex = tempindex;

            tempindex = cboxGPS.SelectedIndex;
            cboxGPS.Items[0] = "Off";
            cboxGPS.Items[1] = "On";
            cboxGPS.SelectedIndex = tempindex;

            tempindex = cboxNR.SelectedIndex;
            cboxNR.Items[0] = "Off";
            cboxNR.Items[1] = "On";
            cboxNR.SelectedIndex = tempindex;

            // Same twelve-function order as the Chinese list, at indices 0 to 11, for all six
            // cboxFS combo boxes.
            tempindex = cboxFS1S.SelectedIndex;
            cboxFS1S.Items[0] = "Undefined";
            cboxFS1S.Items[1] = "Monitor";
            cboxFS1S.Items[2] = "Freq detect";
            cboxFS1S.Items[3] = "Off-net/Reverse";
            cboxFS1S.Items[4] = "Quick CH";
            cboxFS1S.Items[5] = "Local alarm";
            cboxFS1S.Items[6] = "Remote alarm";
            cboxFS1S.Items[7] = "Weather";
            cboxFS1S.Items[8] = "Send tone";
            cboxFS1S.Items[9] = "Roger tone";
            cboxFS1S.Items[10] = "GPS";
            cboxFS1S.Items[11] = "Manual record";
            cboxFS1S.SelectedIndex = tempindex;

            tempindex = cboxFS1L.SelectedIndex;
            cboxFS1L.Items[0] = "Undefined";
            cboxFS1L.Items[1] = "Monitor";
            cboxFS1L.Items[2] = "Freq detect";
            cboxFS1L.Items[3] = "Off-net/Reverse";
            cboxFS1L.Items[4] = "Quick CH";
            cboxFS1L.Items[5] = "Local alarm";
            cboxFS1L.Items[6] = "Remote alarm";
            cboxFS1L.Items[7] = "Weather";
            cboxFS1L.Items[8] = "Send tone";
            cboxFS1L.Items[9] = "Roger tone";
            cboxFS1L.Items[10] = "GPS";
            cboxFS1L.Items[11] = "Manual record";
            cboxFS1L.SelectedIndex = tempindex;

            tempindex = cboxFS2S.SelectedIndex;
            cboxFS2S.Items[0] = "Undefined";
            cboxFS2S.Items[1] = "Monitor";
            cboxFS2S.Items[2] = "Freq detect";
            cboxFS2S.Items[3] = "Off-net/Reverse";
            cboxFS2S.Items[4] = "Quick CH";
            cboxFS2S.Items[5] = "Local alarm";
            cboxFS2S.Items[6] = "Remote alarm";
            cboxFS2S.Items[7] = "Weather";
            cboxFS2S.Items[8] = "Send tone";
            cboxFS2S.Items[9] = "Roger tone";
            cboxFS2S.Items[10] = "GPS";
            cboxFS2S.Items[11] = "Manual record";
            cboxFS2S.SelectedIndex = tempindex;

            tempindex = cboxFS2L.SelectedIndex;
            cboxFS2L.Items[0] = "Undefined";
            cboxFS2L.Items[1] = "Monitor";
            cboxFS2L.Items[2] = "Freq detect";
            cboxFS2L.Items[3] = "Off-net/Reverse";
            cboxFS2L.Items[4] = "Quick CH";
            cboxFS2L.Items[5] = "Local alarm";
            cboxFS2L.Items[6] = "Remote alarm";
            cboxFS2L.Items[7] = "Weather";
            cboxFS2L.Items[8] = "Send tone";
            cboxFS2L.Items[9] = "Roger tone";
            cboxFS2L.Items[10] = "GPS";
            cboxFS2L.Items[11] = "Manual record";
            cboxFS2L.SelectedIndex = tempindex;

            tempindex = cboxFS3S.SelectedIndex;
            cboxFS3S.Items[0] = "Undefined";
            cboxFS3S.Items[1] = "Monitor";
            cboxFS3S.Items[2] = "Freq detect";
            cboxFS3S.Items[3] = "Off-net/Reverse";
            cboxFS3S.Items[4] = "Quick CH";
            cboxFS3S.Items[5] = "Local alarm";
            cboxFS3S.Items[6] = "Remote alarm";
            cboxFS3S.Items[7] = "Weather";
            cboxFS3S.Items[8] = "Send tone";
            cboxFS3S.Items[9] = "Roger tone";
            cboxFS3S.Items[10] = "GPS";
            cboxFS3S.Items[11] = "Manual record";
            cboxFS3S.SelectedIndex = tempindex;

            tempindex = cboxFS3L.SelectedIndex;
            cboxFS3L.Items[0] = "Undefined";
            cboxFS3L.Items[1] = "Monitor";
            cboxFS3L.Items[2] = "Freq detect";
            cboxFS3L.Items[3] = "Off-net/Reverse";
            cboxFS3L.Items[4] = "Quick CH";
            cboxFS3L.Items[5] = "Local alarm";
            cboxFS3L.Items[6] = "Remote alarm";
            cboxFS3L.Items[7] = "Weather";
            cboxFS3L.Items[8] = "Send tone";
            cboxFS3L.Items[9] = "Roger tone";
            cboxFS3L.Items[10] = "GPS";
            cboxFS3L.Items[11] = "Manual record";
            cboxFS3L.SelectedIndex = tempindex;

            tempindex = cboxSendMode.SelectedIndex;
            cboxSendMode.Items[0] = "Off";
            cboxSendMode.Items[1] = "TX begin";
            cboxSendMode.Items[2] = "TX end";
            cboxSendMode.Items[3] = "Begin and end";
            cboxSendMode.SelectedIndex = tempindex;

            tempindex = cboxDTMFDis.SelectedIndex;
            cboxDTMFDis.Items[0] = "Off";
            cboxDTMFDis.Items[1] = "On";
            cboxDTMFDis.SelectedIndex = tempindex;

            tempindex = cboxRadioMode.SelectedIndex;
            cboxRadioMode.Items[0] = "Off";
            cboxRadioMode.Items[1] = "Standby receive";
            cboxRadioMode.SelectedIndex = tempindex;

            // Entry 0 becomes None[1], the English text. As in the Chinese handler, both boxes
            // must have a selection, because the Items lookup with index -1 throws.
            int tempindex1 = cboxRxSub.SelectedIndex;
            cboxRxSub.Items[0] = None[Language];
            cboxRxSub.SelectedIndex = tempindex1;
            cboxRxSub.Text = cboxRxSub.Items[tempindex1].ToString();
            tempindex1 = cboxTxSub.SelectedIndex;
            cboxTxSub.Items[0] = None[Language];
            cboxTxSub.SelectedIndex = tempindex1;
            cboxTxSub.Text = cboxTxSub.Items[tempindex1].ToString();

            // With Language 1, the entries added are PowerItem[2] and PowerItem[3], and the saved
            // index is restored after Clear.
            tempindex1 = cboxPower.SelectedIndex;
            cboxPower.Items.Clear();
            cboxPower.Items.Add(PowerItem[Language * 2]);
            cboxPower.Items.Add(PowerItem[1 + Language * 2]);
            cboxPower.SelectedIndex = tempindex1;

            // With Language 1, the entries added are BusyLock[3], BusyLock[4] and BusyLock[5].
            tempindex1 = cboxTxLimit.SelectedIndex;
            cboxTxLimit.Items.Clear();
            cboxTxLimit.Items.Add(BusyLock[Language * 3]);
            cboxTxLimit.Items.Add(BusyLock[1 + Language * 3]);
            cboxTxLimit.Items.Add(BusyLock[2 + Language * 3]);
            cboxTxLimit.SelectedIndex = tempindex1;

            tempindex1 = cboxBand.SelectedIndex;
            cboxBand.Items.Clear();
            cboxBand.Items.Add(BandItem[Language * 2]);
            cboxBand.Items.Add(BandItem[1 + Language * 2]);
            cboxBand.SelectedIndex = tempindex1;

            tempindex1 = cboxScan.SelectedIndex;
            cboxScan.Items.Clear();
            cboxScan.Items.Add(ScanAdd[Language * 2]);
            cboxScan.Items.Add(ScanAdd[1 + Language * 2]);
            cboxScan.SelectedIndex = tempindex1;

            // With Language 1, the entries added are Encrypt[4] to Encrypt[7], each at the same
            // position as its Chinese entry in the same combo box.
            tempindex1 = cboxHopping.SelectedIndex;
            cboxHopping.Items.Clear();
            cboxHopping.Items.Add(Encrypt[Language * 4]);
            cboxHopping.Items.Add(Encrypt[1 + Language * 4]);
            cboxHopping.Items.Add(Encrypt[2 + Language * 4]);
            cboxHopping.Items.Add(Encrypt[3 + Language * 4]);
            cboxHopping.SelectedIndex = tempindex1;

            // With Language 1, the entries added are DcsStandard[3], DcsStandard[4] and
            // DcsStandard[5].
            tempindex1 = cboxDcsInput.SelectedIndex;
            cboxDcsInput.Items.Clear();
            cboxDcsInput.Items.Add(DcsStandard[Language * 3]);
            cboxDcsInput.Items.Add(DcsStandard[1 + Language * 3]);
            cboxDcsInput.Items.Add(DcsStandard[2 + Language * 3]);
            cboxDcsInput.SelectedIndex = tempindex1;

            // Same 1001-row walk as in the Chinese handler, here translating each cell from the
            // Chinese block to the English block.
            for (int i = 0; i < 1001; i++)
            {
                // None[0] becomes None[1] in columns 3 and 5. Cells whose text matches no Chinese
                // entry stay as they are.
                if (listChannel.Items[i].SubItems[3].Text == None[0]) listChannel.Items[i].SubItems[3].Text = None[1];
                if (listChannel.Items[i].SubItems[5].Text == None[0]) listChannel.Items[i].SubItems[5].Text = None[1];
                // Chinese index k becomes English index k plus the block size. For example,
                // PowerItem[0] becomes PowerItem[2] and PowerItem[1] becomes PowerItem[3].
                if (listChannel.Items[i].SubItems[6].Text == PowerItem[0]) listChannel.Items[i].SubItems[6].Text = PowerItem[2];
                if (listChannel.Items[i].SubItems[6].Text == PowerItem[1]) listChannel.Items[i].SubItems[6].Text = PowerItem[3];
                // Column 7 maps BusyLock entries 0, 1 and 2 to entries 3, 4 and 5.
                if (listChannel.Items[i].SubItems[7].Text == BusyLock[0]) listChannel.Items[i].SubItems[7].Text = BusyLock[3];
                if (listChannel.Items[i].SubItems[7].Text == BusyLock[1]) listChannel.Items[i].SubItems[7].Text = BusyLock[4];
                if (listChannel.Items[i].SubItems[7].Text == BusyLock[2]) listChannel.Items[i].SubItems[7].Text = BusyLock[5];
                // Columns 8 and 9 map BandItem and ScanAdd entries 0 and 1 to entries 2 and 3.
                if (listChannel.Items[i].SubItems[8].Text == BandItem[0]) listChannel.Items[i].SubItems[8].Text = BandItem[2];
                if (listChannel.Items[i].SubItems[8].Text == BandItem[1]) listChannel.Items[i].SubItems[8].Text = BandItem[3];
                if (listChannel.Items[i].SubItems[9].Text == ScanAdd[0]) listChannel.Items[i].SubItems[9].Text = ScanAdd[2];
                if (listChannel.Items[i].SubItems[9].Text == ScanAdd[1]) listChannel.Items[i].SubItems[9].Text = ScanAdd[3];
                // Column 10 maps Encrypt entries 0 to 3 onto entries 4 to 7. These four checks run
                // in order on the same cell.
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[0]) listChannel.Items[i].SubItems[10].Text = Encrypt[4];
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[1]) listChannel.Items[i].SubItems[10].Text = Encrypt[5];
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[2]) listChannel.Items[i].SubItems[10].Text = Encrypt[6];
                if (listChannel.Items[i].SubItems[10].Text == Encrypt[3]) listChannel.Items[i].SubItems[10].Text = Encrypt[7];
                // Column 11 maps DcsStandard entries 0, 1 and 2 to entries 3, 4 and 5, the last of
                // the per-row translations.
                if (listChannel.Items[i].SubItems[11].Text == DcsStandard[0]) listChannel.Items[i].SubItems[11].Text = DcsStandard[3];
                if (listChannel.Items[i].SubItems[11].Text == DcsStandard[1]) listChannel.Items[i].SubItems[11].Text = DcsStandard[4];
                if (listChannel.Items[i].SubItems[11].Text == DcsStandard[2]) listChannel.Items[i].SubItems[11].Text = DcsStandard[5];
            }
        }

        #endregion
    }
}
