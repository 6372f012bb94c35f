using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;
using Model;

namespace ModelJson
{
    /// <summary>
    /// 设备号清零记录查询
    /// </summary>
    public class MLBDeviceResetPointsLogViewJsonInfo
    {
        public string DeviceId { get; set; }

        public string AreaCode { get; set; }

        public int FinalChinaTimes { get; set; }

        public int FinalPoints { get; set; }

        public int FinalAbroadTimes { get; set; }

        public int OriginalFinalChinaTimes { get; set; }

        public int OriginalFinalPoints { get; set; }

        public int OriginalFinalAbroadTimes { get; set; }

        public MLBDeviceResetPointsTypeEnum ResetType { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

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
