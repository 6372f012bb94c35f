using System;

namespace Model
{
    /// <summary>
    /// 设备授权加密数据
    /// </summary>
    public class MLBDeviceAuthorizeEncryptInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public string EncryptData { get; set; }

        /// <summary>
        /// A plain bool, so an unset row reads as disabled.
        /// </summary>
        public bool IsEnable { get; set; }
    }
}
