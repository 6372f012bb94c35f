/*
 * Return type of IMLBFinalPointsTimesInfoDal.FindDealerUserBalanceV2, holding one string.
 */
namespace ModelJson
{
    /// <summary>
    /// 加密钱包
    /// </summary>
    public class MLBFinalPointsTimesWalletJsonInfo
    {
        public string WalletEncryptedDatas { get; set; }
    }
}
