/*
 * Return type of FindDealerUserBalance, FindDeviceIdBalance and GetFinalPointsTimesByDeviceId in
 * the Dal contracts.
 */
namespace ModelJson
{
    /// <summary>
    /// 点数次数余额
    /// </summary>
    public class MLBFinalPointsTimesJsonInfo
    {
        public int FinalPoints { get; set; }

        public int FinalChinaTimes { get; set; }

        public int FinalAbroadTimes { get; set; }
    }
}
