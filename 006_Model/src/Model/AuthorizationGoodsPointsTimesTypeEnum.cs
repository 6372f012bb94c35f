namespace Model
{
    /// <summary>
    /// 商品点数次数授权类型
    /// </summary>
    public enum AuthorizationGoodsPointsTimesTypeEnum
    {
        /// <summary>
        /// Keep the explicit numbers if records store them as ints; -1 means no choice.
        /// </summary>
        无选择 = -1,
        手动给经销商权限 = 0,
        派发给经销商 = 1,
        派发给设备号 = 2,
        手动给设备号权限 = 3,
        管理员修正经销差点数 = 4,
        后台JOB授权 = 5
    }
}
