/*
 * Checks whether a device's newest IP lookup, its track country and its factory area code all
 * point to one region, and stores the IP lookups that this check reads. SaveDeviceIpAddress
 * resolves an address through QQServiceIpHelper and inserts a row with nation and province. Both
 * check methods take the row with the newest UpdateTime and reduce its nation to "0" when it
 * equals 中国 and to "1" otherwise. The track country is reduced the same way by comparing
 * PublicMlbAreaASCHelper's result with "00", and the factory AreaCode is compared exactly as
 * stored. Each method opens and disposes its own DBContainer, so the calls need no order.
 */
namespace Dal
{
    using DbContexts;
    using IDal;
    using Jalvatia.Common;
    using Jalvatia.QQ.LocationAPIv1.Commons;
    using Model;
    using ModelJson;
    using System;
    using System.Data.Entity;
    using System.Linq;

    public class MLBDeviceAnalysisIPAddressInfoDal : IMLBDeviceAnalysisIPAddressInfoDal
    {
        /// <summary>
        /// Registration-time check that takes the track country from the request instead of the
        /// database. It returns true only when an IP row and a factory row exist, the request
        /// country is not blank, and all three codes match. Example: IP nation 中国 gives "0" and a
        /// country the helper maps to "00" gives "0", so the result is true only if the factory
        /// AreaCode is exactly "0".
        /// </summary>
        public bool MLBCheckDeviceAreaAndTrackByRegist(MLBCheckDeviceAreaAndTrackByRegistParamJsonInfo jsonModel)
        {
            bool flag = false;
            using (DBContainer container = new DBContainer())
            {
                string ipArea = null;
                string trackArea = null;
                string factoryArea = null;
                // Only the most recently updated IP row counts; with none, ipArea stays null and
                // the result is false.
                MLBDeviceAnalysisIPAddressInfo ipInfo = (from q in container.mLBDeviceAnalysisIPAddressInfos
                                                       where q.DeviceId == jsonModel.DeviceId
                                                       orderby q.UpdateTime descending
                                                       select q).FirstOrDefault();
                if (ipInfo != null)
                {
                    ipArea = "中国".Equals(ipInfo.nation) ? "0" : "1";
                }
                // trackArea is always "0" or "1", even for a blank country, so the blank check on
                // the raw country below is what rejects an empty value.
                trackArea = "00".Equals(PublicMlbAreaASCHelper.FindMlbDeviceAreaEnumString(jsonModel.DeviceTrackInfo.Country)) ? "0" : "1";
                // Takes the first factory row for the device with no ordering; its AreaCode is
                // used unchanged, so any value other than "0" or "1" never matches.
                MLBDeviceFactoryInfo factoryInfo = (from q in container.mLBDeviceFactoryInfos
                                              where q.DeviceId == jsonModel.DeviceId
                                              select q).FirstOrDefault();
                if (factoryInfo != null)
                {
                    factoryArea = factoryInfo.AreaCode;
                }
                if (!string.IsNullOrWhiteSpace(ipArea) && !string.IsNullOrWhiteSpace(factoryArea) && !string.IsNullOrWhiteSpace(jsonModel.DeviceTrackInfo.Country) && ipArea == trackArea && trackArea == factoryArea)
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Same three-way agreement as the registration check, but the track country comes from the
        /// newest stored trajectory row of the device.
        /// </summary>
        public bool MLBCheckDeviceIPAreaTrackFromDB(string deviceId)
        {
            bool flag = false;
            using (DBContainer container = new DBContainer())
            {
                string ipArea = null;
                string trackArea = null;
                string factoryArea = null;
                MLBDeviceAnalysisIPAddressInfo ipInfo = (from q in container.mLBDeviceAnalysisIPAddressInfos
                                                       where q.DeviceId == deviceId
                                                       orderby q.UpdateTime descending
                                                       select q).FirstOrDefault();
                if (ipInfo != null)
                {
                    ipArea = "中国".Equals(ipInfo.nation) ? "0" : "1";
                }
                // The newest track record by CreateTime. If none exists, trackArea stays null and the
                // result is false.
                MLBDeviceTrackTrajectoryInfo trackInfo = (from q in container.mLBDeviceTrackTrajectoryInfos
                                                      where q.DeviceId == deviceId
                                                      orderby q.CreateTime descending
                                                      select q).FirstOrDefault();
                if (trackInfo != null)
                {
                    trackArea = "00".Equals(PublicMlbAreaASCHelper.FindMlbDeviceAreaEnumString(trackInfo.Country)) ? "0" : "1";
                }
                MLBDeviceFactoryInfo factoryInfo = (from q in container.mLBDeviceFactoryInfos
                                              where q.DeviceId == deviceId
                                              select q).FirstOrDefault();
                if (factoryInfo != null)
                {
                    factoryArea = factoryInfo.AreaCode;
                }
                // The trackInfo check covers a missing track, since trackArea is only set from an
                // existing row.
                if (!string.IsNullOrWhiteSpace(ipArea) && !string.IsNullOrWhiteSpace(factoryArea) && trackInfo != null && ipArea == trackArea && trackArea == factoryArea)
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Resolves the request's IP address and inserts one new row per call; earlier rows stay,
        /// and the checks pick the newest by UpdateTime. Returns false when the lookup gives null,
        /// a status other than 0, or no result.
        /// </summary>
        public bool SaveDeviceIpAddress(MLBAnalysisIPAddressAreaParamJsonInfo userInfo)
        {
            bool flag = false;
            using (DBContainer container = new DBContainer())
            {
                QQServiceIpJsonInfo ipLocation = QQServiceIpHelper.ConvertQQServiceIp(userInfo.IPAddress);
                if (ipLocation != null && ipLocation.status == 0)
                {
                    QQServiceIpResultJsonInfo result = ipLocation.result;
                    if (result != null)
                    {
                        // A missing location or ad_info leaves the text fields null and sets
                        // nation_code and adcode to -1.
                        MLBDeviceAnalysisIPAddressInfo entity = new MLBDeviceAnalysisIPAddressInfo {
                            Id = MyCommonClass.NewTableId(),
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            DeviceId = userInfo.DeviceId,
                            ip = result.ip,
                            lat = (result.location == null) ? null : result.location.lat.ToString(),
                            lng = (result.location == null) ? null : result.location.lng.ToString(),
                            nation = (result.ad_info == null) ? null : result.ad_info.nation,
                            nation_code = (result.ad_info == null) ? -1 : result.ad_info.nation_code,
                            adcode = (result.ad_info == null) ? -1 : result.ad_info.adcode,
                            province = (result.ad_info == null) ? null : result.ad_info.province,
                            city = (result.ad_info == null) ? null : result.ad_info.city,
                            district = (result.ad_info == null) ? null : result.ad_info.district
                        };
                        // For the three listed provinces the nation is replaced by the province
                        // name, so a later check sees a nation other than 中国 and gives "1" for
                        // such an address.
                        if ("中国".Equals(entity.nation) && ("台湾省".Equals(entity.province) || "澳门".Equals(entity.province) || "香港".Equals(entity.province)))
                        {
                            entity.nation = entity.province;
                        }
                        container.Set<MLBDeviceAnalysisIPAddressInfo>().Add(entity);
                        // True when at least one row was written.
                        flag = container.SaveChanges() > 0;
                    }
                }
            }
            return flag;
        }
    }
}
