/*
 * Detects a CH340-family USB serial adapter by querying WMI for every Win32_PnPEntity and scanning
 * the device names it returns, then takes the COM port from the matching name. CheckDriverByCh341
 * wraps that search into a found flag, a localized message for the not-found case, and the port.
 * LoadCh341Driver runs an installer file with elevation after ending a running DRVSETUP64 process.
 * Every call queries WMI again; nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Resources;
using System.Windows.Forms;
using ResourceConfig;
using System.Globalization;

namespace Common
{
    public static class SystemDriverHelper
    {
        /// <summary>
        /// 判断系统驱动，输出指向DB,CAN的端口
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsExistCheckDriver(this string name)
        {

            // Matches "ch34" anywhere in a device name, ignoring case, so both CH340 and CH341
            // names count. The scan stops at the first match.
            bool isExist = false;
            foreach (var item in GetHardwareInfo())
            {
                if (item.ToLower().Contains("ch34".ToLower()))
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;

        }

        /// <summary>
        /// Collects the Name of each PnP device and skips entities whose Name is null. WMI errors
        /// go back to the caller.
        /// </summary>
        private static string[] GetHardwareInfo()
        {
            List<string> strs = new List<string>();
            try
            {
                using (ManagementObjectSearcher mySearcher = new ManagementObjectSearcher("select * from " + HardwareEnum.Win32_PnPEntity))
                {
                    foreach (var item in mySearcher.Get())
                    {
                        object hardInfo = item.Properties[StringHelper.Name].Value;
                        if (hardInfo != null)
                        {
                            string str = hardInfo.ToString();
                            strs.Add(str);
                        }


                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return strs.ToArray();
        }


        public static bool IsExistCheckDriverByCh341()
        {
            return GetCh340ComNum(StringHelper.CH340);
        }


        /// <summary>
        /// Item1 tells whether a CH340 device was found. Item2 holds the localized no-USB-drive
        /// message only when none was found, and is null otherwise. Item3 is the COM port, or null.
        /// </summary>
        public static Tuple<bool, string, string> CheckDriverByCh341(ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            var ch340Port = CheckCh340ComNum();

            string msg = null;
            if (!ch340Port.Item1)
            {
                msg = ResourceHelper.getMsg("NoUSBDriveInstalled", resourceManager, cultureInfo);
            }
            return new Tuple<bool, string, string>(ch340Port.Item1, msg, ch340Port.Item2);
        }


        /// <summary>
        /// Does nothing when no file exists at address.
        /// </summary>
        public static void LoadCh341Driver(this string address)
        {
            IsFileExistsAndStart(address);
        }

        private static bool IsFileExistsAndStart(this string address)
        {
            bool isFileExists = false;
            if (File.Exists(address))
            {
                isFileExists = true;
                address.ProcessStartExe();
            }
            return isFileExists;
        }


        /// <summary>
        /// The runas verb works only with UseShellExecute and asks Windows for elevation. If the
        /// user declines, Process.Start throws and the exception reaches the caller. The working
        /// directory is set to the installer's own folder.
        /// </summary>
        private static void ProcessStartExe(this string address)
        {
            try
            {
                // Ends an already running DRVSETUP64 before the new installer is started.
                CloseProcessStartExe();
                System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo()
                {
                    UseShellExecute = true,
                    WorkingDirectory = Path.GetDirectoryName(address),
                    FileName = address,
                    Verb = "runas",
                };
                System.Diagnostics.Process.Start(processInfo);
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Kills at most one DRVSETUP64 process, the first one returned.
        /// </summary>
        private static void CloseProcessStartExe()
        {
            try
            {
                foreach (var item in Process.GetProcessesByName("DRVSETUP64"))
                {
                    if (item.ProcessName.Equals("DRVSETUP64"))
                    {
                        item.Kill();
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }


        /// <summary>
        /// Same test as CheckCh340ComNum but returns only the flag: the name must contain CH340 and
        /// be at least Ch340PortLength characters long.
        /// </summary>
        public static bool GetCh340ComNum(this string name)
        {
            bool isExist = false;
            foreach (var item in GetHardwareInfo(HardwareEnum.Win32_PnPEntity, StringHelper.Name))
            {
                if (item.Length >= StringHelper.Ch340PortLength && item.Contains(StringHelper.CH340))
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }

        public static Tuple<bool, string> CheckCh340ComNum()
        {
            bool isExist = false;
            string resultPort = null;
            try
            {
                foreach (var item in GetHardwareInfo(HardwareEnum.Win32_PnPEntity, StringHelper.Name))
                {
                    if (item.Length >= StringHelper.Ch340PortLength && item.Contains(StringHelper.CH340))
                    {
                        // The port is cut from between the parentheses of the first matching name.
                        // A matching name without them makes ConvertCh340Port throw.
                        resultPort = item.ConvertCh340Port();
                        isExist = true;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return new Tuple<bool, string>(isExist, resultPort);
        }

        /// <summary>
        /// hardType selects the WMI class and propKey the property read from each object. Objects
        /// whose property is null are left out.
        /// </summary>
        private static string[] GetHardwareInfo(HardwareEnum hardType, string propKey)
        {
            List<string> strs = new List<string>();
            try
            {
                using (ManagementObjectSearcher mySearcher = new ManagementObjectSearcher("select * from " + hardType))
                {
                    foreach (var item in mySearcher.Get())
                    {
                        object hardInfo = item.Properties[propKey].Value;
                        if (hardInfo != null)
                        {
                            strs.Add(hardInfo.ToString());
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return strs.ToArray();
        }



    }


}
