/*
 * Balance entity kept in DBContainer.mLBFinalPointsTimesInfos. The three Final counts are ints and
 * the wallet is a string. It inherits the NotMapped date filter, so the same type is both a stored
 * row and the filter model of IMLBFinalPointsTimesInfoDal.GetDataByPage.
 */
using System;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 经销商或设备号的最终点数次数（余额）与加密钱包
    /// </summary>
    public class MLBFinalPointsTimesInfo : SelectTimeRangeInfo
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
    }
}
