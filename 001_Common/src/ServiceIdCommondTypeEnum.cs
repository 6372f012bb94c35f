namespace Common
{
    /// <summary>
    /// The default value 0 is MQB, not Null. ServiceIdTypeEnum numbers MQB as 1.
    /// </summary>
    public enum ServiceIdCommondTypeEnum
    {
        /// <summary>
        /// 空
        /// </summary>
        Null = -1,
        /// <summary>
        /// MQB  双线控制
        /// </summary>
        MQB = 0,
        /// <summary>
        /// MQB 三线控制
        /// </summary>
        T_5C = 1,
        /// <summary>
        /// MLB
        /// </summary>
        MLB = 2,
    }
}
