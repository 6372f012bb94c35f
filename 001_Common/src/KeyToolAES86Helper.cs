/*
 * Packs the key bytes, one key-number byte and the random bytes into one buffer, and passes it to
 * the native decrypt routine. It reads two bytes from the returned pointer and gives them back as
 * a hex string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// 读卡器解密
    /// </summary>
    public class KeyToolAES86Helper
    {
        #region dll
        /// <summary>
        /// 读卡器解密
        /// </summary>
        [DllImport("KeyToolAES_x86.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern IntPtr decrypt(byte[] param);
        #endregion

        /// <summary>
        /// 读卡器解密
        /// </summary>
        public static string MlbDecryptByRandom(string key, string keyNumber, string randomNumber)
        {

            string retV = null;
            try
            {
                List<byte> data = new List<byte>();

                data.AddRange(HexStringToByteArray(key));

                // keyNumber is parsed as a decimal integer and stored as a single byte between the
                // two hex blocks.
                data.Add((byte)Convert.ToInt32(keyNumber));

                data.AddRange(HexStringToByteArray(randomNumber));

                IntPtr ptr = decrypt(data.ToArray());
                List<byte> noSplice = new List<byte>();

                // Only the first two bytes at the returned address are read.
                for (int i = 0; i < 2; i++)
                {
                    noSplice.Add(Marshal.ReadByte(ptr, i));
                }
                if (noSplice != null && noSplice.Count == 2)
                {
                    retV = ByteHelper.ByteToHexStr(noSplice);
                }

            }
            catch
            {
            }

            // Stays null if any step throws, such as a non-numeric keyNumber.
            return retV;
        }

        private static byte[] HexStringToByteArray(string str)
        {
           str= ByteHelper.ReplaceBlankToNull(str);
            // Blanks are removed first, so "0A 1B" becomes {0x0A, 0x1B}. An odd-length string such
            // as "ABC" gets a one-byte array, and Substring(2, 2) then throws.
            byte[] b = new byte[str.Length / 2];
            for (int i = 0; i < str.Length; i += 2)
            {
                b[i / 2] = Convert.ToByte(str.Substring(i, 2), 16);
            }
            return b;
        }
    }
}
