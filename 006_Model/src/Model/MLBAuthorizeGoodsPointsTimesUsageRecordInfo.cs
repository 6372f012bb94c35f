using System;

namespace Model
{
    /// <summary>
    /// 商品点数次数授权记录
    /// </summary>
    public class MLBAuthorizeGoodsPointsTimesUsageRecordInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string GoodsId { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }

        public string AreaCode { get; set; }

        public AuthorizationGoodsPointsTimesTypeEnum AuthorizationType { get; set; }

        public string FromDealerUserId { get; set; }

        /// <summary>
        /// Holds either a dealer user Id or a device Id, according to AuthorizationType.
        /// </summary>
        public string ToDealerUserIdOrDeviceId { get; set; }

        public int Points { get; set; }

        public string WalletEncryptedDatas { get; set; }
    }
}
