/*
 * Upgrade record keyed by DeviceId. Its ints default to 0, which is a real filter value, so a
 * caller who wants no filter must set them below zero.
 */
using System;

namespace ModelJson
{
    /// <summary>
    /// 设备升级记录；UpgradeStatus、UpgradeType 小于0不筛选
    /// </summary>
    public class HUUpgradeDeviceJsonInfo
    {
        public string DeviceId { get; set; }

        public int UpgradeStatus { get; set; }

        public int UpgradeType { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string Remark { get; set; }
    }
}
