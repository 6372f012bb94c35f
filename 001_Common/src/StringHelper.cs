/*
 * Holds shared constants and stateless string extensions: protocol lengths and marker bytes,
 * config and language keys, MD5 hex digests, GUID text, zero padding, number parsing and COM-port
 * extraction. Two VIN validators compute the same weighted check digit, one with lookup tables and
 * one with character arithmetic. SystemDriverHelper uses the CH340 constants and ConvertCh340Port
 * to find a USB serial port and parse its name. The only value read from configuration is the
 * upload setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using ResourceConfig;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Common
{
    public static class StringHelper
    {
        #region 常量配置

        /// <summary>
        /// Read once from appSettings when the class is first used. A missing key leaves it null,
        /// and later edits to the config file do not change this field.
        /// </summary>
        public static string IsUploadToServer = ConfigurationManager.AppSettings["IsUploadToServer"];
        public const string SessioName = "UserLogin";
        public const int CommandCCDDLength = 4;
        public const int CommandCCDDCmd01Length = 5;
        public const int CommandCCDDReturnLength = 3;
        public const int DeviceIdLength = 12;
        public const int Command50Length = 16;
        public const int CommandOtherLength = 4;
        public const int Command51Length = 260;
        public const int Command52Length = 259;
        public const int CommandNew52Length = 260;


        public const string CurrentKeyId = "E4";


        public const int CommandMinLength = 4;

        public const int PingTimeOut = 3000;

        public const string BaiduServer = "www.baidu.com";


        public const string WeixinQrImageName = "WeixinQrTemp";
        public const int AllVersion03DataLength = 541;//锁车动作发送全部正确数据长度

        /// <summary>
        /// 数据发送给车机的原始数据
        /// </summary>
        public const int AllDataLength = 539;//标准全部正确数据长度=536+3;




        ///<summary>
        ///锁车更改report,Cmd04=0固定
        /// </summary>
        public const byte byteCC = 0xCC;

        /// <summary>
        /// 锁车更改report,Cmd05=0xdd固定
        /// </summary> 
        public const byte byteDD = 0xDD;

        /// <summary>
        /// 03动作tcp
        /// </summary> 
        public const byte byte01 = 0x01;


        /// <summary>
        /// 标准50
        /// </summary> 
        public const byte byte50 = 0x50;
        /// <summary>
        /// 标准51
        /// </summary> 
        public const byte byte51 = 0x51;
        /// <summary>
        /// 标准52
        /// </summary> 
        public const byte byte52 = 0x52;



        /// <summary>
        /// 标准01
        /// </summary> 
        public const int CmdType01Length = 5;


        /// <summary>
        /// 标准4
        /// </summary> 
        public const int DefaultCmdLength = 4;


        /// <summary>
        /// 输出语言配置文件XML 标记节点
        /// </summary>
        public const string XmlPort = "Port";

        /// <summary>
        /// 输出语言配置文件XML 标记节点
        /// </summary>
        public const string XmlVer = "Ver";

        /// <summary>
        /// 输出语言配置文件XML 标记节点
        /// </summary>
        public const string XmlUrl = "Url";

        /// <summary>
        /// 输出语言配置文件XML 标记节点
        /// </summary>
        public const string XmlFileSize = "FileSize";

        public const string COM = "COM";

        public const string Name = "Name";

        /// <summary>
        /// Minimum device-name length for a CH340 match in SystemDriverHelper. A name such as
        /// "USB-SERIAL CH340 (COM3)" has exactly 23 characters, so a shorter name that contains
        /// CH340 is ignored.
        /// </summary>
        public const int Ch340PortLength = 23;

        /// <summary>
        /// SystemDriverHelper matches this with a case-sensitive Contains, so a name spelled
        /// "ch340" does not match there.
        /// </summary>
        public const string CH340 = "CH340";

        /// <summary>
        /// Culture names in the form CultureInfo accepts, one for Chinese (China) and one for
        /// English (United States).
        /// </summary>
        public const string Lang_zhCN = "zh-CN";


        public const string Lang_enUS = "en-US";

        #endregion


        /// <summary>
        /// Hashes the UTF-8 bytes of the text. For example, "abc" gives
        /// 900150983CD24FB0D6963F7D28E17F72. A null string throws from GetBytes.
        /// </summary>
        public static string GenerateMD5(this string txt)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(txt));
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // X2 writes each byte as two uppercase digits, so 0x0A becomes 0A and the
                    // result is always 32 characters.
                    builder.Append(bytes[i].ToString("X2"));
                }
                return builder.ToString();
            }
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Any network or HTTP error status throws. Image.FromStream keeps reading the stream, so
        /// the body is copied into a memory stream that stays with the image, and the response is
        /// closed.
        /// </summary>
        public static Image GetImageFromUrl(this string url)
        {
            var webRequest = WebRequest.Create(url);
            using (var response = webRequest.GetResponse())
            {
                var memory = new MemoryStream();
                response.GetResponseStream().CopyTo(memory);
                return Image.FromStream(memory);
            }
        }


        /// <summary>
        /// Table-based check: each character's posChars value is multiplied by its position weight
        /// and the products are summed, and the sum mod 11 must match the ninth character, where a
        /// remainder of 10 is written X. The input is upper-cased first. Null, any string
        /// containing O or I, and any length other than 17 return false.
        /// </summary>
        public static bool checkVIN(this String vin)
        {
            Dictionary<int, int> weight = new Dictionary<int, int>();
            weight.Add(1, 8);
            weight.Add(2, 7);
            weight.Add(3, 6);
            weight.Add(4, 5);
            weight.Add(5, 4);
            weight.Add(6, 3);
            weight.Add(7, 2);
            weight.Add(8, 10);
            // Position 9 holds the check character itself, so weight 0 keeps it out of the sum.
            weight.Add(9, 0);
            weight.Add(10, 9);
            weight.Add(11, 8);
            weight.Add(12, 7);
            weight.Add(13, 6);
            weight.Add(14, 5);
            weight.Add(15, 4);
            weight.Add(16, 3);
            weight.Add(17, 2);

            Dictionary<String, int> posChars = new Dictionary<string, int>();
            posChars.Add("0", 0);
            posChars.Add("1", 1);
            posChars.Add("2", 2);
            posChars.Add("3", 3);
            posChars.Add("4", 4);
            posChars.Add("5", 5);
            posChars.Add("6", 6);
            posChars.Add("7", 7);
            posChars.Add("8", 8);
            posChars.Add("9", 9);

            // Letters map to the digits of the transliteration table. I, O and Q have no entry.
            posChars.Add("A", 1);
            posChars.Add("B", 2);
            posChars.Add("C", 3);
            posChars.Add("D", 4);
            posChars.Add("E", 5);
            posChars.Add("F", 6);
            posChars.Add("G", 7);
            posChars.Add("H", 8);

            posChars.Add("J", 1);
            posChars.Add("K", 2);
            posChars.Add("M", 4);
            posChars.Add("L", 3);
            posChars.Add("N", 5);
            posChars.Add("P", 7);
            posChars.Add("R", 9);
            posChars.Add("S", 2);
            posChars.Add("T", 3);
            posChars.Add("U", 4);
            posChars.Add("V", 5);
            posChars.Add("W", 6);
            posChars.Add("X", 7);
            posChars.Add("Y", 8);
            posChars.Add("Z", 9);

            bool isVin = false;
            String cVin = vin?.ToUpper();
            if (vin == null || cVin.IndexOf("O") >= 0 || cVin.IndexOf("I") >= 0)
            {
                isVin = false;
            }
            else
            {
                if (vin.Length == 17)
                {
                    int vinlength = cVin.Length;
                    String[] arr = new String[vinlength];
                    for (int i = 0; i < vinlength; i++)
                    {
                        arr[i] = cVin.Substring(i, 1);
                    }
                    int sum = 0;
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (posChars.ContainsKey(arr[i].ToUpper()))
                        {
                            sum += posChars[arr[i].ToUpper()] * weight[i + 1];
                        }

                    }
                    if (sum % 11 == 10)
                    {
                        if (arr[8].ToUpper() == "X")
                        {
                            isVin = true;
                        }
                        else
                        {
                            isVin = false;
                        }

                    }
                    else
                    {
                        // Example: a sum of 352 leaves 352 mod 11 = 0, so the ninth character must
                        // map to 0, which only "0" does.
                        if (posChars.ContainsKey(arr[8].ToUpper()))
                        {
                            if (sum % 11 != posChars[arr[8].ToUpper()])
                            {
                                isVin = false;
                            }
                            else
                            {
                                isVin = true;
                            }
                        }
                    }

                }
                if (!vin.Equals("") && vin.Length != 17)
                {
                    isVin = false;
                }

            }
            return isVin;
        }

        /// <summary>
        /// Arithmetic check that is stricter than checkVIN. Only upper-case input is accepted, and
        /// any character outside 0-9 and the allowed letters returns false. A VIN whose characters,
        /// apart from the check position, are all the same is rejected even when its checksum fits.
        /// </summary>
        public static bool CheckVin(this String vin)
        {

            if (vin == null || vin.Length != 17)
            {
                return false;
            }

            int i, prodata, checkValue;
            int total = 0;
            bool same = true;
            // The ninth character is the check value: a digit stands for itself and X stands for
            // 10. Anything else fails at once.
            if (vin[8] >= '0' && vin[8] <= '9')
            {
                checkValue = vin[8] - '0';
            }
            else
            {
                if (vin[8] == 'X')
                    checkValue = 10;
                else
                    return false;
            }
            // Weights by index: 0-6 get 8 down to 2, 7 gets 10, 8 is skipped as the check
            // position, and 9-16 get 9 down to 2.
            for (i = 0; i < vin.Length; i++)
            {
                if (i < 7)
                    prodata = 8 - i;
                else
                    if (i > 8)
                    prodata = 18 - i;
                else
                        if (i == 7)
                            prodata = 10;
                        else
                            continue;
                // Letter values are offsets from the character just before each run. '@' precedes
                // A, so A-H give 1-8. 'I' precedes J, so J-R give 1-9, with O and Q excluded. 'Q'
                // is two before S, so S-Z give 2-9.
                if (vin[i] >= '0' && vin[i] <= '9')
                    total += (vin[i] - '0') * prodata;
                else if (vin[i] >= 'A' && vin[i] <= 'H')
                    total += (vin[i] - '@') * prodata;
                else if (vin[i] >= 'J' && vin[i] <= 'R' && vin[i] != 'O' && vin[i] != 'Q')
                    total += (vin[i] - 'I') * prodata;
                else if (vin[i] >= 'S' && vin[i] <= 'Z')
                    total += (vin[i] - 'Q') * prodata;
                else
                    return false;
                // Tracks whether every character so far equals the previous one. Index 9 compares
                // with index 7 because index 8 was skipped by continue.
                if (same && i > 0)
                {
                    if (i == 9)
                        same = (vin[i] == vin[i - 2]);
                    else
                        same = (vin[i] == vin[i - 1]);
                }
            }
            // Example: seventeen 1s give 89, since the weights add up to 89. 89 mod 11 is 1, which
            // matches the check digit 1, so only this test rejects that string.
            if (same)
            {
                return false;
            }
            if (checkValue != total % 11)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// True when only whitespace remains after every '0' is removed. "000", "0 0" and "" give
        /// true, while "010" gives false. A null string throws from Replace.
        /// </summary>
        public static bool CheckStringIsZero(this string ide)
        {
            bool isZero = true;
            var ide2 = ide.Replace("0", "").Trim();
            if (!string.IsNullOrWhiteSpace(ide2))
            {
                isZero = false;
            }
            return isZero;
        }

        /// <summary>
        /// First removes the four literal characters \r\n (the verbatim string is not a line
        /// break), then every remaining backslash, then all leading and trailing double quotes.
        /// This order matters: stripping backslashes first would leave a stray "rn" behind.
        /// </summary>
        public static string ReplaceUploadKeyList(this string key)
        {
            return key.Replace(@"\r\n", "").Replace(@"\", "").TrimStart('"').TrimEnd('"');
        }

        /// <summary>
        /// A null item becomes 0, non-numeric text throws FormatException and out-of-range text
        /// throws OverflowException, so one bad item fails the whole list.
        /// </summary>
        public static List<int> StringListToIntList(this List<string> list)
        {
            return list.Select(q => Convert.ToInt32(q)).ToList();
        }



        /// <summary>
        /// Text already at least width long comes back unchanged. For example, "7" with width 3
        /// gives "007".
        /// </summary>
        public static string PadLeftZero(this string txt, int width)
        {
            return txt.PadLeft(width, '0');
        }


        /// <summary>
        /// Pads the number's ToString text, so 42 with width 5 gives "00042".
        /// </summary>
        public static string PadLeftZero(this int txt, int width)
        {
            return PadLeftZero(txt.ToString(), width);
        }


        /// <summary>
        /// AppendLine adds a line break after the localized confirmation text.
        /// </summary>
        public static string MessageBoxShow(ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(ResourceHelper.getMsg("MessageBoxShowConfirmInformationOK", resourceManager, cultureInfo));

            return sb.ToString();
        }


        /// <summary>
        /// 32 hex digits without hyphens, while NewId returns the 36-character form with hyphens.
        /// </summary>
        public static string NewGuidString()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// string 转int
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int StringToInt(this string str)
        {
            // Returns 0 for null, throws FormatException for non-numeric text and
            // OverflowException outside the Int32 range.
            return Convert.ToInt32(str);
        }

        /// <summary>
        /// 将 "！ "（搜狗输出符号） 替换为 "！\r\n"
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ReplaceNullToRN(this string str)
        {
            // Only a full-width mark followed by a space is changed. A mark at the end of the
            // text, or followed by any other character, stays as it is.
            return str.Replace("！ ", "！\r\n");
        }

        /// <summary>
        /// CH340 (COM6) -> COM6
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static string ConvertCh340Port(this string port)
        {
            // Takes the text between the first '(' and the first ')'. For "CH340 (COM6)", start is
            // 6 and end is 11, so Substring(7, 4) gives COM6. Without a ')' the length goes
            // negative and Substring throws.
            int start = port.IndexOf("(");
            int end = port.IndexOf(")");
            return port.Substring(start + 1, end - start - 1);
        }




    }

}
