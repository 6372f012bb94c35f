/*
 * Row type for the code-history grid in QueryCodeForm, filled from the server's JSON.
 */
namespace MLBQuery
{
    /// <summary>
    /// 调价码申请记录
    /// </summary>
    public class DiscountCodeData
    {
        public string Code { set; get; }

        public string ArmId { set; get; }

        public string ChipId { set; get; }

        public string DiscountType { set; get; }

        public string CreateTime { set; get; }

        /// <summary>
        /// 0 原厂
        /// 1 LORLETIA
        /// </summary>
        public string KeyType
        {
            // Maps the stored code "0" or "1" to a display label and anything else to "", so
            // reading KeyType never gives back the raw code.
            get
            {
                if (_KeyType == "0")
                    return "原厂钥匙";
                else if (_KeyType == "1")
                    return "KYDZ钥匙";
                return "";
            }
            set { _KeyType = value; }
        }

        private string _KeyType;
    }

}
