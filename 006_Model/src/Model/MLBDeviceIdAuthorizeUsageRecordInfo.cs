using System;

namespace Model
{
    /// <summary>
    /// 设备号点数次数记录
    /// </summary>
    public class MLBDeviceIdAuthorizeUsageRecordInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public int Points { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }

        public MLBFuncDeviceIdAuthorizeTypeEnum AuthorizationType { get; set; }

        /// <summary>
        /// 0 not expired, 1 expired, 2 locked; a default row reads as not expired.
        /// </summary>
        public IsExpiredEnum IsExpired { get; set; }
    }
}
