/*
 * Data-access class for device point recharges; it holds no members beyond an empty Dispose.
 */
using DbContexts;
using IDal;
using Model;
using System.Data.SqlClient;

namespace Dal
{
    /// <summary>
    /// 设备积分充值表
    /// </summary>
    public class MLBFuncDeviceIdAuthorizePointInfoDal : IMLBFuncDeviceIdAuthorizePointInfoDal
    {
        public void Dispose()
        {

        }

    }
}
