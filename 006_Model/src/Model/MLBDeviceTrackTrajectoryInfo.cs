/*
 * Entity stored through DBContainer.mLBDeviceTrackTrajectoryInfos and keyed by Id under Entity
 * Framework convention. MLBCheckDeviceAreaAndTrackByRegistParamJsonInfo and
 * MLBUploadDeviceTrackTrajectory carry it whole.
 */
using System;

namespace Model
{
    /// <summary>
    /// 设备轨迹
    /// </summary>
    public class MLBDeviceTrackTrajectoryInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public string Country { get; set; }

        public string Province { get; set; }
    }
}
