using System;
using Jalvatia.CommonEnums;

namespace ModelJson
{
    /// <summary>
    /// 设备出厂信息
    /// </summary>
    public class MLBDeviceFactoryJsonInfo
    {
        public string DeviceId { get; set; }

        public string DeviceSN { get; set; }

        public string AreaCode { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// AreaCode as an enum: "0" China, "1" Abroad
        /// </summary>
        public MLBGoodsAreaCodeEnum AreaCodeType
        {
            get { return AreaCode.ConvertMLBGoodsAreaCodeEnum(); }
        }
    }
}
