/*
 * Extension helpers used by the forms. They build outgoing byte frames from a send type, ask HTTP
 * endpoints for a code string or for the newest app build, and write update settings to an XML
 * file beside the executable. They also block non-digit key presses and download raw bytes from a
 * URL. Every network method returns a Tuple whose first item reports success, so callers test
 * Item1 before reading the other items. The methods share no state, and each can be called on its
 * own in any order.
 */
using Common;
using ModelJson;
using ResourceConfig;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Resources;
using System.Windows.Forms;

namespace WindowsFormsBaseClass
{
    /// <summary>
    /// Stateless static class, so all its members are extension methods called on an enum, a byte,
    /// a string or key event arguments.
    /// </summary>
    public static class BaseFormHelper
    {
        /// <summary>
        /// 封装发送数据方法
        /// </summary>
        /// <param name="sendType"></param>
        /// <param name="writeDatas"></param>
        /// <returns></returns>
        public static List<byte> InitSendData(this SendTypeEnum sendType, byte[] writeDatas)
        {
            // The frame is two fixed header bytes, the type byte, any payload, then one trailing
            // byte from ByteHelper.getKK; for type 3 with data {0x01,0x02} the list is
            // 0xaa,0xbb,0x03,0x01,0x02 followed by getKK of {0x03,0x01,0x02}.
            List<byte> list = new List<byte>();
            list.Add(0xaa);
            list.Add(0xbb);
            byte type = (byte)sendType;
            // This second list mirrors the frame without the two header bytes, so only the type
            // and payload feed getKK.
            List<byte> checksumBytes = new List<byte>();
            list.Add(type);
            checksumBytes.Add(type);
            // A null or empty array adds no payload, so the result has the same layout as the
            // parameterless overload.
            if (writeDatas != null && writeDatas.Length != 0)
            {
                list.AddRange(writeDatas);
                checksumBytes.AddRange(writeDatas);
            }
            list.Add(ByteHelper.getKK(checksumBytes));
            return list;
        }


        /// <summary>
        /// Overload for commands with no payload: a four-byte frame of header, type and the getKK
        /// byte of the type alone.
        /// </summary>
        public static List<byte> InitSendData(this SendTypeEnum sendType)
        {
            List<byte> list = new List<byte>() { 0xaa, 0xbb };
            byte type = (byte)sendType;
            list.Add(type);
            list.Add(ByteHelper.getKK(type));
            return list;
        }


        /// <summary>
        /// 通过网络获取MQTT CsCode
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="resourceManager"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static Tuple<bool, string, CsCodeKeysJsonInfo> GetServerCsCode(this string serviceId, ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            // Each early return carries a localized message in Item2 and false in Item1, so the
            // caller can show the reason directly.
            bool isSuccess = false;
            string remarksInfo = null;
            CsCodeKeysJsonInfo csCodeKeysJsonInfo = null;
            if (string.IsNullOrWhiteSpace(serviceId))
            {
                remarksInfo = ResourceHelper.getMsg("EnterCorrenctSererId", resourceManager, cultureInfo);
                return new Tuple<bool, string, CsCodeKeysJsonInfo>(isSuccess, remarksInfo, csCodeKeysJsonInfo);
            }
            // The service id is appended to the endpoint URL as it is, with no encoding.
            string result = HttpHelper.HttpGet(HttpHelper.GetCsCode + serviceId);
            if (string.IsNullOrWhiteSpace(result))
            {
                remarksInfo = ResourceHelper.getMsg("SererIdNotData", resourceManager, cultureInfo);
                return new Tuple<bool, string, CsCodeKeysJsonInfo>(isSuccess, remarksInfo, csCodeKeysJsonInfo);
            }

            // If the reply parses but CsCode is blank, Item3 still holds the parsed object even
            // though Item1 is false, so callers must check Item1 first.
            csCodeKeysJsonInfo = JsonHelper.FromJson<CsCodeKeysJsonInfo>(result);
            if (csCodeKeysJsonInfo == null || string.IsNullOrWhiteSpace(csCodeKeysJsonInfo.CsCode))
            {
                remarksInfo = ResourceHelper.getMsg("SererIdNotData", resourceManager, cultureInfo);
                return new Tuple<bool, string, CsCodeKeysJsonInfo>(isSuccess, remarksInfo, csCodeKeysJsonInfo);
            }
            // On success Item2 stays null and Item3 holds the parsed object, with its CsCode known
            // to be non-blank.
            isSuccess = true;
            return new Tuple<bool, string, CsCodeKeysJsonInfo>(isSuccess, remarksInfo, csCodeKeysJsonInfo);
        }


