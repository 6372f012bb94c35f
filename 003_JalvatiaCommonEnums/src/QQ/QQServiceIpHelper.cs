using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Jalvatia.QQ.LocationAPIv1.Commons
{
    /// <summary>
    /// IP location through the address in the appSetting "QQLocationApiAddress" (GET ADDRESS?ip=IP).
    /// </summary>
    public static class QQServiceIpHelper
    {
        /// <summary>
        /// The answer for the IP, or null when the request or its JSON fails.
        /// </summary>
        public static QQServiceIpJsonInfo ConvertQQServiceIp(string ip)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    string json = client.DownloadString(ConfigurationManager.AppSettings["QQLocationApiAddress"] + "?ip=" + WebUtility.UrlEncode(ip));
                    return JsonConvert.DeserializeObject<QQServiceIpJsonInfo>(json);
                }
            }
            catch (WebException)
            {
                return null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
