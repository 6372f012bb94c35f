namespace Model
{
    /// <summary>
    /// 清零前设备号的点数次数
    /// </summary>
    public class MLBDeviceOriginalPointsTimesInfo
    {
        /// <summary>
        /// The same three counts as the Original fields of MLBDeviceResetPointsLogInfo.
        /// </summary>
        public int OriginalFinalChinaTimes { get; set; }

        public int OriginalFinalPoints { get; set; }

        public int OriginalFinalAbroadTimes { get; set; }
    }
}
