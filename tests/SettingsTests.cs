using System;
using System.Windows.Forms;
using Xunit;
using static UV518.Tests.Helpers;

namespace UV518.Tests
{
    public class SettingsTests
    {
        static MainForm Reopen(MainForm f)
        {
            f.SaveAllData();
            MainForm g = new MainForm();
            f.bufAll.CopyTo(g.bufAll, 0);
            g.SetPanel(true);
            return g;
        }

        [Fact]
        public void EverySettingsAreaComesBack()
        {
            MainForm f = new MainForm();
            string[] combos = { "cboxRoger", "cboxFreqStep", "cboxSQ", "cboxLight", "cboxTOT", "cboxVOXDelay", "cboxModeB",
                "cboxDualDisplay", "cboxTail", "cboxScanTimer", "cboxRadioMode", "cboxUTC", "cboxFS3S", "cboxStepFM",
                "cboxSendDelay", "cboxSendInterval", "cboxSendMode", "cboxSendSelect", "cboxDTMFDis", "cboxSendDuration" };
            string[] nums = { "numToneFreq", "numRangeB", "numGPSBaudrate", "numY", "numQCH5", "numSecond", "numFMFreq",
                "numDTMFGain", "numDecodeTH" };
            decimal[] values = { 1234, 321, 115200, 77, 555, 42, 101.7m, 33, 12 };
            foreach (string name in combos)
            {
                ComboBox c = Get<ComboBox>(f, name);
                c.SelectedIndex = c.Items.Count - 1 - (c.SelectedIndex == c.Items.Count - 1 ? 1 : 0);
            }
            for (int i = 0; i < nums.Length; i++) Get<NumericUpDown>(f, nums[i]).Value = values[i];
            Get<CheckBox>(f, "chboxDSP").Checked = true;
            Get<CheckBox>(f, "CH480").Checked = true;

            MainForm g = Reopen(f);
            foreach (string name in combos)
                Assert.True(Get<ComboBox>(f, name).SelectedIndex == Get<ComboBox>(g, name).SelectedIndex, name);
            for (int i = 0; i < nums.Length; i++) Assert.Equal(values[i], Get<NumericUpDown>(g, nums[i]).Value);
            Assert.True(Get<CheckBox>(g, "chboxDSP").Checked);
            Assert.True(Get<CheckBox>(g, "CH480").Checked);
            Assert.Equal(0, Get<ComboBox>(g, "cboxTXRecord").SelectedIndex);
            Assert.Equal(0, Get<ComboBox>(g, "cboxLock").SelectedIndex);
            Assert.Equal(0, f.bufAll[0x40] & 0x1c);
        }

        [Fact]
        public void DtmfCodesComeBack()
        {
            MainForm f = new MainForm();
            Get<TextBox>(f, "txtDTMF3").Text = "123*#";
            Get<TextBox>(f, "txtKill").Text = "ABCD";
            Get<TextBox>(f, "txtWakeup").Text = "01234567890123";
            MainForm g = Reopen(f);
            Assert.Equal("123*#", Get<TextBox>(g, "txtDTMF3").Text);
            Assert.Equal("ABCD", Get<TextBox>(g, "txtKill").Text);
            Assert.Equal("01234567890123", Get<TextBox>(g, "txtWakeup").Text);
            Assert.Equal("", Get<TextBox>(g, "txtDTMF1").Text);
        }
    }
}
