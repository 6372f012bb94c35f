/*
 * Mirror of MLBGoodsInfo with Id renamed GoodsId and without the computed AreaCodeType. It is the
 * list item of IMLBGoodsInfoDal.FindMLBGoodsListByUserRank.
 */
using System;
using Model;

namespace ModelJson
{
    /// <summary>
    /// 商品
    /// </summary>
    public class MLBGoodsJsonInfo
    {
        public string GoodsId { get; set; }

        public string GoodsSn { get; set; }

        public string GoodsName { get; set; }

        public string GoodsEnName { get; set; }

        public IsDeleteEnum IsDelete { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }

        public string AreaCode { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
