using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UV518
{
    public class DesClass
    {
        // DES with the key's 8 ASCII bytes as key and IV; the result is Base64.
        public static string DESEncrypt(string text, string key)
        {
            byte[] k = Encoding.ASCII.GetBytes(key);
            byte[] data = Encoding.ASCII.GetBytes(text);
            using (DES des = DES.Create())
            using (MemoryStream ms = new MemoryStream())
            using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(k, k), CryptoStreamMode.Write))
            {
                cs.Write(data, 0, data.Length);
                // Pads and writes the last block. ms.ToArray is read only after this, because
                // without it the final cipher block would be missing from the result.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
