/*
 * Defines dealer user ranks, with an extension method that maps each named rank to a fixed key
 * string. Null, or any integer cast to the enum without its own case, gets null.
 */
namespace Jalvatia.CommonEnums
{
    /// <summary>
    /// 经销商用户权限:
    /// 一级商，二级国内，二级外区，超级管理员（公示时需要"超级管理员”字样右下方缩进配有密码确认按键）
    /// </summary>
    public enum UserRankEnum
    {
        Null=-1,
        /// <summary>
        /// Starts at 1, so Vip2China is 2, Vip2Abroad 3 and Admin 4, and 0 has no name.
        /// </summary>
        Vip1=1,
        Vip2China,
        Vip2Abroad,
        Admin
    }

    public static class PublicDealerUserRankHelper
    {
        public static string GetUserRankEncryptValue(this UserRankEnum userRank)
        {
            string userRankKey = null;
            switch(userRank)
            {
                case UserRankEnum.Vip1:
                    userRankKey = "<VIP1_RANK_KEY>";
                    break;
                case UserRankEnum.Vip2China:
                    userRankKey = "<VIP2_CHINA_RANK_KEY>";
                    break;
                case UserRankEnum.Vip2Abroad:
                    userRankKey = "<VIP2_ABROAD_RANK_KEY>";
                    break;
                case UserRankEnum.Admin:
                    userRankKey = "<ADMIN_RANK_KEY>";
                    break;
                // Null and unnamed values land here and return null.
                default:
                    break;
            }
        
            return userRankKey;
        }
    }
}
