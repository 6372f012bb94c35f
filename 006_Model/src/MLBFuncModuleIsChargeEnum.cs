namespace Model
{
    /// <summary>
    /// 资源是否收费  枚举
    /// </summary>
    public enum MLBFuncModuleIsChargeEnum
    {
        /// <summary>
        /// 空
        /// </summary>
        Null = -1,

        /// <summary>
        /// 免费
        /// </summary>
        Free = 0,

        /// <summary>
        /// 收费
        /// </summary>
        Charge = 1,
    }
}
