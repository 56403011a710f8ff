using System;
using System.Windows.Forms;
using Xunit;
using static UV518.Tests.Helpers;

namespace UV518.Tests
{
    public class TransferTests
    {
        static MainForm WithChannel(int row, string freq)
        {
            MainForm f = new MainForm();
            Row(f, row, freq, "88.5", freq, "None", "High", "None", "Wide", "Add", "None", "None", "0", "0", "RADIO");
            // SaveAllData writes the row into bufAll, which Image then copies.
            f.SaveAllData();
            return f;
        }

        /// <summary>
        /// Image layout: bufAll at the start, the rest padded with 0xff, then 16 password bytes at
        /// 65536. A 0xff password reads without an old password.
        /// </summary>
        static byte[] Image(MainForm f, byte password)
        {
            byte[] memory = new byte[65552];
            for (int i = 0; i < memory.Length; i++) memory[i] = 0xff;
            f.bufAll.CopyTo(memory, 0);
            for (int i = 65536; i < 65552; i++) memory[i] = password;
            return memory;
        }

        [Fact]
        public void ReadFillsTheImageAndTheList()
        {
            using (StandInRadio radio = new StandInRadio(Image(WithChannel(7, "145.52500"), 0xff)))
            {
                MainForm f = new MainForm();
                f.Comm.PortName = radio.Port;
                Assert.Null(new ReadForm(f).ReadRadio());
                // The image is longer than bufAll, so only its leading part is compared.
                Assert.Equal(new ArraySegment<byte>(radio.Memory, 0, f.bufAll.Length), f.bufAll);
                Assert.Equal("145.52500", Get<ListView>(f, "listChannel").Items[7].SubItems[2].Text);
                Assert.False(f.Comm.IsOpen);
            }
        }

        [Fact]
        public void WriteLeavesTheImageAndTheNewPasswordInTheRadio()
        {
            using (StandInRadio radio = new StandInRadio(null))
            {
                MainForm f = WithChannel(3, "439.00000");
                f.Comm.PortName = radio.Port;
                Get<CheckBox>(f, "chboxPwChange").Checked = true;
                Get<TextBox>(f, "txtNew").Text = "123456";
                Assert.True(f.flg_ChangePW);
                Assert.Null(new WriteForm(f).WriteRadio());
                byte[] memory = radio.Memory;
                Assert.Equal(f.bufAll, new ArraySegment<byte>(memory, 0, f.bufAll.Length));
                // A written password fills 12 bytes at 65536, and the last 4 of the 16 stay 0xff.
                Assert.Equal(f.bufNewPassWord, new ArraySegment<byte>(memory, 65536, 12));
                Assert.Equal(new byte[] { 0xff, 0xff, 0xff, 0xff }, new ArraySegment<byte>(memory, 65548, 4));

                MainForm g = new MainForm();
                g.Comm.PortName = radio.Port;
                // Once a password is set, a fresh form with an empty txtOld is refused.
                Assert.Equal("Password Error!", new ReadForm(g).ReadRadio());
                Get<TextBox>(g, "txtOld").Text = "123456";
                Assert.Null(new ReadForm(g).ReadRadio());
                Assert.Equal("439.00000", Get<ListView>(g, "listChannel").Items[3].SubItems[2].Text);
            }
        }

        [Fact]
        public void RefusedPasswordAndWrongSumLeaveTheImage()
        {
            MainForm f = new MainForm();
            // This copy lets both failed reads be shown to leave bufAll untouched.
            byte[] before = (byte[])f.bufAll.Clone();
            using (StandInRadio radio = new StandInRadio(Image(WithChannel(1, "145.52500"), 0x41)))
            {
                f.Comm.PortName = radio.Port;
                Assert.Equal("Password Error!", new ReadForm(f).ReadRadio());
            }
            using (StandInRadio radio = new StandInRadio(Image(WithChannel(1, "145.52500"), 0xff), "--bad-sum"))
            {
                f.Comm.PortName = radio.Port;
                Assert.Equal("Data Check Error!", new ReadForm(f).ReadRadio());
            }
            Assert.Equal(before, f.bufAll);
            // The port is closed even after a failed read.
            Assert.False(f.Comm.IsOpen);
        }

        [Fact]
        public void ModeButtonSwitchesTheBaudRate()
        {
            MainForm f = new MainForm();
            // The default is 57600, and each click toggles to 9600 and back.
            Call(f, "tbtnMode_Click", null, EventArgs.Empty);
            Assert.False(f.flg_PortMode);
            Assert.Equal(9600, f.Comm.BaudRate);
            Assert.Equal("Low speed mode", Get<ToolStripButton>(f, "tbtnMode").Text);
            Call(f, "tbtnMode_Click", null, EventArgs.Empty);
            Assert.Equal(57600, f.Comm.BaudRate);
        }
    }
}
