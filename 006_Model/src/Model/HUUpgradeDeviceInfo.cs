using System;

namespace Model
{
    /// <summary>
    /// 设备升级记录
    /// </summary>
    public class HUUpgradeDeviceInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// Plain ints; no enum limits UpgradeStatus or UpgradeType.
        /// </summary>
        public int UpgradeStatus { get; set; }

        public int UpgradeType { get; set; }

        public string Remark { get; set; }
    }
}
