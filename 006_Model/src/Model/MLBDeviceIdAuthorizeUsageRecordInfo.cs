using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;

namespace Model
{
    /// <summary>
    /// 设备号点数次数记录
    /// </summary>
    public class MLBDeviceIdAuthorizeUsageRecordInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public int Points { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }

        public MLBFuncDeviceIdAuthorizeTypeEnum AuthorizationType { get; set; }

        public IsExpiredEnum IsExpired { get; set; }

        /// <summary>
        /// 查询条件：创建时间范围，两者都填时才筛选
        /// </summary>
        [NotMapped]
        public string BeginTime { get; set; }

        [NotMapped]
        public string EndTime { get; set; }

        [NotMapped]
        public DateTime SelectBeginTime
        {
            get { return BeginTime.StringToSelectBeginTime(); }
        }

        [NotMapped]
        public DateTime SelectEndTime
        {
            get { return EndTime.StringToSelectEndTime(); }
        }
    }
}
