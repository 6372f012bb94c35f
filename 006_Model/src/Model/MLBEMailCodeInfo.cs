/*
 * Entity kept in DBContainer.mLBEMailCodeInfos that pairs an address with a Code.
 * IMLBEMailCodeInfoDal.AddData takes these same two strings.
 */
using System;

namespace Model
{
    /// <summary>
    /// 邮箱验证码
    /// </summary>
    public class MLBEMailCodeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string EMail { get; set; }

        public string Code { get; set; }
    }
}
