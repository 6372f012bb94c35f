/*
 * Argument of TEMP_UploadDeviceIdAuthorizePoint. FuncNumberPoints stays null unless a caller
 * assigns a list.
 */
using System.Collections.Generic;

namespace ModelJson
{
    /// <summary>
    /// 上传设备号功能积分
    /// </summary>
    public class MLBUploadDeviceIdAuthorizePointJsonInfo
    {
        public string DeviceId { get; set; }

        public List<MLBFuncNumberPointJsonInfo> FuncNumberPoints { get; set; }
    }
}
