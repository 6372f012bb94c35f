using System;

namespace Model
{
    /// <summary>
    /// 经销商上下级关系
    /// </summary>
    public class MLBDealerUserRelationInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// A directed link from FromDealerUserId to ToDealerUserId; nothing here prevents
        /// duplicates or cycles.
        /// </summary>
        public string FromDealerUserId { get; set; }

        public string ToDealerUserId { get; set; }
    }
}
