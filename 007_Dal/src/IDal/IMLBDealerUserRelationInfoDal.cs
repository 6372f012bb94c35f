/*
 * Reads and writes dealer relations as whole DealerUserRelationUpdateJsonInfo objects. It is
 * disposable.
 */
namespace IDal
{
    using ModelJson;
    using System;

    public interface IMLBDealerUserRelationInfoDal : IDisposable
    {
        DealerUserRelationUpdateJsonInfo GetDealerRelation(string level1UserId);
        bool UpdateDealerRelation(DealerUserRelationUpdateJsonInfo userInfo);
    }
}
