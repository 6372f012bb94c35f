/*
 * Entity in DBContainer.userInfos: UserName and Password strings with an Id key.
 */
namespace Model
{
    /// <summary>
    /// 后台用户
    /// </summary>
    public class UserInfo
    {
        public string Id { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
