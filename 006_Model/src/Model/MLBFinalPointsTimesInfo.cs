using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 经销商或设备号的最终点数次数（余额）与加密钱包
    /// </summary>
    public class MLBFinalPointsTimesInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public DealeDeviceTypeEnum DealeDeviceType { get; set; }

        public string DealerUserIdOrDeviceId { get; set; }

        public int FinalChinaTimes { get; set; }

        public int FinalAbroadTimes { get; set; }

        public int FinalPoints { get; set; }

        public string WalletEncryptedDatas { get; set; }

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
