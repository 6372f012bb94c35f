/*
 * Dispatches on the first command-line word to one helper from the Common, ResourceConfig and
 * WindowsFormsBaseClass libraries and prints the result. An unknown word prints nothing. A
 * resource set from ResourceHelper.GetCurrentCulture and a fixed en-US culture are prepared first
 * and passed only to the commands that take them. Later arguments are read by position with no
 * count check, so a missing one throws IndexOutOfRangeException.
 */
using System;
using System.Globalization;
using Common;
using ResourceConfig;
using WindowsFormsBaseClass;

namespace LibraryExample
{
    /// <summary>
    /// Shows the libraries 001/003/004/005 at work on input from the command line, e.g.
    /// vin 1M8GDM9AXKP042788 | md5 abc | day "2024-03-05 13:45" | frame 21 F010 | cscode SID0001 |
    /// update 2 | image URL | file URL | ch340 | decrypt KEY 1 RANDOM | lang zh-CN
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            var resources = ResourceHelper.GetCurrentCulture(null);
            var culture = new CultureInfo("en-US");
            switch (args[0])
            {
                case "vin":
                    // Both VIN checkers run on the same input so their answers can be compared on
                    // one line.
                    Console.WriteLine("checkVIN {0}, CheckVin {1}", args[1].checkVIN(), args[1].CheckVin());
                    break;
                case "md5":
                    Console.WriteLine(args[1].GenerateMD5());
                    break;
                case "day":
                    // The same text is parsed twice, once for the start and once for the end of a
                    // selection range, and both are printed to the second.
                    Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} .. {1:yyyy-MM-dd HH:mm:ss}", args[1].StringToSelectBeginTime(), args[1].StringToSelectEndTime());
                    break;
                case "frame":
                    // Worked example: "frame 21 F010" casts 0x21 to SendTypeEnum with data F0 10,
                    // which prints AA BB 21 F0 10 21 as BaseFormHelperTests expects. Without a
                    // third argument the data is null, which gives AA BB 21 21.
                    var frame = ((SendTypeEnum)Convert.ToByte(args[1], 16)).InitSendData(args.Length > 2 ? ToBytes(args[2]) : null);
                    Console.WriteLine(ByteHelper.ByteToHexStr(frame));
                    break;
                case "cscode":
                    var csCode = args[1].GetServerCsCode(resources, culture);
                    // Item1 decides the output: on true, Item3's CsCode is printed; otherwise
                    // Item2 is.
                    Console.WriteLine(csCode.Item1 ? csCode.Item3.CsCode : csCode.Item2);
                    Console.WriteLine(args[1].GetMLBServerCsCode(resources, culture));
                    Console.WriteLine(args[1].GetMLBServerCsCodeV2(resources, culture));
                    break;
                case "update":
                    // The argument is parsed as a decimal byte, so values above 255 throw
                    // OverflowException.
                    Console.WriteLine(Convert.ToByte(args[1]).CheckMaxAppBin());
                    break;
                case "image":
                    Console.WriteLine("image OK: {0}", args[1].CheckImageUrlIsOk());
                    break;
                case "file":
                    Console.WriteLine("{0} bytes", args[1].ReadNetFileByte().Length);
                    break;
                case "ch340":
                    Console.WriteLine(SystemDriverHelper.CheckDriverByCh341(resources, culture));
                    break;
                case "decrypt":
                    // A null result is printed as the word "null" so that it is visible.
                    Console.WriteLine(KeyToolAES86Helper.MlbDecryptByRandom(args[1], args[2], args[3]) ?? "null");
                    break;
                case "lang":
                    // The culture switch happens first, so the message for the key is looked up
                    // under the newly set culture.
                    Console.WriteLine(ResourceHelper.SetCurrentCulture(args[1]).Name + ": " + ResourceHelper.getMsg("NoUSBDriveInstalled"));
                    break;
            }
        }

        /// <summary>
        /// Turns each pair of hex digits into one byte, so "F010" gives { 0xF0, 0x10 }. A trailing
        /// odd digit is dropped, and a non-hex pair throws FormatException.
        /// </summary>
        private static byte[] ToBytes(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
