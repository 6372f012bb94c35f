/*
 * Three integer counts that use the same names as the MLBFinalPointsTimesInfo balance columns.
 */
namespace ModelJson
{
    /// <summary>
    /// 一次授权对余额的增量
    /// </summary>
    public class FinalTimesPointsJsonInfo
    {
        public int FinalChinaTimes { get; set; }

        public int FinalAbroadTimes { get; set; }

        public int FinalPoints { get; set; }
    }
}
