/*
 * Contract over goods: one row by Id, all rows, or MLBGoodsJsonInfo items chosen by a
 * UserRankEnum.
 */
namespace IDal
{
    using Jalvatia.CommonEnums;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBGoodsInfoDal : IDisposable
    {
        MLBGoodsInfo GetModelById(string id);
        List<MLBGoodsJsonInfo> FindMLBGoodsListByUserRank(UserRankEnum userRank);
        List<MLBGoodsInfo> GetAllList();
    }
}