        #region 验证输入框是否是数字
        /// <summary>
        /// 验证输入框是否是数字
        /// </summary>
        /// <param name="e"></param>
        public static void CheckInsertIsNumber(this KeyPressEventArgs e)
        {
            // Backspace is allowed through so the user can still delete; any other key outside
            // '0'..'9' is swallowed by setting Handled.
            if (e.KeyChar != (char)8)
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion 验证输入框是否是数字


        #region 检测服务器是否有新APP
        /// <summary>
        /// 检测服务器是否有新APP
        /// </summary>
        /// <param name="currentVersion"></param>
        /// <returns></returns>
        public static Tuple<bool, string, string> CheckMaxAppBin(this byte currentVersion)
        {
            // The defaults (false, null, null) are what the caller gets when there is no reply, no
            // newer version or any exception.
            bool hasNewApp = false;
            string updateAddress = null;
            string size = null;
            try
            {
                string result = HttpHelper.HttpGet(HttpHelper.FindMaxAppBin);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    AppUpdateJsonInfo appUpdateJsonInfo = JsonHelper.FromJson<AppUpdateJsonInfo>(result);
                    // The server version string is turned into an int and compared with the byte
                    // version, so an update is reported only when it is strictly greater.
                    if (StringHelper.StringToInt(appUpdateJsonInfo.Version) > currentVersion)
                    {
                        updateAddress = appUpdateJsonInfo.UpdateAddress;
                        size = appUpdateJsonInfo.Size;
                        hasNewApp = true;
                        return new Tuple<bool, string, string>(hasNewApp, updateAddress, size);
                    }
                }
            }
            catch (Exception ex)
            {
                // A null parse result or a bad reply throws here; the error is only logged, and
                // the method reports no update instead of failing.
                Log4netHelper.Info("Type01-FindMaxAppBin异常:" + ex.Message);
            }
            return new Tuple<bool, string, string>(hasNewApp, updateAddress, size);
        }
        #endregion 检测服务器是否有新APP


        #region 保存XML配置文件
        /// <summary>
        /// 保存XML配置文件
        /// </summary>
        /// <param name="version"></param>
        /// <param name="appUrl"></param>
        /// <param name="size"></param>
        /// <param name="comPort"></param>
        public static void SaveXmlConfig(this byte version, string appUrl, string size, string comPort)
        {
            try
            {
                // The file path is always update.config in the application startup folder, the
                // same file that SaveXmlConfigBycomPort writes.
                string xmlFilePath = Application.StartupPath + "\\update.config";
                // The version is written every time, but the URL, size and port are written only
                // when they are non-blank, so blank arguments skip those keys.
                XmlHelper.WriteXmlConfigValue(xmlFilePath, StringHelper.XmlVer, version.ToString());
                if (!string.IsNullOrWhiteSpace(appUrl))
                {
                    XmlHelper.WriteXmlConfigValue(xmlFilePath, StringHelper.XmlUrl, appUrl);
                }
                if (!string.IsNullOrWhiteSpace(size))
                {
                    XmlHelper.WriteXmlConfigValue(xmlFilePath, StringHelper.XmlFileSize, size);
                }
                if (!string.IsNullOrWhiteSpace(comPort))
                {
                    XmlHelper.WriteXmlConfigValue(xmlFilePath, StringHelper.XmlPort, comPort);
                }
            }
            catch (Exception ex)
            {
                // Write failures are logged and swallowed, so the caller gets no sign that saving
                // failed.
                Log4netHelper.Error("写入XML配置文件失败", ex);
            }
        }
        #endregion 保存XML配置文件


        #region 保存XML配置文件
        /// <summary>
        /// 保存XML配置文件
        /// </summary>
        /// <param name="comPort"></param>
        public static void SaveXmlConfigBycomPort(this string comPort)
        {
            // Updates only the port key in the shared update.config; a blank port writes nothing.
            try
            {
                string xmlFilePath = Application.StartupPath + "\\update.config";
                if (!string.IsNullOrWhiteSpace(comPort))
                {
                    XmlHelper.WriteXmlConfigValue(xmlFilePath, StringHelper.XmlPort, comPort);
                }
            }
            catch (Exception ex)
            {
                Log4netHelper.Error("写入XML配置文件失败", ex);
            }
        }
        #endregion 保存XML配置文件


