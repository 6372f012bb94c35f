namespace IDal
{
    using Common;
    using Jalvatia.Common;
    using Jalvatia.CommonEnums;
    using Model;
    using System;
    using System.Linq;

    public interface IMLBDeviceTrackTrajectoryInfoDal : IDisposable
    {
        bool CheckDeviceTrackTrajectory(string deviceId, int days);
        bool MLBDeviceIsAbroad(string deviceId);
        Tuple<bool, ResultValesCodeEnum> CheckMLBAreaNoMatch(string deviceId);
        bool MLBUploadDeviceTrackTrajectory(MLBDeviceTrackTrajectoryInfo jsonModel);
        bool MLBDeleteDeviceTrajectoryIP(string deviceId, int days);
    }
}
