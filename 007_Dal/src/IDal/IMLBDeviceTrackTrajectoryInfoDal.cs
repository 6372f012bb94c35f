/*
 * Contract over device track rows. Two methods pair the device id with a day count.
 */
namespace IDal
{
    using Common;
    using Model;
    using System;

    public interface IMLBDeviceTrackTrajectoryInfoDal : IDisposable
    {
        bool CheckDeviceTrackTrajectory(string deviceId, int days);
        bool MLBDeviceIsAbroad(string deviceId);
        /// <summary>
        /// Item1 is a bool and Item2 a ResultValesCodeEnum answer code.
        /// </summary>
        Tuple<bool, ResultValesCodeEnum> CheckMLBAreaNoMatch(string deviceId);
        bool MLBUploadDeviceTrackTrajectory(MLBDeviceTrackTrajectoryInfo jsonModel);
        bool MLBDeleteDeviceTrajectoryIP(string deviceId, int days);
    }
}
