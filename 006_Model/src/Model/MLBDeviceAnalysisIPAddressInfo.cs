using System;

namespace Model
{
    /// <summary>
    /// 设备IP定位记录
    /// </summary>
    public class MLBDeviceAnalysisIPAddressInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public string ip { get; set; }

        /// <summary>
        /// lat and lng are strings, unlike the doubles in QQServiceIpLocationJsonInfo, so copying
        /// them needs a conversion.
        /// </summary>
        public string lat { get; set; }

        public string lng { get; set; }

        public string nation { get; set; }

        /// <summary>
        /// nation_code and adcode keep the int types of the location answer.
        /// </summary>
        public int nation_code { get; set; }

        public int adcode { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }
    }
}
