/*
 * Taken by IMLBFinalPointsTimesInfoDal.MLBDeviceDeductPoints together with the device's
 * MLBDeviceFactoryJsonInfo.
 */
namespace ModelJson
{
    /// <summary>
    /// 设备号加减点数次数
    /// </summary>
    public class MLBDeviceResetPointsLogJsonInfo
    {
        public string DeviceId { get; set; }

        public int FinalChinaTimes { get; set; }

        public int FinalPoints { get; set; }

        public int FinalAbroadTimes { get; set; }
    }
}
