/*
 * Argument of IMLBFuncDeviceIdAuthorizeInfoDal.MLBCheckDeviceIdPoints, which returns an int.
 */
namespace ModelJson
{
    /// <summary>
    /// 设备号功能积分查询参数
    /// </summary>
    public class MLBCheckDeviceIdPointsParamJsonInfo
    {
        public string DeviceId { get; set; }

        public int FuncNumber { get; set; }
    }
}
