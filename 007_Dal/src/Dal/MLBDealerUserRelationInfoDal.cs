/*
 * Reads and rewrites the stored links from a dealer user to its direct sub-dealers.
 * GetDealerRelation puts the ToDealerUserId values of rows whose FromDealerUserId matches into a
 * json info object. UpdateDealerRelation takes such an object and adds or removes rows until the
 * stored links match its SubUserIds. Each method opens and disposes its own DBContainer, so calls
 * share no state and need no order.
 */
namespace Dal
{
    #region Using Directives

    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DbContexts;

    using IDal;

    using Jalvatia.Common;

    using Model;

    using ModelJson;

    #endregion

    #endregion

    public class MLBDealerUserRelationInfoDal : IMLBDealerUserRelationInfoDal
    {
        #region Public Methods and Operators

        /// <summary>
        /// Nothing to release here, since each method creates and disposes its own context.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     获取直接下级所以关联的其它用户信息
        /// </summary>
        public DealerUserRelationUpdateJsonInfo GetDealerRelation(string level1UserId)
        {
            var info = new DealerUserRelationUpdateJsonInfo();
            info.UserId = level1UserId;
            using (var db = new DBContainer())
            {
                // Gives an empty list, not null, when the user has no sub-dealers.
                info.SubUserIds = db.mLBDealerUserRelationInfos.Where(p => p.FromDealerUserId == level1UserId)
                    .Select(p => p.ToDealerUserId).ToList();
            }
            return info;
        }

        /// <summary>
        ///     更新用户关系（名下级代理关系）
        /// </summary>
        public bool UpdateDealerRelation(DealerUserRelationUpdateJsonInfo userInfo)
        {
            var bl = false;
            using (var db = new DBContainer())
            {
                // Current children are read once before any change, so both passes below compare
                // against the stored state and not against rows queued in this call.
                var oldUserIds =
                    db.mLBDealerUserRelationInfos.Where(p => p.FromDealerUserId == userInfo.UserId)
                        .Select(p => p.ToDealerUserId).ToList();
                // Throws if SubUserIds is null. An id listed twice that is not stored yet is
                // queued once per occurrence, since only oldUserIds is checked.
                foreach (var toId in userInfo.SubUserIds)
                {
                    var isHave = false;
                    foreach (var old in oldUserIds)
                    {
                        if (old == toId)
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        var ti = db.mLBDealerUserRelationInfos.Add(new MLBDealerUserRelationInfo()
                        {
                            Id = MyCommonClass.NewTableId(),
                            FromDealerUserId = userInfo.UserId,
                            ToDealerUserId = toId,
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now
                        });
                        db.Set<MLBDealerUserRelationInfo>()
                            .Add(ti);
                    }
                }
                // Example: stored {A,B} and new {B,C}. The first pass queued C, and this pass
                // removes A.
                foreach (var oldLevel2DealarId in oldUserIds)
                {
                    var isHave = false;
                    foreach (var newDealerId in userInfo.SubUserIds)
                    {
                        if (oldLevel2DealarId == newDealerId)
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        var model =
                            db.mLBDealerUserRelationInfos.FirstOrDefault(
                                q =>
                                q.FromDealerUserId == userInfo.UserId && q.ToDealerUserId == oldLevel2DealarId);
                        if (model != null)
                        {
                            db.Set<MLBDealerUserRelationInfo>().Remove(model);
                        }
                    }
                }
                // All adds and removes go in one SaveChanges. The result is false when nothing
                // changed, for example when the lists already match. In the example above two rows
                // change, giving true.
                bl = db.SaveChanges() > 0;
            }
            return bl;
        }
        #endregion
    }
}
