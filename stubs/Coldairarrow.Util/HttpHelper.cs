// Stand-in for the outside library Coldairarrow.Util, which no package registry serves: only the
// two calls the program makes, each a plain HTTP GET with the dictionary as the query string.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Coldairarrow.Util
{
    public static class HttpHelper
    {
        /// <summary>
        /// GETs url?key=value&amp;... and returns the body as UTF-8 text.
        /// </summary>
        public static string GetData(string url, Dictionary<string, object> paramters)
        {
            string query = string.Join("&", paramters.Select(a => Uri.EscapeDataString(a.Key) + "=" + Uri.EscapeDataString(Convert.ToString(a.Value))));
            var request = WebRequest.Create(query.Length == 0 ? url : url + (url.Contains("?") ? "&" : "?") + query);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static string GetDataAPI(string url, Dictionary<string, object> paramters)
        {
            return GetData(url, paramters);
        }
    }
}
