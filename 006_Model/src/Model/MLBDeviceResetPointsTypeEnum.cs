namespace Model
{
    /// <summary>
    /// 设备号点数次数修改类型
    /// </summary>
    public enum MLBDeviceResetPointsTypeEnum
    {
        /// <summary>
        /// Explicit 0 and 1; a default log row reads as 设备号清零.
        /// </summary>
        设备号清零 = 0,
        设备号减点 = 1
    }
}
