/*
 * Contract for storing IP lookups and checking that a device's IP, track and factory regions
 * agree.
 */
namespace IDal
{
    using ModelJson;

    public interface IMLBDeviceAnalysisIPAddressInfoDal
    {
        bool MLBCheckDeviceAreaAndTrackByRegist(MLBCheckDeviceAreaAndTrackByRegistParamJsonInfo jsonModel);
        bool MLBCheckDeviceIPAreaTrackFromDB(string deviceId);
        bool SaveDeviceIpAddress(MLBAnalysisIPAddressAreaParamJsonInfo userInfo);
    }
}
