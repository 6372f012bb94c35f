using System;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 经销商用户
    /// </summary>
    public class MLBDealerUserInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string PhoneCode { get; set; }

        public string Mobile { get; set; }

        public string NickName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Non-nullable, so an unset RegTime, LastTime or LastLogin reads as DateTime.MinValue.
        /// </summary>
        public DateTime RegTime { get; set; }

        public DateTime LastTime { get; set; }

        public DateTime LastLogin { get; set; }

        /// <summary>
        /// Stored as text, so both IPv4 and IPv6 forms fit.
        /// </summary>
        public string LastIp { get; set; }

        public int VisitCount { get; set; }

        /// <summary>
        /// Flag is a plain int; no enum limits it.
        /// </summary>
        public int Flag { get; set; }

        public YesNoEnum IsValidated { get; set; }

        public YesNoEnum IsEnabled { get; set; }

        public UserRankEnum UserRank { get; set; }

        public string EMail { get; set; }
    }
}
