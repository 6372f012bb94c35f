/*
 * Entity in DBContainer.mLBGoodsInfos. Unlike most rows here it has no UpdateTime, and its
 * IsDelete is stored as an enum column.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 商品
    /// </summary>
    public class MLBGoodsInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public string GoodsSn { get; set; }

        public string GoodsName { get; set; }

        public string GoodsEnName { get; set; }

        public IsDeleteEnum IsDelete { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }

        public string AreaCode { get; set; }

        /// <summary>
        /// AreaCode as an enum: "0" China, "1" Abroad
        /// </summary>
        [NotMapped]
        public MLBGoodsAreaCodeEnum AreaCodeType
        {
            // Computed from AreaCode on every read with no cached value, so it follows any later
            // change to AreaCode. Being getter-only and NotMapped, it never reaches the table.
            get { return AreaCode.ConvertMLBGoodsAreaCodeEnum(); }
        }
    }
}
