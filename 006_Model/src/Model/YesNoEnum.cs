namespace Model
{
    /// <summary>
    /// 经销商是否审核（IsValidated）、是否启用（IsEnabled）
    /// </summary>
    public enum YesNoEnum
    {
        /// <summary>
        /// 未审核
        /// </summary>
        Unaudited = 0,
        /// <summary>
        /// 已审核
        /// </summary>
        Validated = 1,
        /// <summary>
        /// 启用
        /// </summary>
        Available = 2
    }
}
