using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 经销商用户
    /// </summary>
    public class MLBDealerUserInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string PhoneCode { get; set; }

        public string Mobile { get; set; }

        public string NickName { get; set; }

        public string Password { get; set; }

        public DateTime RegTime { get; set; }

        public DateTime LastTime { get; set; }

        public DateTime LastLogin { get; set; }

        public string LastIp { get; set; }

        public int VisitCount { get; set; }

        public int Flag { get; set; }

        public YesNoEnum IsValidated { get; set; }

        public YesNoEnum IsEnabled { get; set; }

        public UserRankEnum UserRank { get; set; }

        public string EMail { get; set; }

        /// <summary>
        /// 查询条件：创建时间范围，两者都填时才筛选
        /// </summary>
        [NotMapped]
        public string BeginTime { get; set; }

        [NotMapped]
        public string EndTime { get; set; }

        [NotMapped]
        public DateTime SelectBeginTime
        {
            get { return BeginTime.StringToSelectBeginTime(); }
        }

        [NotMapped]
        public DateTime SelectEndTime
        {
            get { return EndTime.StringToSelectEndTime(); }
        }
    }
}
