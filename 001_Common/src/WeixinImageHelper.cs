using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace Common
{
    /// <summary>
    /// Checks and downloads images over HTTP and saves them to local files.
    /// </summary>
    public static class WeixinImageHelper
    {
        public static void SaveImageToLocal(this string imageUrl, string localUrl, string picName)
        {
            try
            {
                if (!Directory.Exists(localUrl))
                {
                    Directory.CreateDirectory(localUrl);
                }
                // Plain concatenation, so localUrl must end with a directory separator.
                var url = localUrl + picName;
                if (File.Exists(url))
                {
                    // The old file is removed before the URL is checked, so a failed check leaves
                    // no file at the path.
                    File.Delete(url);
                }
                var check = imageUrl.CheckImageUrl();
                if (check.Item1)
                {
                    using (var response = check.Item2.GetResponse())
                    using (var image = System.Drawing.Image.FromStream(response.GetResponseStream()))
                    {
                        image.Save(url);
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public static bool CheckImageUrlIsOk(this string imageUrl)
        {
            var check = CheckImageUrl(imageUrl);
            if (check.Item1)
            {
                check.Item2.GetResponse().Close();
            }
            return check.Item1;
        }



        /// <summary>
        /// An HTTP error status comes as a WebException; its Response is read so the call returns
        /// false instead of throwing, as does a failure with no response (host unreachable, timeout).
        /// Returns the request together with the result; an OK response stays open for the caller,
        /// who reads and closes it through the request's GetResponse, and any other is closed here.
        /// </summary>
        public static Tuple<bool, WebRequest> CheckImageUrl(this string imageUrl)
        {
            bool isOk = false;

            var request = System.Net.WebRequest.Create(imageUrl);

            System.Net.HttpWebResponse webResp;
            try
            {
                webResp = (System.Net.HttpWebResponse)request.GetResponse();
            }
            catch (System.Net.WebException e)
            {
                webResp = (System.Net.HttpWebResponse)e.Response;
            }


            // "OK" is status 200; redirects and other 2xx codes count as not OK.
            if (webResp?.StatusCode.ToString() == "OK")
            {
                isOk = true;
            }
            else
            {
                webResp?.Close();
            }
            return new Tuple<bool, WebRequest>(isOk, request);

        }


        public static void DownLoadImage(this string address, string fileName)
        {
            using (WebClient wc = new WebClient())
            {
                // Overwrites any existing file; a relative fileName is taken from the current
                // directory.
                wc.DownloadFile(address, fileName);
            }
        }





    }
}
