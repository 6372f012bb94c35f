/*
 * Defines upload file types and turns each named type into its own name as a string; Null and
 * other values give null.
 */
namespace Jalvatia.CommonEnums
{
    public enum UploadFileTypeEnum
    {
        /// <summary>
        /// Null is -1, so MCU is 0 and IMMO 1.
        /// </summary>
        Null = -1,
        MCU,
        IMMO
    }

    public static class UploadFileTypeEnumString
    {
        public static string ConvertUploadFileTypeEnum(this UploadFileTypeEnum type)
        {
            string typeStr = null;
            switch(type)
            {
                case UploadFileTypeEnum.MCU:
                    typeStr = "MCU";
                    break;
                case UploadFileTypeEnum.IMMO:
                    typeStr = "IMMO";
                    break;
            }

            return typeStr;
        }
    }
}
