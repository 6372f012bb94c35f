using System.Configuration;

namespace Common
{
    /// <summary>
    /// APP升级接口
    /// </summary>
    public static class PublicAppUpdateWebServiceHelper
    {
        /// <summary>
        /// API
        /// </summary>
        public static string AppUpdateWebService = ConfigurationManager.AppSettings["AppUpdateWebService"];
        /// <summary>
         /// 查询 mlb 最大远点次数API
        /// </summary>
        public static string Api_FindMlbFinalPointsTimesCounts = AppUpdateWebService + "FindMlbFinalPointsTimesCounts";
        /// <summary>
        /// 验证是否可扣除mlb主板远点授权API
        /// </summary>
        public static string Api_CheckDeductMlbDeviceIdAuthorizeUsageRecordByBoxIdCounts = AppUpdateWebService + "CheckDeductMlbDeviceIdAuthorizeUsageRecordByBoxIdCounts";
        /// <summary>
        /// 扣除mlb主板远点授权API
        /// </summary>
        public static string Api_DeductMlbDeviceIdAuthorizeUsageRecordByBoxIdCounts = AppUpdateWebService + "DeductMlbDeviceIdAuthorizeUsageRecordByBoxIdCounts";
        /// <summary>
        /// 添加mlb主板远点授权API
        /// </summary>
        public static string Api_UploadMLBDeviceAppendCount = AppUpdateWebService + "UploadMLBDeviceAppendCount";
    }
}
