namespace Common
{
    /// <summary>
    /// 服务Id的类型
    /// </summary>
    public enum ServiceIdTypeEnum
    {
        /// <summary>
        /// 空
        /// </summary>
        Null = -1,
        /// <summary>
        /// MLB
        /// </summary>
        MLB = 0,
        /// <summary>
        /// MQB
        /// </summary>
        MQB = 1

    }
}
