using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Jalvatia.Common
{
    /// <summary>
    /// AES-ECB over hex text for the device wallets; the 128-bit key is the hex appSetting
    /// "MlbDeviceFinalPointsTimeAesKey".
    /// </summary>
    public static class PublicMlbDeviceFinalPointsTimeAesHelper
    {
        public static string MlbAesEcbEncryptDatas(string hexDatas, PaddingMode padding)
        {
            using (var aes = CreateAes(padding))
            {
                return Transform(aes.CreateEncryptor(), hexDatas);
            }
        }

        /// <summary>
        /// With PaddingMode.None the hex must cover whole 16-byte blocks, which is 32 hex digits
        /// each.
        /// </summary>
        public static string MlbAesEcbDecryptDatas(string hexDatas, PaddingMode padding)
        {
            using (var aes = CreateAes(padding))
            {
                return Transform(aes.CreateDecryptor(), hexDatas);
            }
        }

        private static Aes CreateAes(PaddingMode padding)
        {
            var aes = Aes.Create();
            // ECB uses no IV, so the key and the padding mode are all that encryption and
            // decryption share.
            aes.Mode = CipherMode.ECB;
            aes.Padding = padding;
            // Needs 32, 48 or 64 hex digits (16, 24 or 32 bytes); other lengths throw, and a
            // missing setting throws NullReferenceException in HexToBytes.
            aes.Key = HexToBytes(ConfigurationManager.AppSettings["MlbDeviceFinalPointsTimeAesKey"]);
            return aes;
        }

        private static string Transform(ICryptoTransform transform, string hexDatas)
        {
            byte[] bytes = HexToBytes(hexDatas);
            StringBuilder builder = new StringBuilder();
            // The output is uppercase hex, twice as long as the byte count.
            foreach (byte item in transform.TransformFinalBlock(bytes, 0, bytes.Length))
            {
                builder.Append(item.ToString("X2"));
            }
            return builder.ToString();
        }

        private static byte[] HexToBytes(string hex)
        {
            // An odd last digit is dropped, so "ABC" reads as the single byte 0xAB. A non-hex pair
            // throws FormatException.
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
