/*
 * Lookup argument of MLBFindUserByMobile and MLBFindUserByEmail in IMLBDealerUserInfoDal.
 */
namespace ModelJson
{
    /// <summary>
    /// 手机号或邮箱
    /// </summary>
    public class UserMobileSmsCodeJsonInfo
    {
        public string PhoneCode { get; set; }

        public string Mobile { get; set; }

        public string EMail { get; set; }
    }
}
