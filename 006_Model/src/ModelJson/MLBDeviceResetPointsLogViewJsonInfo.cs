/*
 * Row and filter type of IMLBDeviceResetPointsLogInfoDal.GetDataByPage. It is not a DbSet entity
 * in DBContainer, yet its inherited range fields are NotMapped anyway. Each Final count is paired
 * with an Original count of the same name.
 */
using System;
using Model;

namespace ModelJson
{
    /// <summary>
    /// 设备号清零记录查询
    /// </summary>
    public class MLBDeviceResetPointsLogViewJsonInfo : SelectTimeRangeInfo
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
    }
}
