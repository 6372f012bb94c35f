using System;
using System.ComponentModel.DataAnnotations.Schema;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 设备出厂信息，AreaCode "0" 中国 "1" 国外
    /// </summary>
    public class MLBDeviceFactoryInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public string DeviceSN { get; set; }

        public string AreaCode { get; set; }

        /// <summary>
        /// AreaCode as an enum: "0" China, "1" Abroad
        /// </summary>
        [NotMapped]
        public MLBGoodsAreaCodeEnum AreaCodeType
        {
            // Computed on every read and never stored: NotMapped keeps it out of the table, and
            // there is no setter.
            get { return AreaCode.ConvertMLBGoodsAreaCodeEnum(); }
        }
    }
}
