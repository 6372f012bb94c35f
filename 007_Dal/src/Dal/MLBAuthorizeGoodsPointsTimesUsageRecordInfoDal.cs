/*
 * Reads and writes authorization records for goods points and times, and keeps the running
 * balances in MLBFinalPointsTimesInfo in step with them for each dealer or device. Each public
 * write method opens its own DBContainer and adds an MLBAuthorizeGoodsPointsTimesUsageRecordInfo
 * row. It then works out the amount per balance column through CalcTimesPoints or
 * CalcTimesPointsV2 and adjusts the receiver's balance, plus the giver's for dealer-issued
 * transfers, before committing with one SaveChanges. The public dealer and admin entry points
 * check the goods' area type against the receiver before passing their context to a private
 * helper, which does the balance work and the save. The paging queries build a filtered IQueryable
 * from a model used as a filter, and they write the total count into the PageDescriptor before
 * returning one page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IDal;
using Model;
using ModelJson;
using Common;
using Jalvatia.Common;
using DbContexts;
using System.Data.Entity;
using Jalvatia.CommonEnums;

namespace Dal
{
    /// <summary>
    /// Holds no fields, so one instance can serve many calls. Every method that touches the
    /// database creates and disposes its own DBContainer. The private Authorize helpers instead
    /// receive the caller's context, so their changes join the caller's pending record in a single
    /// save.
    /// </summary>
    public class MLBAuthorizeGoodsPointsTimesUsageRecordInfoDal : IMLBAuthorizeGoodsPointsTimesUsageRecordInfoDal, IDisposable
    {
        #region GetDataByPage
        /// <summary>
        /// Does nothing because the class keeps no context or other resource between calls; each
        /// DBContainer is disposed by its own using block.
        /// </summary>
        public void Dispose()
        {
            
        }
        /// <summary>
        /// Returns one page of usage records matching the filter model, newest UpdateTime first,
        /// and sets pageDescriptor.RowCount to the total number of matches as a side effect. The
        /// list is materialized with ToList inside the using block, so it stays usable after the
        /// context is disposed.
        /// </summary>
        public List<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> GetDataByPage(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model, PageDescriptor pageDescriptor)
        {
            using (DBContainer UniteOfWork = new DBContainer())
            {
                return GetDataModel(UniteOfWork,model, pageDescriptor);
            }
        }

        private List<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> GetDataModel(DBContainer UniteOfWork, MLBAuthorizeGoodsPointsTimesUsageRecordInfo model, PageDescriptor pageDescriptor)
        {
            // The filtered query is composed here but not run yet. Both the Count and the paged
            // query below execute against this same query, so RowCount and the returned page
            // always agree on the filter.
            var query = SelectDataByModel(model, UniteOfWork);

            // RowCount is the unpaged total, taken before Skip and Take, so a caller can work out
            // how many pages exist.
            pageDescriptor.RowCount = query.Count();

            // PageIndex is zero-based and PageCount is the page size. With PageCount 20 and
            // PageIndex 2, this skips 40 rows and returns rows 41 to 60, and a PageCount of 0
            // returns an empty list. The ordering must come before Skip, because LINQ to Entities
            // only supports Skip on sorted input.
            return query.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * (pageDescriptor.PageIndex)).Take(pageDescriptor.PageCount).ToList();
        }

        /// <summary>
        /// Starts from every usage record and narrows it with one Where per filled-in field of the
        /// model. The conditions combine with AND, so a model with nothing set returns the whole
        /// table.
        /// </summary>
        private IQueryable<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> SelectDataByModel(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model, DBContainer UniteOfWork)
        {
            var query = UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Select(q => q);

            // The time window applies only when both BeginTime and EndTime are non-blank, but the
            // comparison itself uses SelectBeginTime and SelectEndTime. The window excludes its
            // start and includes its end, so a record created exactly at SelectBeginTime is left
            // out.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                query = query.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            if (!string.IsNullOrWhiteSpace(model.GoodsId))
            {
                // Entity Framework translates string Equals inside the expression into an SQL
                // equality test, so this behaves like the == used for Id below.
                query = query.Where(q => q.GoodsId.Equals(model.GoodsId));
            }
            if (!string.IsNullOrWhiteSpace(model.FromDealerUserId))
            {
                // Matches only records that this dealer issued; DealerDetailAllDatas uses a wider
                // test that also takes records the dealer received.
                query = query.Where(q => q.FromDealerUserId.Equals(model.FromDealerUserId));
            }
            if (!string.IsNullOrWhiteSpace(model.ToDealerUserIdOrDeviceId))
            {
                query = query.Where(q => q.ToDealerUserIdOrDeviceId.Equals(model.ToDealerUserIdOrDeviceId));
            }
            // 无选择 acts as "no filter" for the authorization type; any other value keeps only
            // records of exactly that type.
            if (model.AuthorizationType != AuthorizationGoodsPointsTimesTypeEnum.无选择)
            {
                query = query.Where(q => q.AuthorizationType == model.AuthorizationType);
            }
            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                query = query.Where(q => q.Id == model.Id);
            }
            return query;
        }

        /// <summary>
        /// Has the same paging contract as GetDataByPage: zero-based PageIndex, RowCount set to the
        /// unpaged total, newest UpdateTime first. It pages over SelectDealerDetailDataByModel
        /// instead, so a dealer id matches both sides of a transfer.
        /// </summary>
        public List<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> DealerDetailAllDatas(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model, PageDescriptor pageDescriptor)
        {
            using (DBContainer UniteOfWork = new DBContainer())
            {
                var query = SelectDealerDetailDataByModel(model, UniteOfWork);

                pageDescriptor.RowCount = query.Count();

                return query.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * (pageDescriptor.PageIndex)).Take(pageDescriptor.PageCount).ToList();
            }
        }

        /// <summary>
        /// Differs from SelectDataByModel in two ways: FromDealerUserId matches records on either
        /// side of a transfer, and ToDealerUserIdOrDeviceId is not used as a filter at all.
        /// </summary>
        private IQueryable<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> SelectDealerDetailDataByModel(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model, DBContainer UniteOfWork)
        {
            var query = UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Select(q => q);

            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                query = query.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            if (!string.IsNullOrWhiteSpace(model.GoodsId))
            {
                query = query.Where(q => q.GoodsId.Equals(model.GoodsId));
            }
            if (!string.IsNullOrWhiteSpace(model.FromDealerUserId))
            {
                // A dealer id in FromDealerUserId matches rows where that dealer is either the
                // giver or the receiver, giving the dealer's full give-and-receive history.
                // Example: with FromDealerUserId "A", both a row from A to B and a row from C to A
                // match.
                query = query.Where(q => q.FromDealerUserId.Equals(model.FromDealerUserId) || q.ToDealerUserIdOrDeviceId.Equals(model.FromDealerUserId));
            }
            if (model.AuthorizationType != AuthorizationGoodsPointsTimesTypeEnum.无选择)
            {
                query = query.Where(q => q.AuthorizationType == model.AuthorizationType);
            }
            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                query = query.Where(q => q.Id == model.Id);
            }
            return query;
        }
        #endregion GetDataByPage


        /// <summary>
        /// Lists dealers that are validated, enabled and not of Admin rank, newest UpdateTime
        /// first; all three conditions must hold.
        /// </summary>
        public List<MLBDealerUserInfo> InitAllMLBDealerUser()
        {
            using (DBContainer UniteOfWork = new DBContainer())
            {
                return UniteOfWork.mLBDealerUserInfos.Where(q => q.IsValidated == YesNoEnum.Validated && q.IsEnabled == YesNoEnum.Available && q.UserRank != UserRankEnum.Admin).OrderByDescending(q => q.UpdateTime).ToList();
            }
        }
        /// <summary>
        /// Lists goods not marked 未删除-excluded, that is only rows whose IsDelete is 未删除, ordered by
        /// GoodsSn from highest to lowest.
        /// </summary>
        public List<MLBGoodsInfo> InitAllMLBGoods()
        {
            using (DBContainer UniteOfWork = new DBContainer())
            {
                return UniteOfWork.mLBGoodsInfos.Where(q => q.IsDelete == IsDeleteEnum.未删除).OrderByDescending(q => q.GoodsSn).ToList();
            }
        }

        // 主要功能：添加 MLBAuthorizeGoodsPointsTimesUsageRecordInfo 记录、添加-更新 MLBFinalPointsTimesInfo 记录，为设备号授权做准备
        public ReturnResult AddDealerOrDeviceIdData(AuthorizationGoodsPointsTimesTypeEnum type,DealeDeviceTypeEnum dealeDeviceType, MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel, MLBGoodsInfo goodsInfo)
        {
            // Writes the caller's jsonModel as a new usage record and credits the receiver's
            // balance with amounts from CalcTimesPointsV2, creating the balance row when none
            // exists. jsonModel is changed in place (new Id, both timestamps, DeductionType,
            // AreaCode and AuthorizationType), so the caller sees these values afterwards. The
            // result stays 失败 unless SaveChanges reports written rows, and exceptions from the
            // save are not caught here.
            var result = ReturnResult.失败;

                using (DBContainer UniteOfWork = new DBContainer())
                {
                    // Any Id or times the caller set are overwritten. DeductionType and AreaCode
                    // come from the goods, not from the request.
                    jsonModel.Id = MyCommonClass.NewTableId();
                    jsonModel.CreateTime = jsonModel.UpdateTime = DateTime.Now;
                    jsonModel.DeductionType = goodsInfo.DeductionType;
                    jsonModel.AreaCode = goodsInfo.AreaCode;
                    jsonModel.AuthorizationType = type;
                    UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(jsonModel);

                    UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(jsonModel);

                    // The balance row is found by id alone, with no DealeDeviceType test, unlike
                    // the lookups in the private Authorize helpers.
                    var model = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == jsonModel.ToDealerUserIdOrDeviceId);
                    // CalcTimesPointsV2 opens its own DBContainer to read the receiver's rank or
                    // device area, so those reads are not part of this context. It fills exactly
                    // one of the three columns, or none when the goods' area and the receiver's
                    // side differ, so adding its result changes at most one balance column.
                    var calc = CalcTimesPointsV2(goodsInfo, dealeDeviceType, jsonModel.ToDealerUserIdOrDeviceId, jsonModel.Points);
                    if (model == null)
                    {
                        // A new balance row starts at zero and takes the record's CreateTime and
                        // UpdateTime; the computed amounts are then added to it.
                        model = new MLBFinalPointsTimesInfo()
                        {
                            Id = MyCommonClass.NewTableId(),
                            CreateTime = jsonModel.CreateTime,
                            UpdateTime = jsonModel.UpdateTime,
                            DealeDeviceType = dealeDeviceType,
                            DealerUserIdOrDeviceId = jsonModel.ToDealerUserIdOrDeviceId,
                            FinalChinaTimes = 0,
                            FinalAbroadTimes = 0,
                            FinalPoints = 0,
                        };
                        model.FinalChinaTimes += calc.FinalChinaTimes;
                        model.FinalAbroadTimes += calc.FinalAbroadTimes;
                        model.FinalPoints += calc.FinalPoints;

                        // Add makes the new balance row an INSERT in the same SaveChanges as the
                        // usage record, so both are stored or neither is.
                        UniteOfWork.Set<MLBFinalPointsTimesInfo>().Add(model);
                    }
                    else
                    {
                        model.FinalChinaTimes += calc.FinalChinaTimes;
                        model.FinalAbroadTimes += calc.FinalAbroadTimes;
                        model.FinalPoints += calc.FinalPoints;
                        model.UpdateTime = DateTime.Now;

                        // Only these four columns change in this branch. Each is flagged as
                        // modified so that SaveChanges includes it in the UPDATE of the row loaded
                        // through this context.
                        UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(model);
                        UniteOfWork.Entry(model).Property(a => a.FinalChinaTimes).IsModified = true;
                        UniteOfWork.Entry(model).Property(a => a.FinalAbroadTimes).IsModified = true;
                        UniteOfWork.Entry(model).Property(a => a.FinalPoints).IsModified = true;
                        UniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                    }
                    // The record insert is always pending at this point, so a save that completes
                    // normally returns a positive count and 成功.
                    result = UniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;
                }

            return result;
        }

        /// <summary>
        /// Follows the same steps and amounts as AddDealerOrDeviceIdData, and also reports whether
        /// a balance row was created. It returns that balance entity too, so the caller can use the
        /// new totals without another query.
        /// </summary>
        public Tuple<ReturnResult, bool, MLBFinalPointsTimesInfo> AddDealerOrDeviceIdDataV2(AuthorizationGoodsPointsTimesTypeEnum type, DealeDeviceTypeEnum dealeDeviceType, MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel, MLBGoodsInfo goodsInfo)
        {
            var result = ReturnResult.失败;
            // isAdd is true only when this call inserts a new balance row. It is fixed before the
            // save and returned alongside the result, even when the result is 失败.
            var isAdd = false;
            MLBFinalPointsTimesInfo model = null;
            using (DBContainer UniteOfWork = new DBContainer())
            {
                jsonModel.Id = MyCommonClass.NewTableId();
                jsonModel.CreateTime = jsonModel.UpdateTime = DateTime.Now;
                jsonModel.DeductionType = goodsInfo.DeductionType;
                jsonModel.AreaCode = goodsInfo.AreaCode;
                jsonModel.AuthorizationType = type;
                UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(jsonModel);

                UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(jsonModel);

                // As in AddDealerOrDeviceIdData, the balance row is matched on id alone.
                model = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == jsonModel.ToDealerUserIdOrDeviceId);
                var calc = CalcTimesPointsV2(goodsInfo, dealeDeviceType, jsonModel.ToDealerUserIdOrDeviceId, jsonModel.Points);
                if (model == null)
                {
                    model = new MLBFinalPointsTimesInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = jsonModel.CreateTime,
                        UpdateTime = jsonModel.UpdateTime,
                        DealeDeviceType = dealeDeviceType,
                        DealerUserIdOrDeviceId = jsonModel.ToDealerUserIdOrDeviceId,
                        FinalChinaTimes = 0,
                        FinalAbroadTimes = 0,
                        FinalPoints = 0,
                    };
                    model.FinalChinaTimes += calc.FinalChinaTimes;
                    model.FinalAbroadTimes += calc.FinalAbroadTimes;
                    model.FinalPoints += calc.FinalPoints;

                    UniteOfWork.Set<MLBFinalPointsTimesInfo>().Add(model);
                    isAdd = true;
                }
                else
                {
                    // For an existing row the amounts are added onto the stored totals. UpdateTime
                    // moves to now, while CreateTime keeps its stored value.
                    model.FinalChinaTimes += calc.FinalChinaTimes;
                    model.FinalAbroadTimes += calc.FinalAbroadTimes;
                    model.FinalPoints += calc.FinalPoints;
                    model.UpdateTime = DateTime.Now;

                    UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(model);
                    UniteOfWork.Entry(model).Property(a => a.FinalChinaTimes).IsModified = true;
                    UniteOfWork.Entry(model).Property(a => a.FinalAbroadTimes).IsModified = true;
                    UniteOfWork.Entry(model).Property(a => a.FinalPoints).IsModified = true;
                    UniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                    isAdd = false;
                }
                result = UniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;
            }

            // The returned entity holds the totals after this call's amounts were added, whether
            // the row was new or updated.
            return new Tuple<ReturnResult, bool, MLBFinalPointsTimesInfo>(result, isAdd, model);
        }

        /// <summary>
        /// Job path for one device: always records the grant as 后台JOB授权, treats the receiver as a
        /// Device, and credits its balance through CalcTimesPointsV2. It also adds an
        /// MLBDeviceIdAuthorizeUsageRecordInfo, so three entity writes share one SaveChanges.
        /// Unlike AddDealerOrDeviceIdData, it carries WalletEncryptedDatas from jsonModel to the
        /// balance row.
        /// </summary>
        public ReturnResult AddDealerOrDeviceIdDataV3(MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel, MLBGoodsInfo goodsInfo)
        {
            var result = ReturnResult.失败;
            using (DBContainer UniteOfWork = new DBContainer())
            {
                jsonModel.Id = MyCommonClass.NewTableId();
                jsonModel.CreateTime = jsonModel.UpdateTime = DateTime.Now;
                jsonModel.DeductionType = goodsInfo.DeductionType;
                jsonModel.AreaCode = goodsInfo.AreaCode;
                jsonModel.AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.后台JOB授权;
                UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(jsonModel);

                UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(jsonModel);
                // The log calls serialize entities through JsonHelper before the save, so they
                // show the pending in-memory values rather than confirmed database content.
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("Service_UploadDeviceListV2_后台JOB授权设备号_添加授权记录", jsonModel)}");

                var model = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == jsonModel.ToDealerUserIdOrDeviceId);
                // Because the Device type is fixed, the 次数 amount depends on the device's
                // AreaCodeType in mLBDeviceFactoryInfos. A device whose area differs from the
                // goods' area gets all zeros, yet every record below is still written.
                var calc = CalcTimesPointsV2(goodsInfo, DealeDeviceTypeEnum.Device, jsonModel.ToDealerUserIdOrDeviceId, jsonModel.Points);
                if (model == null)
                {
                    // A new balance row takes the wallet data from jsonModel, even when that value
                    // is blank.
                    model = new MLBFinalPointsTimesInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = jsonModel.CreateTime,
                        UpdateTime = jsonModel.UpdateTime,
                        DealeDeviceType = DealeDeviceTypeEnum.Device,
                        DealerUserIdOrDeviceId = jsonModel.ToDealerUserIdOrDeviceId,
                        FinalChinaTimes = 0,
                        FinalAbroadTimes = 0,
                        FinalPoints = 0,
                        WalletEncryptedDatas = jsonModel.WalletEncryptedDatas,
                    };
                    model.FinalChinaTimes += calc.FinalChinaTimes;
                    model.FinalAbroadTimes += calc.FinalAbroadTimes;
                    model.FinalPoints += calc.FinalPoints;

                    UniteOfWork.Set<MLBFinalPointsTimesInfo>().Add(model);
                    Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("Service_UploadDeviceListV2_后台JOB授权设备号_新增设备号最终点数次数记录", model)}");
                }
                else
                {
                    Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("Service_UploadDeviceListV2_后台JOB授权设备号_更新设备号最终点数次数记录前", model)}");
                    // On update, the stored wallet data is replaced only by a non-blank value, so
                    // a request without wallet data keeps the existing one. The modified flag
                    // below still puts the column in the UPDATE, writing back whichever value the
                    // entity holds.
                    if (!string.IsNullOrWhiteSpace(jsonModel.WalletEncryptedDatas))
                    {
                        model.WalletEncryptedDatas = jsonModel.WalletEncryptedDatas;
                    }
                    model.FinalChinaTimes += calc.FinalChinaTimes;
                    model.FinalPoints += calc.FinalPoints;
                    model.FinalAbroadTimes += calc.FinalAbroadTimes;
                    model.UpdateTime = DateTime.Now;


                    UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(model);
                    UniteOfWork.Entry(model).Property(a => a.WalletEncryptedDatas).IsModified = true;
                    UniteOfWork.Entry(model).Property(a => a.FinalChinaTimes).IsModified = true;
                    UniteOfWork.Entry(model).Property(a => a.FinalPoints).IsModified = true;
                    UniteOfWork.Entry(model).Property(a => a.FinalAbroadTimes).IsModified = true;
                    UniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                    Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("Service_UploadDeviceListV2_后台JOB授权设备号_更新设备号最终点数次数记录后", model)}");
                }

                // 增加设备号授权点数次数记录
                var usageRecord = new MLBDeviceIdAuthorizeUsageRecordInfo()
                {
                    Id = MyCommonClass.NewTableId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    DeviceId = jsonModel.ToDealerUserIdOrDeviceId,
                    Points = jsonModel.Points,
                    DeductionType = goodsInfo.DeductionType,
                    AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.授权,
                    IsExpired = IsExpiredEnum.未过期
                };
                // 为了同一事务
                UniteOfWork.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(usageRecord);
                // The usage record just added stores jsonModel.Points as given, with type 授权 and
                // 未过期, whatever amounts CalcTimesPointsV2 produced for the balance.
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("Service_UploadDeviceListV2_后台JOB授权设备号_增加设备号授权点数次数记录", usageRecord)}");

                // The usage record, the balance insert or update, and the device usage record all
                // commit or fail together in this one SaveChanges.
                result = UniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;
            }

            return result;
        }

        /// <summary>
        /// 经销商给设备号授权，区域码类型：
        /// 0-只添加：AuthorizationType=2、FromDealerUserId、ToDealerUserIdOrDeviceId、Points
        /// 1-设备号最终次数加：0 ChinaTimes、AbroadTimes、Points
        /// 2-经销商最终次数减：0 ChinaTimes、AbroadTimes、Points
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="deviceId"></param>
        /// <param name="points"></param>
        /// <param name="dealerUser"></param>
        public ReturnResult DealerUserAuthorizeDeviceIdGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, 
            S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points, 
            DealerUserJsonInfo dealerUser, string fromWalletEncryptedDatas, string toWalletEncryptedDatas)
        {
            // Dealer-to-device transfer. It writes a 派发给设备号 record with the points negated. Only
            // when the goods' area matches the device's area does
            // AuthorizePointsTimesByDealerUserToDeviceId move the amount from the dealer's balance
            // to the device's and save. Every write uses the one context created here, so nothing
            // reaches the database unless that helper's SaveChanges runs.
            var result = ReturnResult.失败;
                using (DBContainer UniteOfWork = new DBContainer())
                {
                    // The record stores -points.Points, the amount leaving the giver; the admin
                    // and job paths store the amount positive.
                    var model = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeductionType = goodsInfo.DeductionType,
                        AreaCode = goodsInfo.AreaCode,
                        AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.派发给设备号,
                        FromDealerUserId = dealerUser.UserId,
                        ToDealerUserIdOrDeviceId = deviceId,
                        Points = -points.Points,
                        GoodsId = goodsInfo.Id,
                    };
                    UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(model);
                    UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(model);
                    Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_添加授权记录", model)}");

                // Looks up the device row. The device must exist in mLBDeviceFactoryInfos, because
                // its AreaCodeType is read below without a null check.
                var userInfo = UniteOfWork.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == deviceId);
                    // Area gate: China goods go only to China devices and Abroad goods only to
                    // Abroad devices. On a mismatch the result is 成功, but SaveChanges is never
                    // called, so the record added above goes away with the context. Goods of any
                    // other area type leave the result 失败, also with nothing saved.
                    if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                    {
                        if (userInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                        {
                            result = AuthorizePointsTimesByDealerUserToDeviceId(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                    fromWalletEncryptedDatas, toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
                    else if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                    {
                        if (userInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                        {
                            result = AuthorizePointsTimesByDealerUserToDeviceId(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                    fromWalletEncryptedDatas, toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
            }
            return result;
        }

        /// <summary>
        /// Runs inside the caller's context. It debits the giving dealer's balance only if that
        /// dealer already has a Deale row, credits or creates the device's Device balance, adds a
        /// device usage record, and saves everything with the caller's pending record. Example: a
        /// Vip1 dealer giving 10 次数 of China goods to a China device loses 10 FinalChinaTimes, and
        /// the device gains 10.
        /// </summary>
        private ReturnResult AuthorizePointsTimesByDealerUserToDeviceId(DBContainer UniteOfWork, MLBGoodsInfo goodsInfo,
            string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points,
            DealerUserJsonInfo dealerUser, string fromWalletEncryptedDatas, string toWalletEncryptedDatas)
        {
            var result = ReturnResult.失败;

            // Balance rows are matched on both id and DealeDeviceType, so a dealer and a device
            // sharing an id string keep separate balances.
            var model = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == dealerUser.UserId && q.DealeDeviceType == DealeDeviceTypeEnum.Deale);
            // CalcTimesPoints computes the debit from the giver's own rank, not from the device's
            // area. For China 次数 goods, a Vip1 or Vip2China giver loses FinalChinaTimes, a
            // Vip2Abroad giver loses FinalAbroadTimes, and any other rank loses nothing.
            var calc = CalcTimesPoints(goodsInfo, DealeDeviceTypeEnum.Deale, dealerUser.UserId, points.Points);
            // When the dealer has no balance row, no debit happens, yet the device is still
            // credited below.
            if (model != null)
            {
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_扣除VIP1经销商点数次数前", model)}");

                // No balance check is made before subtracting, so a dealer holding 3
                // FinalChinaTimes who gives 10 ends at -7.
                model.FinalChinaTimes -= calc.FinalChinaTimes;
                model.FinalAbroadTimes -= calc.FinalAbroadTimes;
                model.FinalPoints -= calc.FinalPoints;
                model.UpdateTime = DateTime.Now;
                // The giver's wallet data is overwritten with fromWalletEncryptedDatas, whatever
                // that value is.
                model.WalletEncryptedDatas = fromWalletEncryptedDatas;

                // Flagging these five columns makes the UPDATE carry the debit, the new UpdateTime
                // and the wallet data.
                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(model);
                UniteOfWork.Entry(model).Property(a => a.FinalChinaTimes).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.FinalAbroadTimes).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.FinalPoints).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.WalletEncryptedDatas).IsModified = true;

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_扣除VIP1经销商点数次数后", model)}");
            }

            var deviceBalance = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == deviceId && q.DealeDeviceType == DealeDeviceTypeEnum.Device);
            // CalcTimesPoints computes the device's amount. For China 次数 goods it follows the
            // device's own AreaCodeType, other 次数 goods go to FinalAbroadTimes, and 点数 goods land
            // in FinalPoints.
            var deviceCalc = CalcTimesPoints(goodsInfo, DealeDeviceTypeEnum.Device, deviceId, points.Points);
            if (deviceBalance != null)
            {
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_更新设备号最终点数次数记录前", deviceBalance)}");

                // The device totals grow by the computed amounts, while CreateTime keeps its
                // stored value.
                deviceBalance.FinalChinaTimes += deviceCalc.FinalChinaTimes;
                deviceBalance.FinalAbroadTimes += deviceCalc.FinalAbroadTimes;
                deviceBalance.FinalPoints += deviceCalc.FinalPoints;
                deviceBalance.UpdateTime = DateTime.Now;
                deviceBalance.WalletEncryptedDatas = toWalletEncryptedDatas;

                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(deviceBalance);
                UniteOfWork.Entry(deviceBalance).Property(a => a.FinalChinaTimes).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.FinalAbroadTimes).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.FinalPoints).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.UpdateTime).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.WalletEncryptedDatas).IsModified = true;

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_更新设备号最终点数次数记录后", deviceBalance)}");
            }
            else
            {
                // A first grant creates the device's balance directly with the computed amounts,
                // rather than starting at zero and adding.
                deviceBalance = new MLBFinalPointsTimesInfo()
                {
                    Id = MyCommonClass.NewTableId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    DealeDeviceType = DealeDeviceTypeEnum.Device,
                    DealerUserIdOrDeviceId = deviceId,
                    FinalChinaTimes = deviceCalc.FinalChinaTimes,
                    FinalAbroadTimes = deviceCalc.FinalAbroadTimes,
                    FinalPoints = deviceCalc.FinalPoints,
                    WalletEncryptedDatas = toWalletEncryptedDatas
                };
                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Add(deviceBalance);

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_新增设备号最终点数次数记录", deviceBalance)}");
            }

            // 增加设备号授权点数次数记录
            var usageRecord = new MLBDeviceIdAuthorizeUsageRecordInfo()
            {
                Id = MyCommonClass.NewTableId(),
                CreateTime = DateTime.Now,
                UpdateTime = DateTime.Now,
                DeviceId = deviceId,
                Points = points.Points,
                DeductionType = goodsInfo.DeductionType,
                AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.授权,
                IsExpired = IsExpiredEnum.未过期
            };
            // 为了同一事务
            UniteOfWork.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(usageRecord);
            // The device usage record just added stores points.Points as a positive number, the
            // amount received, while the transfer record stores it negated.
            Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_增加设备号授权点数次数记录", usageRecord)}");

            // One SaveChanges writes the transfer record, both balance changes and the usage
            // record together; if it throws, none of them is stored.
            result = UniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;

            return result;
        }

        /// <summary>
        /// 经销商给经销商授权，区域码类型：
        /// 0-只添加：AuthorizationType=1、FromUserId、ToDealerUserIdOrDeviceId、Points
        /// 1-接收经销商最终次数加：0 ChinaTimes、AbroadTimes、Points
        /// 2-授权经销商最终次数减：0 ChinaTimes、AbroadTimes、Points
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="deviceId"></param>
        /// <param name="points"></param>
        /// <param name="dealerUser"></param>
        public ReturnResult DealerUserAuthorizeDealerUserGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points, DealerUserJsonInfo dealerUser,
            string fromWalletEncryptedDatas, string toWalletEncryptedDatas)
        {
            // Dealer-to-dealer transfer, where the deviceId parameter carries the receiving
            // dealer's id. It writes a 派发给经销商 record with negated points. When the receiver's rank
            // allows the goods' area, it passes the context to
            // AuthorizePointsTimesByDealerUserToDealerUser, which credits the receiver, debits the
            // giver and saves.
            var result = ReturnResult.失败;
                using (DBContainer UniteOfWork = new DBContainer())
                {
                    var model = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeductionType = goodsInfo.DeductionType,
                        AreaCode = goodsInfo.AreaCode,
                        AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.派发给经销商,
                        FromDealerUserId = dealerUser.UserId,
                        ToDealerUserIdOrDeviceId = deviceId,
                        Points = -points.Points,
                        GoodsId = goodsInfo.Id,
                    };
                    UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(model);
                    UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(model);
                    Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_添加授权记录", model)}");

                    // The receiver must exist in mLBDealerUserInfos, because its UserRank is read
                    // below without a null check.
                    var userInfo = UniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == deviceId);
                    // Rank gate: China goods go only to Vip1 or Vip2China receivers, and Abroad
                    // goods only to Vip1 or Vip2Abroad receivers. Any other receiver gets 成功 with
                    // nothing saved, and goods of another area type leave 失败, also unsaved.
                    if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                    {
                        if (userInfo.UserRank == UserRankEnum.Vip1 || userInfo.UserRank == UserRankEnum.Vip2China)
                        {
                            result = AuthorizePointsTimesByDealerUserToDealerUser(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                fromWalletEncryptedDatas, toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
                    else if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                    {
                        if (userInfo.UserRank == UserRankEnum.Vip1 || userInfo.UserRank == UserRankEnum.Vip2Abroad)
                        {
                            result = AuthorizePointsTimesByDealerUserToDealerUser(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                fromWalletEncryptedDatas, toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
                }
            return result;
        }

        /// <summary>
        /// Credits the receiver first, creating its Deale row when missing. It then debits the
        /// giver only if the giver has a row, and saves once; no device usage record is written.
        /// Example: a Vip1 giver passing 5 次数 of China goods to a Vip2China receiver adds 5 to the
        /// receiver's FinalChinaTimes and removes 5 from its own.
        /// </summary>
        private ReturnResult AuthorizePointsTimesByDealerUserToDealerUser(DBContainer UniteOfWork, MLBGoodsInfo goodsInfo,
            string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points,
            DealerUserJsonInfo dealerUser, string fromWalletEncryptedDatas, string toWalletEncryptedDatas)
        {
            var result = ReturnResult.失败;

            // The receiver is updated before the giver. If the two ids are equal and the row
            // exists, both lookups return the same tracked entity. The net change is then zero
            // when calc equals fromDealerCalc, and the wallet ends as fromWalletEncryptedDatas.
            var model = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == deviceId && q.DealeDeviceType == DealeDeviceTypeEnum.Deale);
            // The receiver's amount follows the receiver's rank, while the giver's debit
            // (fromDealerCalc) follows the giver's rank, so the two can land in different columns.
            // For example, with China 次数 goods, a Vip2Abroad giver loses FinalAbroadTimes while a
            // Vip2China receiver gains FinalChinaTimes.
            var calc = CalcTimesPoints(goodsInfo, DealeDeviceTypeEnum.Deale, deviceId, points.Points);
            if (model != null)
            {
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_更新经销商最终点数次数记录前", model)}");

                model.FinalChinaTimes += calc.FinalChinaTimes;
                model.FinalAbroadTimes += calc.FinalAbroadTimes;
                model.FinalPoints += calc.FinalPoints;
                model.UpdateTime = DateTime.Now;
                // The receiver's wallet data is replaced with toWalletEncryptedDatas.
                model.WalletEncryptedDatas = toWalletEncryptedDatas;

                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(model);
                UniteOfWork.Entry(model).Property(a => a.FinalChinaTimes).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.FinalAbroadTimes).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.FinalPoints).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.WalletEncryptedDatas).IsModified = true;

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_更新经销商最终点数次数记录后", model)}");
            }
            else
            {
                // A receiver without a balance row gets a new Deale row that starts at the
                // computed amounts.
                model = new MLBFinalPointsTimesInfo()
                {
                    Id = MyCommonClass.NewTableId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    DealeDeviceType = DealeDeviceTypeEnum.Deale,
                    DealerUserIdOrDeviceId = deviceId,
                    FinalChinaTimes = calc.FinalChinaTimes,
                    FinalAbroadTimes = calc.FinalAbroadTimes,
                    FinalPoints = calc.FinalPoints,
                    WalletEncryptedDatas = toWalletEncryptedDatas
                };
                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Add(model);

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_新增经销商最终点数次数记录", model)}");
            }


            // 授权经销商扣除点数次数

            var fromDealerCalc = CalcTimesPoints(goodsInfo, DealeDeviceTypeEnum.Deale, dealerUser.UserId, points.Points);

            // A giver without a Deale balance row is not debited, yet the receiver's credit and
            // the transfer record are still saved below.
            var fromDealerBalance = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == dealerUser.UserId && q.DealeDeviceType == DealeDeviceTypeEnum.Deale);
            if (fromDealerBalance != null)
            {
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_扣除VIP1经销商点数次数前", fromDealerBalance)}");

                fromDealerBalance.FinalChinaTimes -= fromDealerCalc.FinalChinaTimes;
                fromDealerBalance.FinalAbroadTimes -= fromDealerCalc.FinalAbroadTimes;
                fromDealerBalance.FinalPoints -= fromDealerCalc.FinalPoints;
                fromDealerBalance.UpdateTime = DateTime.Now;
                // The giver's wallet data becomes fromWalletEncryptedDatas, with no check for
                // blank values.
                fromDealerBalance.WalletEncryptedDatas = fromWalletEncryptedDatas;

                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(fromDealerBalance);
                UniteOfWork.Entry(fromDealerBalance).Property(a => a.FinalChinaTimes).IsModified = true;
                UniteOfWork.Entry(fromDealerBalance).Property(a => a.FinalAbroadTimes).IsModified = true;
                UniteOfWork.Entry(fromDealerBalance).Property(a => a.FinalPoints).IsModified = true;
                UniteOfWork.Entry(fromDealerBalance).Property(a => a.UpdateTime).IsModified = true;
                UniteOfWork.Entry(fromDealerBalance).Property(a => a.WalletEncryptedDatas).IsModified = true;

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_扣除VIP1经销商点数次数后", fromDealerBalance)}");
            }
            // One SaveChanges commits the transfer record, the receiver's credit and the giver's
            // debit together.
            result = UniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;

            return result;
        }

        /// <summary>
        /// 根据jsonModel判断终端上传的设备号是否有授权
        /// 账号类型－设备号登录时
        /// </summary>
        /// <param name="model"></param>
        public bool CheckUploadJobToDeviceIdIsAuthorize(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model)
        {
            // Returns true when any usage record exists for this goods and device with type
            // 后台JOB授权 and with FromDealerUserId equal to
            // PublicSysSetKeyString.SysSetKey_FromDealerUserId_UploadJobToDeviceId. Only GoodsId
            // and ToDealerUserIdOrDeviceId are read from the model; points and times play no part.
            using (DBContainer UniteOfWork = new DBContainer())
            {
                var result = UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.FirstOrDefault(q => q.GoodsId == model.GoodsId && q.FromDealerUserId == PublicSysSetKeyString.SysSetKey_FromDealerUserId_UploadJobToDeviceId && q.ToDealerUserIdOrDeviceId == model.ToDealerUserIdOrDeviceId && q.AuthorizationType == AuthorizationGoodsPointsTimesTypeEnum.后台JOB授权);
                return result != null;
            }
        }

        #region ------------------------
        /// <summary>
        /// 计算最终次数
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="dealeDeviceType"></param>
        /// <param name="userIdOrDeviceId"></param>
        /// <param name="points"></param>
        private FinalTimesPointsJsonInfo CalcTimesPoints(MLBGoodsInfo goodsInfo, DealeDeviceTypeEnum dealeDeviceType, string userIdOrDeviceId, int points)
        {
            // Returns one party's amount split into FinalChinaTimes, FinalAbroadTimes and
            // FinalPoints, with exactly one of them set to points or none set, and the caller adds
            // or subtracts the whole result. A separate DBContainer is opened only to read the
            // dealer's rank or the device's area. For China 次数 goods, the id must exist in the
            // matching table, because the row is read without a null check.
            using (DBContainer UniteOfWork = new DBContainer())
            {
                var result = new FinalTimesPointsJsonInfo();
                // China goods: 次数 amounts go to the column matching the party's side, and 点数
                // amounts go to FinalPoints. Example: 7 次数 for a Vip2Abroad dealer gives
                // FinalAbroadTimes 7, for an Abroad device also FinalAbroadTimes 7, and for a
                // dealer of another rank all zeros.
                if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                {
                    if (goodsInfo.DeductionType == DeductionTypeEnum.次数)
                    {
                        if (dealeDeviceType == DealeDeviceTypeEnum.Deale)
                        {
                            var userInfo = UniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == userIdOrDeviceId);
                            // Vip1 and Vip2China take China times and Vip2Abroad takes abroad
                            // times; any other rank falls through with all zeros.
                            if (userInfo.UserRank == UserRankEnum.Vip1 || userInfo.UserRank == UserRankEnum.Vip2China)
                            {
                                result.FinalChinaTimes = points;
                            }
                            else if (userInfo.UserRank == UserRankEnum.Vip2Abroad)
                            {
                                result.FinalAbroadTimes = points;
                            }
                        }
                        else if (dealeDeviceType == DealeDeviceTypeEnum.Device)
                        {
                            var deviceIdInfo = UniteOfWork.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == userIdOrDeviceId);
                            if (deviceIdInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                            {
                                result.FinalChinaTimes = points;
                            }
                            else if (deviceIdInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                            {
                                result.FinalAbroadTimes = points;
                            }
                        }
                    }
                    else if (goodsInfo.DeductionType == DeductionTypeEnum.点数)
                    {
                        result.FinalPoints = points;
                    }
                }
                else
                {
                    // Every goods whose AreaCodeType is not 国区 lands in FinalAbroadTimes, or in
                    // FinalPoints when its DeductionType is 点数.
                    if (goodsInfo.DeductionType == DeductionTypeEnum.点数)
                    {
                        result.FinalPoints = points;
                    }
                    else
                    {
                        result.FinalAbroadTimes = points;
                    }
                }

                // China goods whose DeductionType is neither 次数 nor 点数 come back as all zeros.
                return result;
            }
        }

        /// <summary>
        /// 计算最终次数
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="dealeDeviceType"></param>
        /// <param name="userIdOrDeviceId"></param>
        /// <param name="points"></param>
        private FinalTimesPointsJsonInfo CalcTimesPointsV2(MLBGoodsInfo goodsInfo, DealeDeviceTypeEnum dealeDeviceType, string userIdOrDeviceId, int points)
        {
            // Stricter than CalcTimesPoints: 次数 amounts are credited only when the goods' area
            // matches the party's side, and goods of any area type other than China or Abroad
            // yield all zeros. Example: 7 次数 of China goods for a Vip2Abroad dealer gives 7 abroad
            // times in CalcTimesPoints, but all zeros here. 点数 amounts go to FinalPoints for China
            // and Abroad goods alike.
            using (DBContainer UniteOfWork = new DBContainer())
            {
                var result = new FinalTimesPointsJsonInfo();
                if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                {
                    if (goodsInfo.DeductionType == DeductionTypeEnum.次数)
                    {
                        if (dealeDeviceType == DealeDeviceTypeEnum.Deale)
                        {
                            var userInfo = UniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == userIdOrDeviceId);
                            // For China 次数 goods, only Vip1 and Vip2China dealers receive China
                            // times; every other rank gets zeros.
                            if (userInfo.UserRank == UserRankEnum.Vip1 || userInfo.UserRank == UserRankEnum.Vip2China)
                            {
                                result.FinalChinaTimes = points;
                            }
                        }
                        else if (dealeDeviceType == DealeDeviceTypeEnum.Device)
                        {
                            var deviceIdInfo = UniteOfWork.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == userIdOrDeviceId);
                            if (deviceIdInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                            {
                                result.FinalChinaTimes = points;
                            }
                        }
                    }
                    else if (goodsInfo.DeductionType == DeductionTypeEnum.点数)
                    {
                        result.FinalPoints = points;
                    }
                }
                else if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                {
                    if (goodsInfo.DeductionType == DeductionTypeEnum.次数)
                    {
                        if (dealeDeviceType == DealeDeviceTypeEnum.Deale)
                        {
                            var userInfo = UniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == userIdOrDeviceId);
                            // For Abroad 次数 goods, Vip1 and Vip2Abroad dealers take abroad times,
                            // while Vip2China and other ranks get zeros.
                            if (userInfo.UserRank == UserRankEnum.Vip1 || userInfo.UserRank == UserRankEnum.Vip2Abroad)
                            {
                                result.FinalAbroadTimes = points;
                            }
                        }
                        else if (dealeDeviceType == DealeDeviceTypeEnum.Device)
                        {
                            var deviceIdInfo = UniteOfWork.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == userIdOrDeviceId);
                            if (deviceIdInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                            {
                                result.FinalAbroadTimes =points;
                            }
                        }
                    }else if (goodsInfo.DeductionType == DeductionTypeEnum.点数)
                    {
                        result.FinalPoints = points;
                    }
                }
                
                return result;
            }
        }
        /// <summary>
        /// 管理员给设备号授权，区域码类型：
        /// 0-只添加：AuthorizationType=3、FromDealerUserId、ToDealerUserIdOrDeviceId、Points
        /// 1-设备号最终次数加：0 ChinaTimes、AbroadTimes、Points
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="deviceId"></param>
        /// <param name="points"></param>
        /// <param name="dealerUser"></param>
        public ReturnResult AdminUserAuthorizeDeviceIdGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, 
            S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points,
            DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas)
        {
            // Admin-to-device grant. It writes a 手动给设备号权限 record with positive points and, when
            // the goods' area matches the device's area, credits the device through
            // AuthorizePointsTimesByAdminUserToDeviceId. No balance is debited, and dealerUser
            // only supplies FromDealerUserId. A mismatched area returns 成功 without saving, and any
            // other goods area type leaves 失败 unsaved.
            var result = ReturnResult.失败;
                using (DBContainer UniteOfWork = new DBContainer())
                {
                    var model = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeductionType = goodsInfo.DeductionType,
                        AreaCode = goodsInfo.AreaCode,
                        AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.手动给设备号权限,
                        FromDealerUserId = dealerUser.UserId,
                        ToDealerUserIdOrDeviceId = deviceId,
                        Points = points.Points,
                        GoodsId = goodsInfo.Id,
                    };
                    UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(model);
                    UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(model);
                    Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_添加授权记录", model)}");

                    // The device must exist in mLBDeviceFactoryInfos, because its AreaCodeType is
                    // read below without a null check.
                    var userInfo = UniteOfWork.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == deviceId);
                    if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                    {
                        if (userInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                        {
                            result = AuthorizePointsTimesByAdminUserToDeviceId(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                    toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
                    else if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                    {
                        if (userInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                        {
                            result = AuthorizePointsTimesByAdminUserToDeviceId(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                    toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
                }
            return result;
        }

        /// <summary>
        /// Credits or creates the device's Device balance and overwrites its wallet data with
        /// toWalletEncryptedDatas. It then adds a positive device usage record and saves everything
        /// with the caller's pending record. Both the admin and the job device paths share this
        /// helper.
        /// </summary>
        private ReturnResult AuthorizePointsTimesByAdminUserToDeviceId(DBContainer UniteOfWork, MLBGoodsInfo goodsInfo,
            string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points,
            DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas)
        {
            var result = ReturnResult.失败;

            var deviceBalance = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == deviceId && q.DealeDeviceType == DealeDeviceTypeEnum.Device);
            // After the caller's area gate, CalcTimesPoints puts 次数 amounts in the column of the
            // shared area and 点数 amounts in FinalPoints.
            var deviceCalc = CalcTimesPoints(goodsInfo, DealeDeviceTypeEnum.Device, deviceId, points.Points);
            if (deviceBalance != null)
            {
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_更新设备号最终点数次数记录前", deviceBalance)}");

                deviceBalance.FinalChinaTimes += deviceCalc.FinalChinaTimes;
                deviceBalance.FinalAbroadTimes += deviceCalc.FinalAbroadTimes;
                deviceBalance.FinalPoints += deviceCalc.FinalPoints;
                deviceBalance.UpdateTime = DateTime.Now;
                // Unlike AddDealerOrDeviceIdDataV3, the wallet data is replaced even when
                // toWalletEncryptedDatas is blank.
                deviceBalance.WalletEncryptedDatas = toWalletEncryptedDatas;

                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(deviceBalance);
                UniteOfWork.Entry(deviceBalance).Property(a => a.FinalChinaTimes).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.FinalAbroadTimes).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.FinalPoints).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.UpdateTime).IsModified = true;
                UniteOfWork.Entry(deviceBalance).Property(a => a.WalletEncryptedDatas).IsModified = true;

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_更新设备号最终点数次数记录后", deviceBalance)}");
            }
            else
            {
                deviceBalance = new MLBFinalPointsTimesInfo()
                {
                    Id = MyCommonClass.NewTableId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    DealeDeviceType = DealeDeviceTypeEnum.Device,
                    DealerUserIdOrDeviceId = deviceId,
                    FinalChinaTimes = deviceCalc.FinalChinaTimes,
                    FinalAbroadTimes = deviceCalc.FinalAbroadTimes,
                    FinalPoints = deviceCalc.FinalPoints,
                    WalletEncryptedDatas = toWalletEncryptedDatas
                };
                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Add(deviceBalance);

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_新增设备号最终点数次数记录", deviceBalance)}");
            }


            // 增加设备号授权点数次数记录
            var usageRecord = new MLBDeviceIdAuthorizeUsageRecordInfo()
            {
                Id = MyCommonClass.NewTableId(),
                CreateTime = DateTime.Now,
                UpdateTime = DateTime.Now,
                DeviceId = deviceId,
                Points = points.Points,
                DeductionType = goodsInfo.DeductionType,
                AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.授权,
                IsExpired = IsExpiredEnum.未过期
            };
            // 为了同一事务
            UniteOfWork.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(usageRecord);
            Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_增加设备号授权点数次数记录", usageRecord)}");

            // Commits the caller's record, the device balance and the usage record in one save.
            result = UniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;

            return result;
        }

        /// <summary>
        /// 管理员给经销商授权，区域码类型：
        /// 0-只添加：AuthorizationType=0、FromDealerUserId、ToDealerUserIdOrDeviceId、Points
        /// 1-经销商最终次数加：0 ChinaTimes、AbroadTimes、Points
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="deviceId"></param>
        /// <param name="points"></param>
        /// <param name="dealerUser"></param>
        public ReturnResult AdminUserAuthorizeDealerUserGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, 
            S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points,
            DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas)
        {
            // Admin-to-dealer grant. It writes a 手动给经销商权限 record with positive points for the
            // dealer id passed as deviceId. When the receiver's rank allows the goods' area (Vip1
            // or Vip2China for China, Vip1 or Vip2Abroad for Abroad), it credits that dealer
            // through AuthorizePointsTimesByAdminUserToDealerUser. Nothing is debited from the
            // admin, and other ranks get 成功 without any save.
            var result = ReturnResult.失败;
                using (DBContainer UniteOfWork = new DBContainer())
                {
                    var model = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeductionType = goodsInfo.DeductionType,
                        AreaCode = goodsInfo.AreaCode,
                        AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.手动给经销商权限,
                        FromDealerUserId = dealerUser.UserId,
                        ToDealerUserIdOrDeviceId = deviceId,
                        Points = points.Points,
                        GoodsId = goodsInfo.Id,
                    };
                    UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(model);
                    UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(model);
                    Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_添加授权记录", model)}");

                    // The receiver must exist in mLBDealerUserInfos, because its UserRank is read
                    // below without a null check.
                    var userInfo = UniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == deviceId);
                    if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                    {
                        if (userInfo.UserRank == UserRankEnum.Vip1 || userInfo.UserRank == UserRankEnum.Vip2China)
                        {
                            result = AuthorizePointsTimesByAdminUserToDealerUser(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                    toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
                    else if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                    {
                        if (userInfo.UserRank == UserRankEnum.Vip1 || userInfo.UserRank == UserRankEnum.Vip2Abroad)
                        {
                            result = AuthorizePointsTimesByAdminUserToDealerUser(UniteOfWork, goodsInfo,
                                deviceId,
                                points,
                                dealerUser,
                                    toWalletEncryptedDatas);
                        }
                        else
                        {
                            result = ReturnResult.成功;
                        }
                    }
                }
            return result;
        }

        /// <summary>
        /// Credits or creates the receiving dealer's Deale balance and saves. Unlike the device
        /// paths, it adds no MLBDeviceIdAuthorizeUsageRecordInfo. Example: 3 点数 of Abroad goods for
        /// a Vip1 dealer add 3 to FinalPoints.
        /// </summary>
        private ReturnResult AuthorizePointsTimesByAdminUserToDealerUser(DBContainer UniteOfWork, MLBGoodsInfo goodsInfo,
            string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points,
            DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas)
        {
            var result = ReturnResult.失败;

            var model = UniteOfWork.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == deviceId && q.DealeDeviceType == DealeDeviceTypeEnum.Deale);
            // After the caller's gate, CalcTimesPoints puts China 次数 amounts in FinalChinaTimes
            // for Vip1 and Vip2China, and Abroad 次数 amounts in FinalAbroadTimes.
            var calc = CalcTimesPoints(goodsInfo, DealeDeviceTypeEnum.Deale, deviceId, points.Points);
            if (model != null)
            {
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_更新经销商最终点数次数记录前", model)}");

                model.FinalChinaTimes += calc.FinalChinaTimes;
                model.FinalAbroadTimes += calc.FinalAbroadTimes;
                model.FinalPoints += calc.FinalPoints;
                model.UpdateTime = DateTime.Now;
                // The dealer's wallet data is replaced with toWalletEncryptedDatas.
                model.WalletEncryptedDatas = toWalletEncryptedDatas;

                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Attach(model);
                UniteOfWork.Entry(model).Property(a => a.FinalChinaTimes).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.FinalAbroadTimes).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.FinalPoints).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                UniteOfWork.Entry(model).Property(a => a.WalletEncryptedDatas).IsModified = true;

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_更新经销商最终点数次数记录后", model)}");
            }
            else
            {
                model = new MLBFinalPointsTimesInfo()
                {
                    Id = MyCommonClass.NewTableId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    DealeDeviceType = DealeDeviceTypeEnum.Deale,
                    DealerUserIdOrDeviceId = deviceId,
                    FinalChinaTimes = calc.FinalChinaTimes,
                    FinalAbroadTimes = calc.FinalAbroadTimes,
                    FinalPoints = calc.FinalPoints,
                    WalletEncryptedDatas = toWalletEncryptedDatas
                };
                UniteOfWork.Set<MLBFinalPointsTimesInfo>().Add(model);

                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_新增经销商最终点数次数记录", model)}");
            }


            // Commits the grant record and the balance change together.
            result = UniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;

            return result;
        }




        /// <summary>
        /// 后台JOB给设备号授权
        /// 区域码类型：
        /// 0-只添加：AuthorizationType=5、FromDealerUserId、ToDealerUserIdOrDeviceId、Points
        /// 1-设备号最终次数加：0 ChinaTimes、AbroadTimes、Points
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="deviceId"></param>
        /// <param name="points"></param>
        /// <param name="dealerUser"></param>
        public ReturnResult JobAuthorizeDeviceIdGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId,
            S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points,
            DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas)
        {
            // Job grant to a device. It applies the same area gate and balance work as
            // AdminUserAuthorizeDeviceIdGoodsPointsTimes and reuses
            // AuthorizePointsTimesByAdminUserToDeviceId, but stamps the record as 后台JOB授权.
            // CheckUploadJobToDeviceIdIsAuthorize finds these records only when dealerUser.UserId
            // equals the job key it tests.
            var result = ReturnResult.失败;
            using (DBContainer UniteOfWork = new DBContainer())
            {
                var model = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo()
                {
                    Id = MyCommonClass.NewTableId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    DeductionType = goodsInfo.DeductionType,
                    AreaCode = goodsInfo.AreaCode,
                    AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.后台JOB授权,
                    FromDealerUserId = dealerUser.UserId,
                    ToDealerUserIdOrDeviceId = deviceId,
                    Points = points.Points,
                    GoodsId = goodsInfo.Id,
                };
                UniteOfWork.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(model);
                UniteOfWork.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().Add(model);
                Log4netHelper.Info($"{JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_添加授权记录", model)}");

                // The device must exist, because its AreaCodeType is read without a null check.
                // Mismatched areas return 成功 with nothing saved, and other goods area types return
                // 失败.
                var userInfo = UniteOfWork.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == deviceId);
                if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                {
                    if (userInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                    {
                        result = AuthorizePointsTimesByAdminUserToDeviceId(UniteOfWork, goodsInfo,
                            deviceId,
                            points,
                            dealerUser,
                            toWalletEncryptedDatas);
                    }
                    else
                    {
                        result = ReturnResult.成功;
                    }
                }
                else if (goodsInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                {
                    if (userInfo.AreaCodeType == MLBGoodsAreaCodeEnum.Abroad)
                    {
                        result = AuthorizePointsTimesByAdminUserToDeviceId(UniteOfWork, goodsInfo,
                            deviceId,
                            points,
                            dealerUser,
                            toWalletEncryptedDatas);
                    }
                    else
                    {
                        result = ReturnResult.成功;
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
