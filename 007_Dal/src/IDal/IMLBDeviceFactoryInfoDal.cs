/*
 * Contract for factory device records: lookups by exact, partial or listed DeviceIds, an existence
 * check, batch upload, and the newest track trajectory row of a device; disposable.
 */
namespace IDal
{
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBDeviceFactoryInfoDal : IDisposable
    {
        List<MLBDeviceFactoryInfo> GetAllMLBDeviceFactoryDatasByDeviceId(string deviceId);
        ModelJson.MLBDeviceFactoryJsonInfo GetDeviceFactoryInfo(string deviceId);
        List<MLBDeviceFactoryInfo> GetListByIds(string[] ids);
        MLBDeviceTrackTrajectoryInfo GetLastCountryByDeivceId(string deviceId);
        bool MLBCheckDeviceId(string param);
        ModelJson.MLBDeviceFactoryJsonInfo TEMP_FindDeviceId(string deviceId);
        bool UploadDeviceList(List<MLBDeviceFactoryJsonInfo> param);
    }
}
