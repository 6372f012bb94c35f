namespace Model
{
    /// <summary>
    /// 记录是否过期
    /// </summary>
    public enum IsExpiredEnum
    {
        未过期 = 0,
        /// <summary>
        /// 已过期
        /// </summary>
        Yes = 1,
        已锁定 = 2
    }
}
