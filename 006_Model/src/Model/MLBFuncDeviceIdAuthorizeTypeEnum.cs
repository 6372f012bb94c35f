namespace Model
{
    /// <summary>
    /// 设备号授权记录类型
    /// </summary>
    public enum MLBFuncDeviceIdAuthorizeTypeEnum
    {
        授权,
        加点,
        扣点,
        管理员修改,
        /// <summary>
        /// 购买点数
        /// </summary>
        UsageFromBuyPoint,
        /// <summary>
        /// 授权（正数）
        /// </summary>
        Use,
        /// <summary>
        /// 扣点（零或负数）
        /// </summary>
        BillingPoints,
        /// <summary>
        /// 收费功能扣点
        /// </summary>
        ChargeAuthorize,
        /// <summary>
        /// 经销商密钥充值加点
        /// </summary>
        DealerKeyRechargeIncreasePoints,
        /// <summary>
        /// 默认授权
        /// </summary>
        DefaultAuthorize
    }
}
