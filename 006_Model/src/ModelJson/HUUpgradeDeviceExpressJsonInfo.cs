/*
 * Pairs one upgrade record with one express record. Both properties are references and default to
 * null.
 */
namespace ModelJson
{
    /// <summary>
    /// 设备升级记录与快递信息
    /// </summary>
    public class HUUpgradeDeviceExpressJsonInfo
    {
        public HUUpgradeDeviceJsonInfo UpgradeDeviceJson { get; set; }

        public HUExpressJsonInfo ExpressJson { get; set; }
    }
}
