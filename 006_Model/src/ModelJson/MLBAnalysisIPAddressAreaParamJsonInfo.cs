/*
 * Request that pairs a device id with an IP address string.
 */
namespace ModelJson
{
    /// <summary>
    /// 设备IP定位参数
    /// </summary>
    public class MLBAnalysisIPAddressAreaParamJsonInfo
    {
        public string DeviceId { get; set; }

        public string IPAddress { get; set; }
    }
}
