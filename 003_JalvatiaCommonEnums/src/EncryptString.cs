using System.Security.Cryptography;
using System.Text;

namespace Jalvatia.Common
{
    public static class EncryptString
    {
        /// <summary>
        /// MD5 of the UTF-8 text as 32 uppercase hex digits.
        /// </summary>
        public static string Md5Encrypt(string text)
        {
            // For example, "abc" gives 900150983CD24FB0D6963F7D28E17F72. A null text throws in
            // GetBytes.
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder builder = new StringBuilder();
                foreach (byte item in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    builder.Append(item.ToString("X2"));
                }
                return builder.ToString();
            }
        }
    }
}
