using System;

namespace Model
{
    /// <summary>
    /// 设备升级快递信息
    /// </summary>
    public class HUExpressInfo
    {
        public string Id { get; set; }

        /// <summary>
        /// Non-nullable, so an unset time reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// UpgradeType and ExpressStatus are plain ints; no enum limits their values.
        /// </summary>
        public int UpgradeType { get; set; }

        public string EMail { get; set; }

        public string Mobile { get; set; }

        public string PhoneCode { get; set; }

        public string ExpressAddress { get; set; }

        public string ExpressName { get; set; }

        public string ExpressNumber { get; set; }

        public int ExpressStatus { get; set; }

        public string ExpressUsername { get; set; }
    }
}
