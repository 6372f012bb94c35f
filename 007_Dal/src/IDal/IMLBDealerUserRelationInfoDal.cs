namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface IMLBDealerUserRelationInfoDal : IDisposable
    {
        DealerUserRelationUpdateJsonInfo GetDealerRelation(string level1UserId);
        bool UpdateDealerRelation(DealerUserRelationUpdateJsonInfo userInfo);
    }
}
