using System.Net;
using RestSharp;

namespace Jalvatia.Common
{
    public static class PublicRestSharpHelper
    {
        /// <summary>
        /// True when a HEAD request for the URL answers 200 OK.
        /// </summary>
        public static bool RestSharpCheckFileExists(string url)
        {
            var response = new RestClient(url).Execute(new RestRequest(Method.HEAD));
            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}
