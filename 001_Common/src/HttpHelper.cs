using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace Common
{
    /// <summary>
    /// Plain HTTP GET against the service addresses kept in appSettings.
    /// </summary>
    public static class HttpHelper
    {
        /// <summary>
        /// CsCode address; the serviceId is appended to it.
        /// </summary>
        public static string GetCsCode = ConfigurationManager.AppSettings["GetCsCode"];

        /// <summary>
        /// Address that answers the newest app version.
        /// </summary>
        public static string FindMaxAppBin = ConfigurationManager.AppSettings["FindMaxAppBin"];

        /// <summary>
        /// Returns the response body as UTF-8 text; an HTTP error status throws WebException.
        /// </summary>
        public static string HttpGet(string url)
        {
            var request = WebRequest.Create(url);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
