namespace Jalvatia.QQ.LocationAPIv1.Commons
{
    /// <summary>
    /// The IP-location answer: status 0 is success.
    /// </summary>
    public class QQServiceIpJsonInfo
    {
        public int status { get; set; }

        /// <summary>
        /// Check status before reading result; this class does not enforce that result is set.
        /// </summary>
        public QQServiceIpResultJsonInfo result { get; set; }
    }

    public class QQServiceIpResultJsonInfo
    {
        public string ip { get; set; }

        public QQServiceIpLocationJsonInfo location { get; set; }

        public QQServiceIpAdInfoJsonInfo ad_info { get; set; }
    }

    public class QQServiceIpLocationJsonInfo
    {
        /// <summary>
        /// A missing lat or lng reads as 0, not as absent.
        /// </summary>
        public double lat { get; set; }

        public double lng { get; set; }
    }

    public class QQServiceIpAdInfoJsonInfo
    {
        public string nation { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        /// <summary>
        /// Both are int, so a JSON null here fails deserialization, and ConvertQQServiceIp then
        /// returns null.
        /// </summary>
        public int adcode { get; set; }

        public int nation_code { get; set; }
    }
}
