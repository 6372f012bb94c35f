/*
 * Reads goods records, opening and disposing a new DBContainer in each method, so nothing is
 * shared between calls. Lookups go by Id, by the caller's UserRankEnum, or return every row whose
 * IsDelete is 未删除. The rank lookup narrows rows by AreaCode and projects them into
 * MLBGoodsJsonInfo objects.
 */
using IDal;
using DbContexts;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Dal
{
    public class MLBGoodsInfoDal : IMLBGoodsInfoDal
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// 返回根据Id商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MLBGoodsInfo GetModelById(string id)
        {
            // Returns null when no row has this id, and the entity is handed back after its
            // context has been disposed.
            using (DBContainer db = new DBContainer())
            {
                return db.mLBGoodsInfos.FirstOrDefault(q => q.Id == id);
            }

        }

        /// <summary>
        /// 根据用户等级返回商品列表
        /// </summary>
        /// <param name="userRank"></param>
        /// <returns></returns>
        public List<MLBGoodsJsonInfo> FindMLBGoodsListByUserRank(UserRankEnum userRank)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                //查找未删除的商品
                var model = uniteOfWork.mLBGoodsInfos.Where(q => q.IsDelete == IsDeleteEnum.未删除);

                // Only Vip2China and Vip2Abroad add an AreaCode filter; Vip1, Null and any other
                // rank fall through and get every undeleted row.
                switch (userRank)
                {
                    //商务
                    case UserRankEnum.Vip2China:
                        {
                            model = model.Where(q => q.AreaCode == "0");
                        }
                        break;
                    //代理
                    case UserRankEnum.Vip2Abroad:
                        {
                            model = model.Where(q => q.AreaCode == "1");
                        }
                        break;
                    //高级
                    case UserRankEnum.Vip1:
                        break;
                    //不开放
                    case UserRankEnum.Null:
                        break;
                    default:
                        break;
                }

                //返回的数据
                var reData = model.Select(q => new MLBGoodsJsonInfo
                {
                    GoodsId = q.Id,
                    GoodsSn = q.GoodsSn,
                    GoodsName = q.GoodsName,
                    GoodsEnName = q.GoodsEnName,
                    IsDelete = q.IsDelete,
                    DeductionType = q.DeductionType,
                    AreaCode = q.AreaCode,
                    CreateTime = q.CreateTime
                });
                // ToList runs the projected query here, inside the using block, before the context
                // is disposed; an empty list comes back when nothing matches.
                return reData.ToList();
            }
        }

        /// <summary>
        /// 获取全部未被删除列表
        /// </summary>
        /// <returns></returns>
        public List<MLBGoodsInfo> GetAllList()
        {
            using (DBContainer db = new DBContainer())
            {
                return db.mLBGoodsInfos.Where(q => q.IsDelete == IsDeleteEnum.未删除).ToList();

            }
        }
    }
}
