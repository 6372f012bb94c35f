using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;

namespace Model
{
    /// <summary>
    /// 商品点数次数授权记录
    /// </summary>
    public class MLBAuthorizeGoodsPointsTimesUsageRecordInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string GoodsId { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }

        public string AreaCode { get; set; }

        public AuthorizationGoodsPointsTimesTypeEnum AuthorizationType { get; set; }

        public string FromDealerUserId { get; set; }

        public string ToDealerUserIdOrDeviceId { get; set; }

        public int Points { get; set; }

        public string WalletEncryptedDatas { get; set; }

        /// <summary>
        /// 查询条件：创建时间范围，两者都填时才筛选
        /// </summary>
        [NotMapped]
        public string BeginTime { get; set; }

        [NotMapped]
        public string EndTime { get; set; }

        [NotMapped]
        public DateTime SelectBeginTime
        {
            get { return BeginTime.StringToSelectBeginTime(); }
        }

        [NotMapped]
        public DateTime SelectEndTime
        {
            get { return EndTime.StringToSelectEndTime(); }
        }
    }
}
