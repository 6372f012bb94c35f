/*
 * Dealer user data passed to and returned from IMLBDealerUserInfoDal, for example in RegisterUser,
 * DealerLogin and SetDealerUserNewPassword. IsEnabled and IsValidated share YesNoEnum. UserRank is
 * a library enum, and UserRankName is a separate string.
 */
using Jalvatia.CommonEnums;
using Model;

namespace ModelJson
{
    /// <summary>
    /// 经销商用户
    /// </summary>
    public class DealerUserJsonInfo
    {
        public string UserId { get; set; }

        public string PhoneCode { get; set; }

        public string Mobile { get; set; }

        public string NickName { get; set; }

        public string Password { get; set; }

        public string LastIp { get; set; }

        public string EMail { get; set; }

        public YesNoEnum IsEnabled { get; set; }

        public YesNoEnum IsValidated { get; set; }

        public UserRankEnum UserRank { get; set; }

        public string WalletEncryptedData { get; set; }

        public string UserRankName { get; set; }
    }
}
