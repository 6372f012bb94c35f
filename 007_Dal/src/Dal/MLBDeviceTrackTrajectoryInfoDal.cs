/*
 * Stores device location trajectories and checks them against the device's factory record. Uploads
 * add rows. Checks either look for recent rows or compare the factory area code with the area code
 * derived from the newest row's country. Deletion clears a device's recent trajectory and analysed
 * IP-address rows in one save. Each method opens and disposes its own DBContainer, so calls share
 * no state and need no particular order.
 */
using Common;
using DbContexts;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;
using System;
using System.Linq;

namespace Dal
{
    /// <summary>
    ///  类名：MLBDeviceTrackTrajectoryInfoDal
    ///  说明：MLBDeviceTrackTrajectoryInfoDal 
    /// </summary>
    public class MLBDeviceTrackTrajectoryInfoDal : IDal.IMLBDeviceTrackTrajectoryInfoDal
    {
        /// <summary>
        /// Holds no resources; nothing outlives a single method call.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 检验存在轨迹
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        public bool CheckDeviceTrackTrajectory(string deviceId, int days)
        {
            bool hasTrajectory = false;
            using (var database = new DBContainer())
            {
                // The window runs from exactly days before now up to now, on UpdateTime. With days
                // 7 at 14:00, rows updated since 14:00 seven days ago count.
                DateTime dtBeginTime = DateTime.Now.AddDays(-days);
                DateTime dtEndTime = DateTime.Now;

                // Any matching row makes the result true; the ordering does not change which
                // outcome is returned.
                if (database.mLBDeviceTrackTrajectoryInfos.Where(q => q.DeviceId == deviceId && q.UpdateTime >= dtBeginTime && q.UpdateTime <= dtEndTime).OrderByDescending(q => q.UpdateTime).FirstOrDefault() != null)
                {
                    hasTrajectory = true;
                }
            }
            return hasTrajectory;
        }
        /// <summary>
        /// 获得MLB设备是否属于海外
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool MLBDeviceIsAbroad(string deviceId)
        {
            bool isAbroad = false;
            using (var database = new DBContainer())
            {
                var factoryInfo = database.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == deviceId);
                // A device with no factory row is reported as not abroad.
                if (factoryInfo != null && factoryInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad) isAbroad = true;
            }
            return isAbroad;
        }
        /// <summary>
        /// 检验MLB设备出厂地区和IP是否不同
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public Tuple<bool, ResultValesCodeEnum> CheckMLBAreaNoMatch(string deviceId)
        {
            // The first tuple item is true only when the areas match; the second item gives the
            // reason code for each outcome.
            using (var database = new DBContainer())
            {
                var factoryInfo = database.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == deviceId);
                // Without a factory row the device id is reported as illegal, and no trajectory is
                // read.
                if (factoryInfo == null)
                {
                    return new Tuple<bool, ResultValesCodeEnum>(false, ResultValesCodeEnum.MLBDeviceIdIllegal);
                }

                // Only the trajectory with the latest CreateTime is used, so older locations do
                // not affect the result.
                var trackTrajectory = database.mLBDeviceTrackTrajectoryInfos.Where(q => q.DeviceId == deviceId).OrderByDescending(q => q.CreateTime).FirstOrDefault();

                if (trackTrajectory == null)
                {
                    return new Tuple<bool, ResultValesCodeEnum>(false, ResultValesCodeEnum.MLBNoDeviceTrackTrajectory);
                }
                String areaCodeString = PublicMlbAreaASCHelper.FindMlbDeviceAreaEnumString(trackTrajectory.Country);
                // A country that maps to no area code is reported as MLBNoDeviceTrackTrajectory, the same as
                // having no trajectory.
                if (string.IsNullOrWhiteSpace(areaCodeString))
                {
                    return new Tuple<bool, ResultValesCodeEnum>(false, ResultValesCodeEnum.MLBNoDeviceTrackTrajectory);
                }


                // Both codes are compared as integers rather than strings. A match returns true
                // with Success.
                if (PublicDateTimeClass.ConvertToInt(factoryInfo.AreaCode) == PublicDateTimeClass.ConvertToInt(areaCodeString))
                {
                    return new Tuple<bool, ResultValesCodeEnum>(true, ResultValesCodeEnum.Success);
                }
                else
                {
                    return new Tuple<bool, ResultValesCodeEnum>(false, ResultValesCodeEnum.MLBAreaNoMatch);
                }
            }
        }



        /// <summary>
        /// 上传设备轨迹
        /// </summary>
        /// <param name="jsonModel"></param>
        /// <returns></returns>
        public bool MLBUploadDeviceTrackTrajectory(MLBDeviceTrackTrajectoryInfo jsonModel)
        {
            bool isUploaded = false;
            using (var uniteWork = new DBContainer())
            {
                // Id and UpdateTime are overwritten here, so caller values for them are discarded;
                // CreateTime is stored as supplied.
                jsonModel.Id = StringHelper.NewId();
                jsonModel.UpdateTime = DateTime.Now;
                // For country 中国 with province 台湾省, 澳门 or 香港, the province replaces the country.
                // Later area lookups in CheckMLBAreaNoMatch then see the province name as Country.
                if ("中国".Equals(jsonModel.Country))
                {
                    if ("台湾省".Equals(jsonModel.Province) || "澳门".Equals(jsonModel.Province) || "香港".Equals(jsonModel.Province))
                    {
                        jsonModel.Country = jsonModel.Province;
                    }
                }
                uniteWork.Set<MLBDeviceTrackTrajectoryInfo>().Add(jsonModel);
                // True when SaveChanges reports at least one written row.
                isUploaded = uniteWork.SaveChanges() > 0;
            }
            return isUploaded;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        public bool MLBDeleteDeviceTrajectoryIP(string deviceId, int days)
        {
            bool isDeleted = false;
            using (var uniteWork = new DBContainer())
            {
                // Unlike CheckDeviceTrackTrajectory, the start is truncated to midnight and the
                // filter uses CreateTime. With days 3 at 14:00 on the 10th, rows created from
                // 00:00 on the 7th are deleted.
                DateTime dtBeginTime = DateTime.Now.AddDays(-days).Date;
                DateTime dtEndTime = DateTime.Now;

                var trajectories = uniteWork.mLBDeviceTrackTrajectoryInfos.Where(q => q.DeviceId == deviceId && q.CreateTime >= dtBeginTime && q.CreateTime <= dtEndTime);
                var ipAddresses = uniteWork.mLBDeviceAnalysisIPAddressInfos.Where(q => q.DeviceId == deviceId && q.CreateTime >= dtBeginTime && q.CreateTime <= dtEndTime);
                // Both removals are queued and written by the single SaveChanges below, so
                // matching rows in either table alone make the result true.
                uniteWork.Set<MLBDeviceTrackTrajectoryInfo>().RemoveRange(trajectories);
                uniteWork.Set<MLBDeviceAnalysisIPAddressInfo>().RemoveRange(ipAddresses);
                // False when nothing matched in either table.
                isDeleted = uniteWork.SaveChanges() > 0;
            }
            return isDeleted;
        }
    }
}
