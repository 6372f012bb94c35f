namespace Model
{
    /// <summary>
    /// 扣除类型
    /// </summary>
    public enum DeductionTypeEnum
    {
        /// <summary>
        /// Keep these explicit numbers if records store them as ints.
        /// </summary>
        次数 = 0,
        点数 = 1,
        中国次数 = 2,
        境外次数 = 3
    }
}
