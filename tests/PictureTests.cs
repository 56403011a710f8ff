using System;
using System.Drawing;
using Xunit;

namespace UV518.Tests
{
    public class PictureTests
    {
        static MainForm WithPicture()
        {
            MainForm f = new MainForm();
            using (Bitmap small = new Bitmap(64, 32))
            {
                using (Graphics g = Graphics.FromImage(small)) g.Clear(Color.White);
                small.SetPixel(1, 0, Color.Black);
                small.SetPixel(63, 31, Color.FromArgb(40, 40, 40));
                f.SetPicture(small);
            }
            return f;
        }

        [Fact]
        public void PictureIsScaledToOneBitAPixel()
        {
            MainForm f = WithPicture();
            Assert.Equal(1024, f.bufPicture.Length);
            Assert.Equal(0x30, f.bufPicture[0]);
            Assert.Equal(0x30, f.bufPicture[16]);
            Assert.Equal(0x00, f.bufPicture[32]);
            Assert.Equal(0x03, f.bufPicture[62 * 16 + 15]);
            Assert.Equal(0x03, f.bufPicture[63 * 16 + 15]);
            int dark = 0;
            foreach (byte b in f.bufPicture)
                for (int i = 0; i < 8; i++) dark += (b >> i) & 1;
            Assert.Equal(8, dark);
        }

        [Fact]
        public void WritePutsThePictureAtA000()
        {
            MainForm f = new MainForm();
            Assert.Equal("Please import a picture first!", f.WritePicture());
            f = WithPicture();
            using (StandInRadio radio = new StandInRadio(null))
            {
                f.Comm.PortName = radio.Port;
                Assert.Null(f.WritePicture());
                Assert.Equal(f.bufPicture, new ArraySegment<byte>(radio.Memory, 0xa000, 1024));
            }
        }
    }
}
