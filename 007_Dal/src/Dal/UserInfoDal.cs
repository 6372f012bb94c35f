/*
 * Checks a login by looking for a userInfos row whose UserName and Password both equal the given
 * model's values, returning whether one was found together with that row or null.
 */
using DbContexts;
using IDal;
using Model;
using System;
using System.Linq;

namespace Dal
{
    public class UserInfoDal : IUserInfoDal
    {
        public void Dispose()
        {
        }

        public Tuple<bool, UserInfo> CheckUser(UserInfo model)
        {
            using (DBContainer context = new DBContainer())
            {

                var userInfo = context.userInfos.Where(a => a.UserName == model.UserName && a.Password == model.Password).FirstOrDefault();
                return new Tuple<bool, UserInfo>(userInfo != null, userInfo);
            }
        }
    }
}
