using System.Text;

namespace UV518
{
    // The radio's name font: GB2312 level-1 characters in code order, indexed by the 12 bits of a two-byte character.
    public static class HzChar
    {
        public static readonly string bufHz = Build();

        private static string Build()
        {
            Encoding gb = Encoding.GetEncoding(936);
            StringBuilder sb = new StringBuilder();
            byte[] b = new byte[2];
            for (int row = 0xb0; row <= 0xd7; row++)
            {
                for (int col = 0xa1; col <= (row == 0xd7 ? 0xf9 : 0xfe); col++)
                {
                    b[0] = (byte)row;
                    b[1] = (byte)col;
                    sb.Append(gb.GetString(b));
                }
            }
            return sb.ToString();
        }
    }
}
