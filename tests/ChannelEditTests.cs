using System;
using System.Windows.Forms;
using Xunit;
using static UV518.Tests.Helpers;

namespace UV518.Tests
{
    public class ChannelEditTests
    {
        static void Open(MainForm f, int row, int x)
        {
            Get<ListView>(f, "listChannel").Items[row].Selected = true;
            Call(f, "listChannel_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, x, 30, 0));
        }

        static void Enter(MainForm f)
        {
            Call(f, "txtRxFreq_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void EditorValuesGoIntoTheCellAndTheRecord()
        {
            MainForm f = new MainForm();
            f.Show();
            ListViewItem item = Get<ListView>(f, "listChannel").Items[4];
            TextBox rx = Get<TextBox>(f, "txtRxFreq");
            Open(f, 4, 300);
            Assert.True(rx.Visible);
            rx.Text = "438.5";
            Enter(f);
            Assert.Equal("438.50000", item.SubItems[2].Text);
            Assert.Equal("438.50000", item.SubItems[4].Text);
            Assert.Equal("None", item.SubItems[3].Text);
            Assert.Equal("Add", item.SubItems[9].Text);
            Assert.Equal("0", item.SubItems[12].Text);
            Assert.Equal(new byte[] { 0x10, 0x19, 0x9d, 0x02 }, new ArraySegment<byte>(f.bufAll, 0x1000 + 4 * 32, 4));

            Open(f, 4, 470);
            ComboBox power = Get<ComboBox>(f, "cboxPower");
            Assert.True(power.Visible);
            power.SelectedIndex = 1;
            f.HideControl();
            Assert.Equal("High", item.SubItems[6].Text);
            Assert.Equal(0x40, f.bufAll[0x1000 + 4 * 32 + 16] & 0x40);

            Open(f, 4, 130);
            rx.Text = "999";
            f.HideControl();
            Assert.Equal("438.50000", item.SubItems[2].Text);
            Open(f, 4, 130);
            rx.Text = "123456";
            f.HideControl();
            Assert.Equal("438.50000", item.SubItems[2].Text);

            Open(f, 4, 220);
            Get<ComboBox>(f, "cboxRxSub").Text = "";
            f.HideControl();
            Assert.Equal("None", item.SubItems[3].Text);

            Open(f, 4, 130);
            KeyPressEventArgs space = new KeyPressEventArgs(' ');
            Call(f, "txtRxFreq_KeyPress", null, space);
            Assert.True(space.Handled);
            Assert.Equal("", rx.Text);
            Enter(f);
            Assert.Equal("", item.SubItems[2].Text);
            Assert.Equal("", item.SubItems[6].Text);
            Assert.Equal(0xff, f.bufAll[0x1000 + 4 * 32]);
            f.Close();
        }

        [Fact]
        public void FrequencyChecksHoldTheBoundsAndRefuseNonDigits()
        {
            MainForm f = new MainForm();
            Assert.True(f.CheckRxFreq("100"));
            Assert.True(f.CheckRxFreq("560.00000"));
            Assert.False(f.CheckRxFreq("99.99999"));
            Assert.False(f.CheckRxFreq("560.00001"));
            Assert.False(f.CheckRxFreq("43a.5"));
            Assert.True(f.CheckTxFreq("145.5", "438.50000"));
            Assert.False(f.CheckTxFreq("560.1", "438.50000"));
            Assert.False(f.CheckTxFreq("14x", "438.50000"));
            Assert.Equal("45.12500", f.FreqToList("45.125"));
            Assert.Equal("438.50000", f.FreqToList("438.5"));
            Assert.Equal("438.00000", f.FreqToList("438"));
        }

        [Fact]
        public void SubaudioFormsAndTheirRoundTrip()
        {
            MainForm f = new MainForm();
            string[] good = { "None", "88.5", "67", "123.0", "D023N", "D754I" };
            string[] bad = { "59.0", "300.0", "D028N", "D023X", "D02N", "1234.5" };
            foreach (string s in good) Assert.True(f.CheckSubaudio(s), s);
            foreach (string s in bad) Assert.False(f.CheckSubaudio(s), s);
            Assert.Equal("67.0", f.SubaudioToList("67"));
            foreach (string s in new[] { "88.5", "D023N", "D754I" })
            {
                int code = f.SaveSubaudio(s, false);
                Assert.Equal(s, f.SetSubaudio(new byte[] { (byte)(code >> 8), (byte)code }));
            }
            Assert.Equal("None", f.SetSubaudio(new byte[] { 0x30, 0 }));
        }

        [Fact]
        public void NameStopsAtTenBytes()
        {
            MainForm f = new MainForm();
            Row(f, 0, "438.50000", "None", "438.50000", "None", "Low", "None", "Wide", "Add", "None", "None", "0", "0", "ABCDEFGHI啊");
            f.SaveSingle(0);
            Assert.Equal(0x20, f.bufAll[0x1000 + 22 + 9]);
            Row(f, 0, "438.50000", "None", "438.50000", "None", "Low", "None", "Wide", "Add", "None", "None", "0", "0", "啊啊啊啊啊座");
            f.SaveSingle(0);
            Assert.Equal(new byte[] { 0xf0, 0x00 }, new ArraySegment<byte>(f.bufAll, 0x1000 + 22 + 8, 2));
            Assert.Equal(0xff, f.bufAll[0x1000 + 32]);
            f.SetChInfo(0);
            Assert.Equal("啊啊啊啊啊", Get<ListView>(f, "listChannel").Items[0].SubItems[14].Text);
        }
    }
}
