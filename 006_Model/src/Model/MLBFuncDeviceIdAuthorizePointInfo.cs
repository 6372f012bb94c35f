/*
 * Entity in DBContainer.mLBFuncDeviceIdAuthorizePointInfos that holds an int Points value against
 * a DeviceId and FuncNumber, keyed by Id.
 */
using System;

namespace Model
{
    /// <summary>
    /// 设备号功能积分余额
    /// </summary>
    public class MLBFuncDeviceIdAuthorizePointInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public int FuncNumber { get; set; }

        public int Points { get; set; }
    }
}
