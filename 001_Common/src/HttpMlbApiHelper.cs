namespace Common
{
    /// <summary>
    /// MLB CsCode addresses on the mlb server; the serviceId is appended to them.
    /// </summary>
    public static class HttpMlbApiHelper
    {
        public static string FindMlbCsCodeKey = PublicHardwareUpgradeWebHelper.MlbApiAddress + "FindMlbCsCodeKey?serviceId=";

        public static string FindMlbCsCodeKeyV2 = PublicHardwareUpgradeWebHelper.MlbApiAddress + "FindMlbCsCodeKeyV2?serviceId=";
    }
}
