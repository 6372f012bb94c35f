// Stand-in for the company's web service: an HttpListener on 127.0.0.1 that answers from the data
// files in the folder "data" beside it, and serves the plain files of the folder "files" beside it
// under /files/ (NAS servers are folders there). It also stands in for Tencent's IP-location API
// (ws/location/v1/ip?ip=IP). Start: mono MlbWebService.exe PORT
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MlbWebService
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("MlbWebService listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts serving on a background thread and returns the listener.
        /// </summary>
        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static string DataPath(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        private static void Answer(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            string path = context.Request.Url.AbsolutePath.Trim('/');
            string body = null;
            var response = context.Response;
            switch (path)
            {
                case "api/query":
                case "api/query_code":
                    body = Page(path.Substring(4) + ".json", query["deviceId"], int.Parse(query["pageSize"]), int.Parse(query["pageNumber"]));
                    break;
                case "GetCsCode":
                    body = CsCode(query["serviceId"], "CsCode", false);
                    break;
                case "FindMlbCsCodeKey":
                case "FindMlbCsCodeKeyV2":
                    body = CsCode(query["serviceId"], path, true);
                    break;
                case "ws/location/v1/ip":
                    var place = JObject.Parse(File.ReadAllText(DataPath("iplocation.json")))[query["ip"] ?? ""];
                    body = place == null ? "{\"status\":375,\"message\":\"IP location failed\"}" : new JObject { ["status"] = 0, ["result"] = place }.ToString();
                    break;
                case "FindMaxAppBin":
                    body = JArray.Parse(File.ReadAllText(DataPath("appbin.json"))).OrderByDescending(a => (int)a["Version"]).First().ToString();
                    break;
                default:
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                    if (path.StartsWith("files/") && File.Exists(file))
                    {
                        body = "";
                        response.ContentType = "application/octet-stream";
                        byte[] content = File.ReadAllBytes(file);
                        if (context.Request.HttpMethod != "HEAD")
                        {
                            response.OutputStream.Write(content, 0, content.Length);
                        }
                    }
                    break;
            }
            if (body == null)
            {
                response.StatusCode = 404;
            }
            else if (body.Length > 0)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                response.ContentType = "application/json; charset=utf-8";
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }

        /// <summary>
        /// The service id's value from cscode.json: plain {"CsCode":...} (empty when unknown), or as
        /// ResultVales {"Code":1,"Value":...} ({"Code":0} when unknown).
        /// </summary>
        private static string CsCode(string serviceId, string name, bool resultVales)
        {
            var value = (string)JObject.Parse(File.ReadAllText(DataPath("cscode.json")))[serviceId ?? ""]?[name];
            if (resultVales)
            {
                return JsonConvert.SerializeObject(new { Code = value == null ? 0 : 1, Value = value });
            }
            return value == null ? "" : JsonConvert.SerializeObject(new { CsCode = value });
        }

        /// <summary>
        /// The device's rows of a data file, one page of them: {rows, total, page, records}.
        /// </summary>
        private static string Page(string file, string deviceId, int pageSize, int pageNumber)
        {
            var all = JArray.Parse(File.ReadAllText(DataPath(file))).Where(a => (string)a["DeviceId"] == deviceId).ToList();
            var rows = pageNumber < 1 ? all.Take(0) : all.Skip((pageNumber - 1) * pageSize).Take(pageSize);
            return JsonConvert.SerializeObject(new { rows = rows, total = all.Count, page = pageNumber, records = all.Count });
        }
    }
}
