using System;
using System.Windows.Forms;
using Xunit;
using static UV518.Tests.Helpers;

namespace UV518.Tests
{
    public class LanguageTests
    {
        static string Cell(MainForm f, int col)
        {
            return Get<ListView>(f, "listChannel").Items[2].SubItems[col].Text;
        }

        [Fact]
        public void SwitchesBothWaysAndStartsInTheLanguageSavedLast()
        {
            MainForm f = new MainForm();
            f.Show();
            Row(f, 2, "438.50000", "None", "438.50000", "None", "High", "Tx", "Narrow", "Add", "2", "Type 1", "0", "0", "");
            try
            {
                Call(f, "mbtnCN_Click", null, EventArgs.Empty);
                Assert.Equal("文件(F)", Get<ToolStripMenuItem>(f, "mbtnFile").Text);
                Assert.Equal("开启", Get<ComboBox>(f, "cboxVoice").Items[1]);
                Assert.Equal("高", Cell(f, 6));
                Assert.Equal("发射", Cell(f, 7));
                Assert.Equal("无", Cell(f, 3));
                Assert.True(Get<Panel>(f, "P_CH_CN").Visible);
                Assert.False(Get<Panel>(f, "P_CH_EN").Visible);
                MainForm g = new MainForm();
                Assert.Equal(0, g.Language);
                Assert.Equal("文件(F)", Get<ToolStripMenuItem>(g, "mbtnFile").Text);

                Call(f, "mbtnEN_Click", null, EventArgs.Empty);
                Assert.Equal("File(F)", Get<ToolStripMenuItem>(f, "mbtnFile").Text);
                Assert.Equal("On", Get<ComboBox>(f, "cboxVoice").Items[1]);
                Assert.Equal("High", Cell(f, 6));
                Assert.Equal("Type 1", Cell(f, 11));
                Assert.True(Get<Panel>(f, "P_CH_EN").Visible);
                Assert.False(Get<Panel>(f, "P_LW_EN").Visible);
                Assert.Equal(1, new MainForm().Language);
            }
            finally
            {
                Call(f, "mbtnEN_Click", null, EventArgs.Empty);
                f.Close();
            }
        }
    }
}
