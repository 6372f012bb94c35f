/*
 * Declares a user check that returns a flag paired with a UserInfo.
 */
namespace IDal
{
    using Model;
    using System;

    public interface IUserInfoDal : IDisposable
    {
        Tuple<bool, UserInfo> CheckUser(UserInfo model);
    }
}
