/*
 * Wraps a device id together with a full MLBDeviceTrackTrajectoryInfo entity, which carries its
 * own DeviceId.
 */
using Model;

namespace ModelJson
{
    /// <summary>
    /// 注册时区域检查参数
    /// </summary>
    public class MLBCheckDeviceAreaAndTrackByRegistParamJsonInfo
    {
        public string DeviceId { get; set; }

        public MLBDeviceTrackTrajectoryInfo DeviceTrackInfo { get; set; }
    }
}
