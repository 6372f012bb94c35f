using System.Collections.Generic;
using System.Text;

namespace Common
{
    public static class ByteHelper
    {
        /// <summary>
        /// Frame check byte: the sum of the type byte and the data, kept to one byte.
        /// </summary>
        public static byte getKK(List<byte> datas)
        {
            byte kk = 0;
            foreach (var item in datas)
            {
                kk += item;
            }
            return kk;
        }

        /// <summary>
        /// A frame with no data: the check byte is the type byte itself.
        /// </summary>
        public static byte getKK(byte data)
        {
            return getKK(new List<byte>() { data });
        }

        public static string ByteToHexStr(List<byte> datas)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var item in datas)
            {
                builder.Append(item.ToString("X2"));
            }
            return builder.ToString();
        }

        public static string ReplaceBlankToNull(string str)
        {
            return str.Replace(" ", "");
        }
    }
}
