/*
 * Points argument of the IMLBAuthorizeGoodsPointsTimesUsageRecordInfoDal authorize methods.
 */
namespace ModelJson
{
    /// <summary>
    /// 授权的点数次数
    /// </summary>
    public class S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo
    {
        public int Points { get; set; }
    }
}
