/*
 * Builds the MLB server endpoint URLs by appending each operation name to the MlbApiAddress app
 * setting, read once during type initialization.
 */
using System.Configuration;

namespace Common
{
    /// <summary>
    /// mlb服务端请求相关
    /// </summary>
    public static class PublicHardwareUpgradeWebHelper
    {
        /// <summary>
        /// mlb服务器地址
        /// </summary>
        public static string MlbApiAddress = ConfigurationManager.AppSettings["MlbApiAddress"];

        /// <summary>
        /// The base address needs its own trailing separator, because the names are appended with
        /// none.
        /// </summary>
        public static string Api_FindMlbDeviceIdByView = MlbApiAddress + "FindMlbDeviceIdByView";

        public static string Api_FindMlbDealerList = MlbApiAddress + "FindMlbDealerList";

        /// <summary>
        /// mlb升级操作
        /// </summary>
        public static string Api_AddMlbUpgradeType0 = MlbApiAddress + "AddMlbUpgradeType0";
    }
}
