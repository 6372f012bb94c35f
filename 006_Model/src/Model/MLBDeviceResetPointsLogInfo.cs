using System;

namespace Model
{
    /// <summary>
    /// 设备号点数次数清零、减点记录
    /// </summary>
    public class MLBDeviceResetPointsLogInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public string AreaCode { get; set; }

        public int FinalChinaTimes { get; set; }

        public int FinalPoints { get; set; }

        public int FinalAbroadTimes { get; set; }

        /// <summary>
        /// The Original fields match MLBDeviceOriginalPointsTimesInfo, the counts from before the
        /// reset.
        /// </summary>
        public int OriginalFinalChinaTimes { get; set; }

        public int OriginalFinalPoints { get; set; }

        public int OriginalFinalAbroadTimes { get; set; }

        /// <summary>
        /// ResetType tells a reset apart from a reduction.
        /// </summary>
        public MLBDeviceResetPointsTypeEnum ResetType { get; set; }
    }
}
