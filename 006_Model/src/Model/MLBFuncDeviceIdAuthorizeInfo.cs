using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;

namespace Model
{
    /// <summary>
    /// 设备号功能授权
    /// </summary>
    public class MLBFuncDeviceIdAuthorizeInfo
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
