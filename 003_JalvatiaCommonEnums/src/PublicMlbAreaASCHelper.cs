namespace Jalvatia.Common
{
    public static class PublicMlbAreaASCHelper
    {
        /// <summary>
        /// Area code of a country name: "00" for 中国, "01" for any other country, null when blank.
        /// </summary>
        public static string FindMlbDeviceAreaEnumString(string country)
        {
            if (string.IsNullOrWhiteSpace(country))
            {
                return null;
            }
            return "中国".Equals(country.Trim()) ? "00" : "01";
        }
    }
}