        #region 获取网络URL数据
        /// <summary>
        /// 获取网络URL数据
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static byte[] ReadNetFileByte(this string url)
        {
            // The bytes are copied into a list and then returned as a new array, holding the whole
            // download in memory.
            List<byte> readByte = new List<byte>();
            try
            {
                // The WebClient is disposed after one download, and any download error goes on to
                // the caller.
                using (WebClient wc = new WebClient())
                {
                    readByte.AddRange(wc.DownloadData(url));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return readByte.ToArray();
        }
        #endregion 获取网络URL数据


        #region 通过网络获取MQTT CsCode
        /// <summary>
        /// 通过网络获取MQTT CsCode
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="resourceManager"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static Tuple<bool, string, string> GetMLBServerCsCode(this string serviceId, ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            // Same flow as GetServerCsCode, but this endpoint returns a ResultVales wrapper and
            // Item3 is the bare string value.
            bool isSuccess = false;
            string remarksInfo = null;
            ResultVales<string> resultVales = null;
            if (string.IsNullOrWhiteSpace(serviceId))
            {
                remarksInfo = ResourceHelper.getMsg("EnterCorrenctSererId", resourceManager, cultureInfo);
                return new Tuple<bool, string, string>(isSuccess, remarksInfo, null);
            }
            string result = HttpHelper.HttpGet(HttpMlbApiHelper.FindMlbCsCodeKey + serviceId);
            if (string.IsNullOrWhiteSpace(result))
            {
                remarksInfo = ResourceHelper.getMsg("SererIdNotData", resourceManager, cultureInfo);
                return new Tuple<bool, string, string>(isSuccess, remarksInfo, null);
            }

            resultVales = JsonHelper.FromJson<ResultVales<string>>(result);
            // Success needs a parsed wrapper, a non-blank Value and a Code equal to Success; if
            // any is missing, Item3 is null.
            if (resultVales == null || string.IsNullOrWhiteSpace(resultVales.Value) || resultVales.Code != ResultValesCodeEnum.Success)
            {
                remarksInfo = ResourceHelper.getMsg("SererIdNotData", resourceManager, cultureInfo);
                return new Tuple<bool, string, string>(isSuccess, remarksInfo, null);
            }
            isSuccess = true;
            return new Tuple<bool, string, string>(isSuccess, remarksInfo, resultVales.Value);
        }
        #endregion 通过网络获取MQTT CsCode


        #region 通过网络获取MQTT CsCode
        /// <summary>
        /// 通过网络获取MQTT CsCode
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="resourceManager"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static Tuple<bool, string, string> GetMLBServerCsCodeV2(this string serviceId, ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            bool isSuccess = false;
            string remarksInfo = null;
            ResultVales<string> resultVales = null;
            if (string.IsNullOrWhiteSpace(serviceId))
            {
                remarksInfo = ResourceHelper.getMsg("EnterCorrenctSererId", resourceManager, cultureInfo);
                return new Tuple<bool, string, string>(isSuccess, remarksInfo, null);
            }
            // Uses the V2 endpoint, and its reply goes through the same wrapper checks before the
            // length rule below.
            string result = HttpHelper.HttpGet(HttpMlbApiHelper.FindMlbCsCodeKeyV2 + serviceId);
            if (string.IsNullOrWhiteSpace(result))
            {
                remarksInfo = ResourceHelper.getMsg("SererIdNotData", resourceManager, cultureInfo);
                return new Tuple<bool, string, string>(isSuccess, remarksInfo, null);
            }

            resultVales = JsonHelper.FromJson<ResultVales<string>>(result);
            if (resultVales == null || string.IsNullOrWhiteSpace(resultVales.Value) || resultVales.Code != ResultValesCodeEnum.Success)
            {
                remarksInfo = ResourceHelper.getMsg("SererIdNotData", resourceManager, cultureInfo);
                return new Tuple<bool, string, string>(isSuccess, remarksInfo, null);
            }
            // The V2 value must be exactly 38 characters long; any other length is treated the
            // same as having no data.
            if (resultVales.Value.Length != 38)
            {
                remarksInfo = ResourceHelper.getMsg("SererIdNotData", resourceManager, cultureInfo);
                return new Tuple<bool, string, string>(isSuccess, remarksInfo, null);
            }
            isSuccess = true;
            // Substring(6, 32) skips the first 6 characters and returns the remaining 32, which
            // are exactly the rest of a 38-character value.
            return new Tuple<bool, string, string>(isSuccess, remarksInfo, resultVales.Value.Substring(6, 32));
        }
        #endregion 通过网络获取MQTT CsCode
    }
}
