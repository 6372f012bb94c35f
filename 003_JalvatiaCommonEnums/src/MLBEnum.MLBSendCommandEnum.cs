namespace Jalvatia.CommonEnums
{
    /// <summary>
    /// No values are set, so members count from 0 in declared order; inserting or reordering a
    /// member shifts every later value.
    /// </summary>
    public enum MLBSendCommandEnum
    {
        /// <summary>
        /// ENC
        /// </summary>
        CMD_ENC,
        /// <summary>
        /// 设备授权
        /// </summary>
        CMD_AUTH_BOX_PERMISSION,
        /// <summary>
        /// 充值KY次数
        /// </summary>
        CMD_KY_RECHARGE,
        /// <summary>
        /// Vip开通
        /// </summary>
        CMD_VIP_RECHARGE,
        /// <summary>
        /// DEC
        /// </summary>
        CMD_DEC,
        /// <summary>
        /// 消耗
        /// </summary>
        CMD_CONSUME,
        /// <summary>
        /// 升级元检测
        /// </summary>
        CMD_UPDATE_CHECK
    }
}
