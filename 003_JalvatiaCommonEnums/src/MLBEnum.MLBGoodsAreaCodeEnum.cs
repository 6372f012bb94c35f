/*
 * Defines the area where a part applies, with extension methods that map the string codes "0" and
 * "1" either to this enum or to a Chinese display label. Any other string, including null, matches
 * no case and gives Null or null.
 */
namespace Jalvatia.CommonEnums
{
    /// <summary>
    /// 配件适用区碼
    /// </summary>
    public enum MLBGoodsAreaCodeEnum
    {
        /// <summary>
        /// Null is -1, so China gets 0 and Abroad 1, the same digits the string codes below use.
        /// </summary>
        Null=-1,
        /// <summary>
        /// 适用于中国域
        /// </summary>
        China,
        /// <summary>
        /// 适用于境外
        /// </summary>
        Abroad
    }

    public static class MLBGoodsAreaCodeEnumString
    {
        public static MLBGoodsAreaCodeEnum ConvertMLBGoodsAreaCodeEnum(this string areaCodeType)
        {
            // Stays Null when the input matches neither code.
            var areaCode = MLBGoodsAreaCodeEnum.Null;
            switch (areaCodeType)
            {
                case "0":
                    areaCode = MLBGoodsAreaCodeEnum.China;
                    break;
                case "1":
                    areaCode = MLBGoodsAreaCodeEnum.Abroad;
                    break;
            }
            return areaCode;
        }

        public static string ConvertMLBAreaCode(this string areaCode)
        {
            // Left null for any unmatched code, so callers must handle a null label.
            string areaCodeType = null;
            switch (areaCode)
            {
                case "0":
                    areaCodeType = "国内";
                    break;
                case "1":
                    areaCodeType = "国外";
                    break;
            }
            return areaCodeType;

        }
    }
}
