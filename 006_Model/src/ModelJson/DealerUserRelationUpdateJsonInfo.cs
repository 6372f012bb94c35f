/*
 * Returned by GetDealerRelation and taken by UpdateDealerRelation in
 * IMLBDealerUserRelationInfoDal.
 */
using System.Collections.Generic;

namespace ModelJson
{
    /// <summary>
    /// 经销商与直接下级
    /// </summary>
    public class DealerUserRelationUpdateJsonInfo
    {
        public string UserId { get; set; }

        public List<string> SubUserIds { get; set; }
    }
}
