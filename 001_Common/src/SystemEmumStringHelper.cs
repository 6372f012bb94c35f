/*
 * Maps stored codes to Chinese display labels for upgrade type, express status, upgrade status and
 * area. Any code without a matching case returns null, so callers must handle a missing label.
 */
namespace Common
{
    public static class SystemEmumStringHelper
    {
        /// <summary>
        /// 0 is self upgrade, 1 is dealer upgrade and 2 is manufacturer upgrade.
        /// </summary>
        public static string ConvertUpgradeTypeName(this int upgradeType)
        {
            string upgradeTypeName = null;
            switch (upgradeType)
            {
                case 0:
                    upgradeTypeName = "自行升级";
                    break;
                case 1:
                    upgradeTypeName = "经销商升级";
                    break;
                case 2:
                    upgradeTypeName = "厂家升级";
                    break;
            }
            return upgradeTypeName;
        }

        /// <summary>
        /// 0 means sent by the customer and 1 means sent by the manufacturer.
        /// </summary>
        public static string ConvertExpressStatusName(this int expressStatus)
        {
            string expressStatusName = null;
            switch (expressStatus)
            {
                case 0:
                    expressStatusName = "客户寄出";
                    break;
                case 1:
                    expressStatusName = "厂家寄出";
                    break;
            }
            return expressStatusName;
        }



        /// <summary>
        /// 0 means upgrading and 1 means the upgrade succeeded.
        /// </summary>
        public static string ConvertUpgradeStatusName(this int upgradeStatus)
        {
            string upgradeStatusName = null;
            switch (upgradeStatus)
            {
                case 0:
                    upgradeStatusName = "正在升级";
                    break;
                case 1:
                    upgradeStatusName = "升级成功";
                    break;
            }
            return upgradeStatusName;
        }

        /// <summary>
        /// The code is compared as text: "0" means mainland China and "1" means abroad, while "00",
        /// " 0" or null give null.
        /// </summary>
        public static string ConvertAreaCodeName(this string areaCode)
        {
            string areaCodeName = null;
            switch (areaCode)
            {
                case "0":
                    areaCodeName = "中国大陆";
                    break;
                case "1":
                    areaCodeName = "国外";
                    break;

            }
            return areaCodeName;
        }

    }
}
