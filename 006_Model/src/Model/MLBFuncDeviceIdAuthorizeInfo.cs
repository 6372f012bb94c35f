using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Model
{
    /// <summary>
    /// 设备号功能授权
    /// </summary>
    public class MLBFuncDeviceIdAuthorizeInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public int FuncNumber { get; set; }

        public bool IsEnable { get; set; }

        /// <summary>
        /// The module of FuncNumber, filled by the paged queries
        /// </summary>
        [NotMapped]
        public MLBFuncModuleInfo FuncModule { get; set; }
    }
}
