/*
 * Shipping data for a device, with contact fields and express details. UpgradeType and
 * ExpressStatus are plain ints whose values are not defined by any code here.
 * HUUpgradeDeviceExpressJsonInfo nests it.
 */
namespace ModelJson
{
    /// <summary>
    /// 快递信息
    /// </summary>
    public class HUExpressJsonInfo
    {
        public int UpgradeType { get; set; }

        public string DeviceId { get; set; }

        public string EMail { get; set; }

        public string Mobile { get; set; }

        public string PhoneCode { get; set; }

        public string ExpressAddress { get; set; }

        public string ExpressName { get; set; }

        public string ExpressNumber { get; set; }

        public int ExpressStatus { get; set; }

        public string ExpressUsername { get; set; }
    }
}
