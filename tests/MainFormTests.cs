using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static UV518.Tests.Helpers;

namespace UV518.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartFillsTheListAndNewFileDefaults()
        {
            MainForm f = new MainForm();
            ListView list = Get<ListView>(f, "listChannel");
            Assert.Equal(1001, list.Items.Count);
            Assert.Equal(15, list.Items[0].SubItems.Count);
            Assert.Equal("1", list.Items[0].SubItems[1].Text);
            Assert.Equal("999", list.Items[998].SubItems[1].Text);
            Assert.Equal("VFO-A", list.Items[999].SubItems[1].Text);
            Assert.Equal("VFO-B", list.Items[1000].SubItems[1].Text);
            Assert.Equal("", list.Items[0].SubItems[2].Text);
            Assert.Equal("145.00000", list.Items[999].SubItems[2].Text);
            Assert.Equal("None", list.Items[1000].SubItems[3].Text);
            Assert.Equal(9600m, Get<NumericUpDown>(f, "numGPSBaudrate").Value);
            Assert.Equal("Normal mode", Get<ToolStripButton>(f, "tbtnMode").Text);
        }

        [Fact]
        public void NewPutsAChangedWindowBackToDefaults()
        {
            MainForm f = new MainForm();
            Get<TextBox>(f, "txtStart").Text = "HELLO";
            Get<NumericUpDown>(f, "numQCH1").Value = 77;
            Row(f, 0, "438.50000", "None", "438.50000", "None", "Low", "None", "Wide", "Add", "None", "None", "0", "0", "");
            f.SaveSingle(0);
            Call(new NewFileForm(f), "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(new string(' ', 32), Get<TextBox>(f, "txtStart").Text);
            Assert.Equal(1m, Get<NumericUpDown>(f, "numQCH1").Value);
            Assert.Equal("", Get<ListView>(f, "listChannel").Items[0].SubItems[2].Text);
            Assert.Equal(0xff, f.bufAll[0x1000]);
        }
    
        [Fact]
        public void SaveThenOpenBringsChannelsAndSettingsBack()
        {
            MainForm f = new MainForm();
            Row(f, 4, "438.50000", "88.5", "430.12500", "D023N", "High", "Tx", "Narrow", "Add", "2", "Type 1", "123456", "3", "AB啊");
            Get<TextBox>(f, "txtStart").Text = "WELCOME";
            Get<TextBox>(f, "txtID").Text = "ID42";
            Get<ComboBox>(f, "cboxRoger").SelectedIndex = 3;
            Get<NumericUpDown>(f, "numToneFreq").Value = 2100;
            Get<NumericUpDown>(f, "numFMFreq").Value = 98.5m;
            Get<CheckBox>(f, "CH240").Checked = true;
            f.SaveAllData();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, f.bufAll);

            MainForm g = new MainForm();
            using (FileStream s = new FileStream(path, FileMode.Open))
                s.Read(g.bufAll, 0, g.bufAll.Length);
            g.SetPanel(true);
            ListViewItem item = Get<ListView>(g, "listChannel").Items[4];
            string[] want = { "438.50000", "88.5", "430.12500", "D023N", "High", "Tx", "Narrow", "Add", "2", "Type 1", "123456", "3", "AB啊      " };
            for (int i = 0; i < 13; i++)
                Assert.Equal(want[i], item.SubItems[2 + i].Text);
            Assert.Equal("WELCOME", Get<TextBox>(g, "txtStart").Text.TrimEnd());
            Assert.Equal("ID42", Get<TextBox>(g, "txtID").Text.TrimEnd());
            Assert.Equal(3, Get<ComboBox>(g, "cboxRoger").SelectedIndex);
            Assert.Equal(2100m, Get<NumericUpDown>(g, "numToneFreq").Value);
            Assert.Equal(98.5m, Get<NumericUpDown>(g, "numFMFreq").Value);
            Assert.True(Get<CheckBox>(g, "CH240").Checked);
            File.Delete(path);
        }

        [Fact]
        public void StartTextAndIdArePackedAndCut()
        {
            MainForm f = new MainForm();
            TextBox start = Get<TextBox>(f, "txtStart");
            start.Text = "AB啊座";
            Assert.Equal(new byte[] { 0x41, 0x42, 0xf0, 0x00, 0xfe, 0xaa, 0x20 }, new ArraySegment<byte>(f.bufAll, 0, 7));
            start.Text = new string('x', 31) + "啊yz";
            Assert.Equal(new string('x', 31), start.Text);
            Assert.Equal(0x20, f.bufAll[31]);
            TextBox id = Get<TextBox>(f, "txtID");
            id.Text = "0123456789abcdefgh";
            Assert.Equal("0123456789abcdef", id.Text);
            Assert.Equal((byte)'f', f.bufAll[47]);
            Assert.Equal(0xff, f.bufAll[48]);
        }
    
        [Fact]
        public void PortDialogSetsThePort()
        {
            MainForm f = new MainForm();
            PortForm dlg = new PortForm(f);
            Get<ComboBox>(dlg, "cboxPort").Text = "/tmp/typed-port";
            Call(dlg, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal("/tmp/typed-port", f.Comm.PortName);
            Assert.Equal("/tmp/typed-port", f.labPortName.Text);
        }
    }
}
