namespace IDal
{
    using Model;
    using System;
    using System.Linq;

    public interface IUserInfoDal : IDisposable
    {
        Tuple<bool, UserInfo> CheckUser(UserInfo model);
    }
}
