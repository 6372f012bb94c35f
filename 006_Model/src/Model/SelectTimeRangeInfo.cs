/*
 * Abstract base that adds a date filter to entity and view types. Every member is NotMapped, so
 * Entity Framework creates no columns for these members in any derived table. Both DateTime values
 * are parsed anew from the strings on each read.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;

namespace Model
{
    /// <summary>
    /// 查询条件：创建时间范围，两者都填时才筛选；SelectBeginTime、SelectEndTime 为其当天开始与结束
    /// </summary>
    public abstract class SelectTimeRangeInfo
    {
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
