/*
 * Reads and changes balance rows in mLBFinalPointsTimesInfos, and writes the device usage records
 * and goods authorisation records that go with each change. A balance row holds points, China
 * times, abroad times and an encrypted wallet string for one dealer or one device. Rows are told
 * apart by DealerUserIdOrDeviceId together with DealeDeviceType, which is either Deale or Device.
 * Each public method opens its own DBContainer and disposes it before returning, so no context or
 * tracked entity is shared between calls. The methods that write several tables wrap their saves
 * in a TransactionScope, so those writes commit together or not at all. The paging query is built
 * by SelectDataByModel, then sorted and cut by GetDataModel.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security.Cryptography;
using System.Transactions;
using Common;
using DbContexts;
using IDal;
using ModelJson;
using ModelJson.MLBs;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;

#endregion

namespace Dal
{
    /// <summary>
    /// Implements IMLBFinalPointsTimesInfoDal over DBContainer. The class has no fields, so calls
    /// on one instance carry no state from one to the next.
    /// </summary>
    public class MLBFinalPointsTimesInfoDal : IMLBFinalPointsTimesInfoDal, IDisposable
    {
        #region 构造函数和析构函数

        /// <summary>
        /// Left empty because the class owns nothing to release; each method creates and disposes
        /// its own DBContainer inside a using block.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region 经销商的最终点数查询、设备号的最终点数查询

        /// <summary>
        ///     最终点数查询
        /// </summary>
        /// <param name="checkUserInfo">经销商</param>
        /// <returns>经销商点数次数余额</returns>
        public MLBFinalPointsTimesJsonInfo FindDealerUserBalance(MLBDealerUserInfo checkUserInfo)
        {
            // The Select projection is part of the query, so only the three balance columns are
            // read. If no row has this dealer id with the Deale type, the result is null.
            using (var dbContainer = new DBContainer())
            {
                // FirstOrDefault is used with no ordering, so if several dealer rows share this
                // id, this query does not fix which one is returned.
                var result =
                    dbContainer.mLBFinalPointsTimesInfos.Where(
                        q => q.DealerUserIdOrDeviceId == checkUserInfo.Id && q.DealeDeviceType == DealeDeviceTypeEnum.Deale)
                        .Select(q => new MLBFinalPointsTimesJsonInfo()
                        {
                            FinalPoints = q.FinalPoints,
                            FinalChinaTimes = q.FinalChinaTimes,
                            FinalAbroadTimes = q.FinalAbroadTimes
                        }).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// 经销商数据查询V2，返回WalletEncryptedDatas数据
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MLBFinalPointsTimesWalletJsonInfo FindDealerUserBalanceV2(string userId)
        {
            // Stays null unless a dealer row is found whose wallet string passes the check below;
            // a missing row gives null, not an object with an empty field.
            MLBFinalPointsTimesWalletJsonInfo result = null;
            using (var dbContainer = new DBContainer())
            {
                var formInfo = dbContainer.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == userId && q.DealeDeviceType == DealeDeviceTypeEnum.Deale);
                // Only a non-blank wallet string of exactly 64 characters is returned. A 63- or
                // 65-character value is treated the same as a missing row and gives null.
                if (formInfo != null && !string.IsNullOrWhiteSpace(formInfo.WalletEncryptedDatas) && formInfo.WalletEncryptedDatas.Length == 64)
                {
                    result = new MLBFinalPointsTimesWalletJsonInfo()
                    {
                        WalletEncryptedDatas = formInfo.WalletEncryptedDatas
                    };
                }
            }
            return result;
        }

        /// <summary>
        ///     最终点数查询
        /// </summary>
        /// <param name="deviceId">设备号码</param>
        /// <returns>设备号点数次数余额</returns>
        public MLBFinalPointsTimesJsonInfo FindDeviceIdBalance(string deviceId)
        {
            // Uses the same projection as the dealer lookup but filters on the Device type, so a
            // dealer row and a device row that share one id string are never mixed up. If no
            // device row matches, the result is null.
            using (var dbContainer = new DBContainer())
            {
                var result =
                    dbContainer.mLBFinalPointsTimesInfos.Where(
                        q => q.DealerUserIdOrDeviceId == deviceId && q.DealeDeviceType == DealeDeviceTypeEnum.Device)
                        .Select(q => new MLBFinalPointsTimesJsonInfo()
                        {
                            FinalPoints = q.FinalPoints,
                            FinalChinaTimes = q.FinalChinaTimes,
                            FinalAbroadTimes = q.FinalAbroadTimes
                        }).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// 设备号数据查询V2，返回WalletEncryptedDatas数据
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public string FindDeviceIdBalanceV2(string deviceId)
        {
            // Unlike the dealer V2 lookup, there is no length check here. Any non-blank wallet
            // string is returned as stored, while a missing row or a blank or whitespace-only
            // string gives null.
            string result = null;
            using (var dbContainer = new DBContainer())
            {
                MLBFinalPointsTimesInfo modelInfo = dbContainer.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == deviceId && q.DealeDeviceType == DealeDeviceTypeEnum.Device);
                if (modelInfo != null && !string.IsNullOrWhiteSpace(modelInfo.WalletEncryptedDatas))
                {
                    result = modelInfo.WalletEncryptedDatas;
                }
            }
            return result;
        }

        /// <summary>
        /// 经销商网关授权计次功能消费点数，有变动操作保险柜
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateWalletEncryptedDatasByDeviceId(MLBFinalPointsTimesInfo model)
        {
            // model carries the amounts to subtract and the new wallet string, not the new totals.
            // With a stored FinalPoints of 100 and model.FinalPoints of 5, the row is saved with
            // 95; a negative model value adds to the balance instead.
            using (var dbContainer = new DBContainer())
            {
                var formInfo =
                    dbContainer.mLBFinalPointsTimesInfos.FirstOrDefault(
                        q =>
                            q.DealerUserIdOrDeviceId == model.DealerUserIdOrDeviceId &&
                            q.DealeDeviceType == DealeDeviceTypeEnum.Device);
                // When no device row matches, nothing is changed, SaveChanges writes zero rows and
                // the method returns false. No balance row is created on this path.
                if (formInfo != null)
                {
                    // The row is logged before and after the arithmetic, so both the old and the
                    // new balance appear in the log.
                    Log4netHelper.Info("Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点前".JsonStringAppendUnderline(formInfo));
                    formInfo.FinalAbroadTimes = formInfo.FinalAbroadTimes - model.FinalAbroadTimes;
                    formInfo.FinalChinaTimes = formInfo.FinalChinaTimes - model.FinalChinaTimes;
                    formInfo.FinalPoints = formInfo.FinalPoints - model.FinalPoints;
                    // The wallet string is replaced by the caller's value as given; it is not
                    // rebuilt from the new numeric totals here.
                    formInfo.WalletEncryptedDatas = model.WalletEncryptedDatas;
                    formInfo.UpdateTime = DateTime.Now;
                    dbContainer.Set<MLBFinalPointsTimesInfo>().Attach(formInfo);
                    // Each of the five changed properties is marked modified, so the UPDATE writes
                    // these columns.
                    dbContainer.Entry(formInfo).Property(a => a.FinalAbroadTimes).IsModified = true;
                    dbContainer.Entry(formInfo).Property(a => a.FinalChinaTimes).IsModified = true;
                    dbContainer.Entry(formInfo).Property(a => a.FinalPoints).IsModified = true;
                    dbContainer.Entry(formInfo).Property(a => a.WalletEncryptedDatas).IsModified = true;
                    dbContainer.Entry(formInfo).Property(a => a.UpdateTime).IsModified = true;
                    Log4netHelper.Info("Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点后".JsonStringAppendUnderline(formInfo));
                }
                // Returns true only when at least one row was written.
                return dbContainer.SaveChanges() > 0;
            }
        }

        /// <summary>
        /// 非加密狗封装的设备号网关计次功能有扣点消费
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateWalletEncryptedDatasByDeviceIdV2(MLBFinalPointsTimesInfo model, MLBFuncModuleInfo tempFuncModule)
        {
            // result reflects only the first SaveChanges, which writes the balance change and the
            // new usage record. The later lock-out save does not change it.
            var result = false;
            // The scope makes the balance update, the usage record and any lock-out of records
            // commit together. An exception before Complete rolls all of them back.
            using (var scope = new TransactionScope())
            {
                using (var dbContainer = new DBContainer())
                {
                    var formInfo =
                    dbContainer.mLBFinalPointsTimesInfos.FirstOrDefault(
                        q =>
                            q.DealerUserIdOrDeviceId == model.DealerUserIdOrDeviceId &&
                            q.DealeDeviceType == DealeDeviceTypeEnum.Device);
                    // If no device balance row exists, the subtraction is skipped. The usage
                    // record below is still added and saved, so result can be true even though no
                    // balance changed.
                    if (formInfo != null)
                    {
                        Log4netHelper.Info("Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点前".JsonStringAppendUnderline(formInfo));
                        formInfo.FinalAbroadTimes = formInfo.FinalAbroadTimes - model.FinalAbroadTimes;
                        formInfo.FinalChinaTimes = formInfo.FinalChinaTimes - model.FinalChinaTimes;
                        formInfo.FinalPoints = formInfo.FinalPoints - model.FinalPoints;
                        formInfo.WalletEncryptedDatas = model.WalletEncryptedDatas;
                        formInfo.UpdateTime = DateTime.Now;
                        dbContainer.Set<MLBFinalPointsTimesInfo>().Attach(formInfo);
                        dbContainer.Entry(formInfo).Property(a => a.FinalAbroadTimes).IsModified = true;
                        dbContainer.Entry(formInfo).Property(a => a.FinalChinaTimes).IsModified = true;
                        dbContainer.Entry(formInfo).Property(a => a.FinalPoints).IsModified = true;
                        dbContainer.Entry(formInfo).Property(a => a.WalletEncryptedDatas).IsModified = true;
                        dbContainer.Entry(formInfo).Property(a => a.UpdateTime).IsModified = true;
                        Log4netHelper.Info("Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点后".JsonStringAppendUnderline(formInfo));
                    }
                    // The usage record stores the module price as a negative number. A price of 5
                    // gives Points = -5, which lowers the running sum for this device and
                    // DeductionType by 5.
                    var tempMLBDeviceIdAuthorizeUsageRecordInfo = new MLBDeviceIdAuthorizeUsageRecordInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeviceId = model.DealerUserIdOrDeviceId,
                        DeductionType = tempFuncModule.DeductionType,
                        Points = -tempFuncModule.Price.ConvertToInt(),
                        AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.扣点,
                        IsExpired = IsExpiredEnum.未过期
                    };
                    // The record is added to the same context, so it is written by the same
                    // SaveChanges as the balance change.
                    dbContainer.mLBDeviceIdAuthorizeUsageRecordInfos.Add(tempMLBDeviceIdAuthorizeUsageRecordInfo);
                    Log4netHelper.Info("Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点记录".JsonStringAppendUnderline(formInfo));
                    // This save must run before the sum below, so that the query sees the record
                    // just added.
                    result = dbContainer.SaveChanges() > 0;
                    var remainingPoints = 0;
                    // Sums Points over every usage record for this device and DeductionType,
                    // whether expired or not. With no records, remainingPoints stays 0.
                    var deviceIdAuthorizeUsageRecords = dbContainer.mLBDeviceIdAuthorizeUsageRecordInfos.Where(
                        q => q.DeviceId == model.DealerUserIdOrDeviceId && q.DeductionType == tempFuncModule.DeductionType);
                    if (deviceIdAuthorizeUsageRecords != null && deviceIdAuthorizeUsageRecords.Count() > 0)
                    {
                        remainingPoints = deviceIdAuthorizeUsageRecords.Sum(q => q.Points);
                    }
                    // When the sum reaches zero or below, every still-unexpired record of this
                    // device and type is set to the locked state. Example: if unexpired records of
                    // +10 and -4 are followed by this -6, they sum to 0 and all three are locked.
                    // Had the grant been +12, the sum would be 2 and nothing would change.
                    if (remainingPoints <= 0)
                    {
                        var deviceIdAuthorizeUsageRecordInfos =
                            dbContainer.mLBDeviceIdAuthorizeUsageRecordInfos.Where(
                                q =>
                                    q.DeviceId == model.DealerUserIdOrDeviceId &&
                                    q.DeductionType == tempFuncModule.DeductionType &&
                                    q.IsExpired == IsExpiredEnum.未过期).ToList();
                        // Only IsExpired and UpdateTime are marked modified on each record, so
                        // each lock-out UPDATE touches just those two columns.
                        foreach (var usageRecord in deviceIdAuthorizeUsageRecordInfos)
                        {
                            Log4netHelper.Info("Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_是否过期IsExpired前".JsonStringAppendUnderline(usageRecord));
                            usageRecord.IsExpired = IsExpiredEnum.已锁定;
                            usageRecord.UpdateTime = DateTime.Now;
                            dbContainer.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Attach(usageRecord);
                            dbContainer.Entry(usageRecord).Property(a => a.IsExpired).IsModified = true;
                            dbContainer.Entry(usageRecord).Property(a => a.UpdateTime).IsModified = true;
                            Log4netHelper.Info("Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_是否过期IsExpired后".JsonStringAppendUnderline(usageRecord));
                        }
                        // The return value of this second save is ignored. It still commits or
                        // rolls back together with the scope.
                        dbContainer.SaveChanges();
                    }
                }
                // Complete is reached whenever no exception was thrown, including when result is
                // false.
                scope.Complete();
            }
           
            return result;
        }

        /// <summary>
        /// 加密狗封装的设备号网关计次功能经销商网关增加点数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateWalletEncryptedDatasByMLBDealerKeyAddPointsV2(MLBFinalPointsTimesInfo model, MLBFuncModuleInfo tempFuncModule, MLBDeviceFactoryJsonInfo deviceInfo, MLBGoodsInfo tempChinaGoods)
        {
            // Adds the model's China and abroad times to the device's balance, creating the
            // balance row if it is absent. It also writes a positive usage record and a goods
            // authorisation record. All three commit in one TransactionScope, and result is true
            // when the single SaveChanges writes any row.
            var result = false;
            using (var scope = new TransactionScope())
            {
                using (var dbContainer = new DBContainer())
                {
                    var formInfo =
                    dbContainer.mLBFinalPointsTimesInfos.FirstOrDefault(
                        q =>
                            q.DealerUserIdOrDeviceId == model.DealerUserIdOrDeviceId &&
                            q.DealeDeviceType == DealeDeviceTypeEnum.Device);

                    // On an existing row only FinalAbroadTimes and FinalChinaTimes grow by the
                    // model's values, and FinalPoints is left untouched. Example: stored China
                    // times of 3 plus a model value of 10 gives 13.
                    if (formInfo != null)
                    {
                        Log4netHelper.Info("MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_更新设备号最终点数次数记录前".JsonStringAppendUnderline(formInfo));
                        formInfo.FinalAbroadTimes = formInfo.FinalAbroadTimes + model.FinalAbroadTimes;
                        formInfo.FinalChinaTimes = formInfo.FinalChinaTimes + model.FinalChinaTimes;
                        formInfo.WalletEncryptedDatas = model.WalletEncryptedDatas;
                        formInfo.UpdateTime = DateTime.Now;
                        dbContainer.Set<MLBFinalPointsTimesInfo>().Attach(formInfo);
                        dbContainer.Entry(formInfo).Property(a => a.FinalAbroadTimes).IsModified = true;
                        dbContainer.Entry(formInfo).Property(a => a.FinalChinaTimes).IsModified = true;
                        dbContainer.Entry(formInfo).Property(a => a.WalletEncryptedDatas).IsModified = true;
                        dbContainer.Entry(formInfo).Property(a => a.UpdateTime).IsModified = true;
                        Log4netHelper.Info("MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_更新设备号最终点数次数记录后".JsonStringAppendUnderline(formInfo));
                    }
                    else
                    {
                        // A new device row starts at zero and then has the model's times added.
                        // Its totals therefore equal model.FinalChinaTimes and
                        // model.FinalAbroadTimes, and FinalPoints stays 0.
                        formInfo = new MLBFinalPointsTimesInfo()
                        {
                            Id = MyCommonClass.NewTableId(),
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            DealeDeviceType = DealeDeviceTypeEnum.Device,
                            DealerUserIdOrDeviceId = model.DealerUserIdOrDeviceId,
                            FinalChinaTimes = 0,
                            FinalAbroadTimes = 0,
                            FinalPoints = 0,
                            WalletEncryptedDatas = model.WalletEncryptedDatas,
                        };
                        formInfo.FinalChinaTimes = formInfo.FinalChinaTimes + model.FinalChinaTimes;
                        formInfo.FinalAbroadTimes = formInfo.FinalAbroadTimes + model.FinalAbroadTimes;
                        // Add, not Attach, is used so that SaveChanges inserts the new row.
                        dbContainer.Set<MLBFinalPointsTimesInfo>().Add(formInfo);
                        Log4netHelper.Info("MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_新增设备号最终点数次数记录".JsonStringAppendUnderline(formInfo));
                    }
                    // Unlike the deduction path, Points here is the positive price. This record
                    // raises the per-device, per-DeductionType sum that the deduction method
                    // compares against zero.
                    var tempMLBDeviceIdAuthorizeUsageRecordInfo = new MLBDeviceIdAuthorizeUsageRecordInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeviceId = model.DealerUserIdOrDeviceId,
                        DeductionType = tempFuncModule.DeductionType,
                        Points = tempFuncModule.Price.ConvertToInt(),
                        AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.管理员修改,
                        IsExpired = IsExpiredEnum.未过期
                    };
                    dbContainer.mLBDeviceIdAuthorizeUsageRecordInfos.Add(tempMLBDeviceIdAuthorizeUsageRecordInfo);
                    Log4netHelper.Info("MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_增加设备号授权点数次数记录".JsonStringAppendUnderline(formInfo));
                    // The goods record ties the change to tempChinaGoods.Id and
                    // deviceInfo.AreaCode, with deviceInfo.DeviceId as its target and the fixed
                    // string shown as its source. Both tempChinaGoods and deviceInfo are read
                    // without a null check, so a null for either throws.
                    var tempMLBAuthorizeGoodsPointsTimesUsageRecordInfo = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo()
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        GoodsId = tempChinaGoods.Id,
                        DeductionType = tempFuncModule.DeductionType,
                        Points = tempFuncModule.Price.ConvertToInt(),
                        AreaCode = deviceInfo.AreaCode,
                        FromDealerUserId = "DealerKeyAddPoints",
                        ToDealerUserIdOrDeviceId = deviceInfo.DeviceId,
                        AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.管理员修正经销差点数
                    };
                    dbContainer.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Add(tempMLBAuthorizeGoodsPointsTimesUsageRecordInfo);
                    Log4netHelper.Info("MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_添加授权记录".JsonStringAppendUnderline(tempMLBAuthorizeGoodsPointsTimesUsageRecordInfo));
                    // One SaveChanges writes the balance row, the usage record and the goods
                    // record together.
                    result = dbContainer.SaveChanges() > 0;
                }
                scope.Complete();
            }
            return result;
        }

        #endregion

        #region 最终点数查询 P

        /// <summary>
        ///     分页查询最终点数信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageDescriptor"></param>
        /// <returns></returns>
        public List<MLBFinalPointsTimesInfo> GetDataByPage(MLBFinalPointsTimesInfo model,
            PageDescriptor pageDescriptor)
        {
            using (var dbContainer = new DBContainer())
            {
                // The context stays open only for this call. ToList inside GetDataModel loads the
                // page before the context is disposed.
                return GetDataModel(dbContainer, model, pageDescriptor);
            }
        }

        /// <summary>
        ///     根据条件过滤对象
        /// </summary>
        /// <param name="uniteOfWork"></param>
        /// <param name="model"></param>
        /// <param name="pageDescriptor"></param>
        /// <returns></returns>
        private List<MLBFinalPointsTimesInfo> GetDataModel(DBContainer uniteOfWork,
            MLBFinalPointsTimesInfo model, PageDescriptor pageDescriptor)
        {
            var info = SelectDataByModel(model, uniteOfWork);
            // RowCount is set to the total number of filtered rows before paging, so the caller
            // gets the full count alongside one page.
            pageDescriptor.RowCount = info.Count();
            // PageIndex counts from zero. With PageCount 20 and PageIndex 2, the query skips 40
            // rows and returns rows 41 to 60, newest UpdateTime first. A PageCount of 0 returns an
            // empty list.
            return info.OrderByDescending(q => q.UpdateTime)
                .Skip(pageDescriptor.PageCount*pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();
        }

        /// <summary>
        ///     根据model 筛选   最终点数查询 信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="uniteOfWork"></param>
        /// <returns></returns>
        private IQueryable<MLBFinalPointsTimesInfo> SelectDataByModel(MLBFinalPointsTimesInfo model,
            DBContainer uniteOfWork)
        {
            // Starts from all balance rows and narrows them with each filter the model supplies.
            // The query stays deferred until the caller counts or pages it.
            var list = from q in uniteOfWork.mLBFinalPointsTimesInfos select q;
            // The presence check uses the strings BeginTime and EndTime, but the comparison uses
            // SelectBeginTime and SelectEndTime. Both strings must be non-blank for any date
            // filter to apply; the range excludes the begin instant and includes the end.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                list = from q in list
                       where q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime
                       select q;
            }
            // A type of DealeDeviceTypeEnum.Null applies no type filter.
            if (model.DealeDeviceType != DealeDeviceTypeEnum.Null)
            {
                list = from q in list where q.DealeDeviceType == model.DealeDeviceType select q;
            }
            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                list = from q in list where q.Id == model.Id select q;
            }
            // How the id filter applies depends on the type. A dealer id must match exactly, and
            // the value "-1" skips the id filter. A device id matches as a substring, so "123"
            // finds "A1234". With any other type, including Null, no id filter is applied.
            if (!string.IsNullOrWhiteSpace(model.DealerUserIdOrDeviceId))
            {
                if (model.DealeDeviceType == DealeDeviceTypeEnum.Deale && !"-1".Equals(model.DealerUserIdOrDeviceId))
                {
                    list = from q in list
                           where q.DealerUserIdOrDeviceId.Equals(model.DealerUserIdOrDeviceId)
                           select q;
                }
                else if (model.DealeDeviceType == DealeDeviceTypeEnum.Device)
                {
                    list = from q in list
                           where q.DealerUserIdOrDeviceId.Contains(model.DealerUserIdOrDeviceId)
                           select q;
                }
            }
            return list;
        }

        /// <summary>
        /// 根据经销商或设备号查询WalletEncryptedDatas
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetWalletEncryptedDatasById(string id)
        {
            // Matches on the id alone, with no DealeDeviceType filter. A dealer row and a device
            // row with the same id string both qualify, and whichever row comes back first wins.
            // No match gives null.
            using (var dbContainer = new DBContainer())
            {
                var info = dbContainer.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == id);
                return info == null ? null : info.WalletEncryptedDatas;
            }
        }


        #endregion

        #region 更改区域讲设备号数据删除

        /// <summary>
        /// 删除经销商，设备号数据
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool DeleteMLBChangeDeviceAreaDatas(string deviceId)
        {
            // Removes every row tied to this device id from five sets: balance rows of either
            // type, device factory rows, device usage records, device authorisation rows, and
            // goods records whose target is this id. All removals are committed by one
            // SaveChanges, and the method returns true when any row was deleted.
            using (var dbContainer = new DBContainer())
            {
                var query_MLBFinalPointsTimes =
                    dbContainer.mLBFinalPointsTimesInfos.Where(q => q.DealerUserIdOrDeviceId == deviceId);
                // Each query is logged before its RemoveRange, so the rows being deleted appear in
                // the log.
                Log4netHelper.Info(string.Format("Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBFinalPointsTimesInfo",
                    deviceId).JsonStringAppendUnderline(query_MLBFinalPointsTimes));
                dbContainer.Set<MLBFinalPointsTimesInfo>().RemoveRange(query_MLBFinalPointsTimes);
                var query_MLBDeviceFactoryInfo = dbContainer.mLBDeviceFactoryInfos.Where(q => q.DeviceId == deviceId);
                Log4netHelper.Info(string.Format("Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBDeviceFactoryInfo",
                    deviceId).JsonStringAppendUnderline(query_MLBDeviceFactoryInfo));
                dbContainer.Set<MLBDeviceFactoryInfo>().RemoveRange(query_MLBDeviceFactoryInfo);
                var query_MLBDeviceIdAuthorizeUsageRecordInfo =
                    dbContainer.mLBDeviceIdAuthorizeUsageRecordInfos.Where(q => q.DeviceId == deviceId);
                Log4netHelper.Info(string.Format("Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBDeviceIdAuthorizeUsageRecordInfo",
                    deviceId).JsonStringAppendUnderline(query_MLBDeviceIdAuthorizeUsageRecordInfo));
                dbContainer.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().RemoveRange(query_MLBDeviceIdAuthorizeUsageRecordInfo);
                var query_MLBFuncDeviceIdAuthorizeInfo =
                    dbContainer.mLBFuncDeviceIdAuthorizeInfos.Where(q => q.DeviceId == deviceId);
                Log4netHelper.Info(string.Format("Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBFuncDeviceIdAuthorizeInfo",
                    deviceId).JsonStringAppendUnderline(query_MLBFuncDeviceIdAuthorizeInfo));
                dbContainer.Set<MLBFuncDeviceIdAuthorizeInfo>().RemoveRange(query_MLBFuncDeviceIdAuthorizeInfo);
                // Goods records are matched on ToDealerUserIdOrDeviceId only, so records that have
                // this id as their FromDealerUserId are kept.
                var query_MLBAuthorizeGoodsPointsTimesUsageRecordInfo =
                    dbContainer.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Where(q => q.ToDealerUserIdOrDeviceId == deviceId);
                Log4netHelper.Info(string.Format("Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBAuthorizeGoodsPointsTimesUsageRecordInfo",
                    deviceId).JsonStringAppendUnderline(query_MLBAuthorizeGoodsPointsTimesUsageRecordInfo));
                dbContainer.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().RemoveRange(
                    query_MLBAuthorizeGoodsPointsTimesUsageRecordInfo);
                return dbContainer.SaveChanges() > 0;
            }
        }

        #endregion

        #region 设备号次数点数管理

        /// <summary>
        /// 废弃，不影响余额情况下同步修改设备号点数次数，此功能废弃，重置这个版本不一致
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="deviceFactory"></param>
        /// <returns></returns>
        public bool MLBDeviceResetZero(string deviceId, MLBDeviceFactoryJsonInfo deviceFactory)
        {
            // Reads the device's current balance into a holder object, then deletes the balance
            // rows, usage records and goods records for this id. It saves one reset log with
            // zeroed finals and the captured originals, all inside one TransactionScope.
            var result = false;
            using (var scope = new TransactionScope())
            {
                using (var dbContainer = new DBContainer())
                {
                    MLBDeviceOriginalPointsTimesInfo tempMLBDeviceOriginalPointsTimesInfo =
                        new MLBDeviceOriginalPointsTimesInfo();
                    // 充值清零最终点数查询    
                    var resetZero_MLBFinalPointsTimesInfo =
                        dbContainer.mLBFinalPointsTimesInfos.Where(q => q.DealerUserIdOrDeviceId == deviceId);
                    if (resetZero_MLBFinalPointsTimesInfo != null)
                    {
                        // Only the first matching row's values are captured, but every matching
                        // row is still removed below. If no row matches, the holder keeps the
                        // values it was constructed with.
                        var tempMLBFinalPointsTimesInfo = resetZero_MLBFinalPointsTimesInfo.FirstOrDefault();
                        if (tempMLBFinalPointsTimesInfo != null)
                        {
                            // 记录清零前设备号点数次数
                            tempMLBDeviceOriginalPointsTimesInfo.OriginalFinalChinaTimes =
                                tempMLBFinalPointsTimesInfo.FinalChinaTimes;
                            tempMLBDeviceOriginalPointsTimesInfo.OriginalFinalPoints =
                                tempMLBFinalPointsTimesInfo.FinalPoints;
                            tempMLBDeviceOriginalPointsTimesInfo.OriginalFinalAbroadTimes =
                                tempMLBFinalPointsTimesInfo.FinalAbroadTimes;
                        }
                    }
                    Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBFinalPointsTimesInfo",
                        deviceId).JsonStringAppendUnderline(resetZero_MLBFinalPointsTimesInfo));
                    // Balance rows are matched on id only, so both dealer and device rows with
                    // this id are removed.
                    dbContainer.Set<MLBFinalPointsTimesInfo>().RemoveRange(resetZero_MLBFinalPointsTimesInfo);

                    // 查询设备号点数记录
                    var query_MLBDeviceIdAuthorizeUsageRecordInfo =
                        dbContainer.mLBDeviceIdAuthorizeUsageRecordInfos.Where(q => q.DeviceId == deviceId);
                    Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBDeviceIdAuthorizeUsageRecordInfo",
                        deviceId).JsonStringAppendUnderline(query_MLBDeviceIdAuthorizeUsageRecordInfo));
                    dbContainer.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().RemoveRange(
                        query_MLBDeviceIdAuthorizeUsageRecordInfo);

                    // 充值清零设备号授权商品点数次数查询   
                    var query_MLBAuthorizeGoodsPointsTimesUsageRecordInfo =
                        dbContainer.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Where(
                            q => q.ToDealerUserIdOrDeviceId == deviceId);
                    Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBAuthorizeGoodsPointsTimesUsageRecordInfo",
                        deviceId).JsonStringAppendUnderline(query_MLBAuthorizeGoodsPointsTimesUsageRecordInfo));
                    dbContainer.Set<MLBAuthorizeGoodsPointsTimesUsageRecordInfo>().RemoveRange(
                        query_MLBAuthorizeGoodsPointsTimesUsageRecordInfo);
                    // 充值清零记录保存   
                    var tempMLBDeviceResetPointsLogInfo = new MLBDeviceResetPointsLogInfo
                    {
                        Id = MyCommonClass.NewTableId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeviceId = deviceId,
                        AreaCode = deviceFactory == null ? null : deviceFactory.AreaCode,
                        ResetType = MLBDeviceResetPointsTypeEnum.设备号清零,
                        FinalChinaTimes = 0,
                        FinalPoints = 0,
                        FinalAbroadTimes = 0,
                        OriginalFinalChinaTimes =
                            tempMLBDeviceOriginalPointsTimesInfo == null
                                ? 0
                                : tempMLBDeviceOriginalPointsTimesInfo.OriginalFinalChinaTimes,
                        OriginalFinalPoints =
                            tempMLBDeviceOriginalPointsTimesInfo == null
                                ? 0
                                : tempMLBDeviceOriginalPointsTimesInfo.OriginalFinalPoints,
                        OriginalFinalAbroadTimes =
                            tempMLBDeviceOriginalPointsTimesInfo == null
                                ? 0
                                : tempMLBDeviceOriginalPointsTimesInfo.OriginalFinalAbroadTimes,
                    };
                    Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBDeviceResetPointsLogInfo",
                        deviceId).JsonStringAppendUnderline(tempMLBDeviceResetPointsLogInfo));
                    // The log records the finals as 0 and the originals captured above. For
                    // example, a device that held 7 China times is logged with
                    // OriginalFinalChinaTimes 7 and FinalChinaTimes 0. A null deviceFactory leaves
                    // AreaCode null.
                    dbContainer.Set<MLBDeviceResetPointsLogInfo>().Add(tempMLBDeviceResetPointsLogInfo);
                    // The log row is always inserted, so a successful save returns true even when
                    // there was nothing to delete.
                    result = dbContainer.SaveChanges() > 0;
                }
                scope.Complete();
            }
            return result;
        }

        /// <summary>
        /// 废弃，影响余额情况下同步修改设备号点数次数，此功能废弃，因为保【安全柜的东西】不能私发修改
        /// </summary>
        /// <param name="jsonModel"></param>
        /// <param name="deviceFactory"></param>
        /// <returns></returns>
        public bool MLBDeviceDeductPoints(MLBDeviceResetPointsLogJsonInfo jsonModel,
            MLBDeviceFactoryJsonInfo deviceFactory)
        {
            // Applies signed deltas from jsonModel to the device's balance, using the values
            // decrypted from the stored wallet as the base. It writes a usage record for each
            // non-zero delta, re-encrypts the wallet and saves a reset log. Nothing is written
            // when no balance row matches this id.
            var result = false;
            using (var scope = new TransactionScope())
            {
                using (var dbContainer = new DBContainer())
                {
                    // The row is matched on id only, with no DealeDeviceType filter.
                    var resetZero_MLBFinalPointsTimesInfo = dbContainer.mLBFinalPointsTimesInfos.FirstOrDefault(q => q.DealerUserIdOrDeviceId == jsonModel.DeviceId);
                    if (resetZero_MLBFinalPointsTimesInfo != null)
                    {
                        Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBFinalPointsTimesInfo_记录后",
                        jsonModel.DeviceId).JsonStringAppendUnderline(resetZero_MLBFinalPointsTimesInfo));
                        #region 查询设备号点数记录
                        MLBFuncDeviceIdAuthorizeTypeEnum tempAuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.扣点;
                        DeductionTypeEnum tempDeductionType = DeductionTypeEnum.中国次数;
                        // The base values come from decrypting WalletEncryptedDatas with AES ECB
                        // and no padding, not from the row's numeric columns. The new totals
                        // therefore follow the wallet even when the columns hold other numbers.
                        var tempAESEncryptHelperResult = new ModelJson.MLBs.MLBDeviceFactoryWalletEncryptedDatasJsonInfo(PublicMlbDeviceFinalPointsTimeAesHelper.MlbAesEcbDecryptDatas(resetZero_MLBFinalPointsTimesInfo.WalletEncryptedDatas, PaddingMode.None));
                        // 产地判断，更新点数次数
                        switch (deviceFactory.AreaCodeType)
                        {
                            // China area: both China times and points are recomputed. Example:
                            // wallet China times of 10 and jsonModel.FinalChinaTimes of -3 give 7,
                            // and a usage record with Points -3 tagged as a deduction is added.
                            case MLBGoodsAreaCodeEnum.China:
                                resetZero_MLBFinalPointsTimesInfo.FinalChinaTimes =
                                    (tempAESEncryptHelperResult.FinalChinaTimes + jsonModel.FinalChinaTimes).ConvertToInt();
                                resetZero_MLBFinalPointsTimesInfo.FinalPoints =
                                    (tempAESEncryptHelperResult.FinalPoints + jsonModel.FinalPoints).ConvertToInt();
                                // A record is written only for a non-zero delta. A positive delta
                                // is tagged as an addition and a negative one as a deduction, and
                                // Points keeps the sign.
                                if (jsonModel.FinalChinaTimes != 0)
                                {
                                    if (jsonModel.FinalChinaTimes > 0)
                                    {
                                        tempAuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.加点;
                                    }
                                    else
                                    {
                                        tempAuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.扣点;
                                    }
                                    tempDeductionType = DeductionTypeEnum.中国次数;
                                    var tempChinaTimesModel = new MLBDeviceIdAuthorizeUsageRecordInfo
                                    {
                                        Id = MyCommonClass.NewTableId(),
                                        CreateTime = DateTime.Now,
                                        UpdateTime = DateTime.Now,
                                        DeviceId = jsonModel.DeviceId,
                                        DeductionType = tempDeductionType,
                                        Points = jsonModel.FinalChinaTimes,
                                        AuthorizationType = tempAuthorizationType,
                                        IsExpired = IsExpiredEnum.未过期
                                    };
                                    Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBDeviceIdAuthorizeUsageRecordInfo",
                                        jsonModel.DeviceId).JsonStringAppendUnderline(tempChinaTimesModel));
                                    dbContainer.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(tempChinaTimesModel);
                                }
                                if (jsonModel.FinalPoints != 0)
                                {
                                    if (jsonModel.FinalPoints > 0)
                                    {
                                        tempAuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.加点;
                                    }
                                    else
                                    {
                                        tempAuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.扣点;
                                    }
                                    tempDeductionType = DeductionTypeEnum.点数;
                                    var tempPointsModel = new MLBDeviceIdAuthorizeUsageRecordInfo
                                    {
                                        Id = MyCommonClass.NewTableId(),
                                        CreateTime = DateTime.Now,
                                        UpdateTime = DateTime.Now,
                                        DeviceId = jsonModel.DeviceId,
                                        DeductionType = tempDeductionType,
                                        Points = jsonModel.FinalPoints,
                                        AuthorizationType = tempAuthorizationType,
                                        IsExpired = IsExpiredEnum.未过期
                                    };
                                    Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBDeviceIdAuthorizeUsageRecordInfo",
                                        jsonModel.DeviceId).JsonStringAppendUnderline(tempPointsModel));
                                    dbContainer.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(tempPointsModel);
                                }
                                break;
                            // Abroad area: only abroad times are recomputed. China times and
                            // points keep the row's current column values, and those values go
                            // into the re-encrypted wallet below.
                            case MLBGoodsAreaCodeEnum.Abroad:
                                resetZero_MLBFinalPointsTimesInfo.FinalAbroadTimes =
                                    (tempAESEncryptHelperResult.FinalAbroadTimes + jsonModel.FinalAbroadTimes).ConvertToInt();
                                if (jsonModel.FinalAbroadTimes > 0)
                                {
                                    tempAuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.加点;
                                }
                                else
                                {
                                    tempAuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.扣点;
                                }
                                if (jsonModel.FinalAbroadTimes != 0)
                                {
                                    tempDeductionType = DeductionTypeEnum.境外次数;
                                    var tempAbroadTimesModel = new MLBDeviceIdAuthorizeUsageRecordInfo
                                    {
                                        Id = MyCommonClass.NewTableId(),
                                        CreateTime = DateTime.Now,
                                        UpdateTime = DateTime.Now,
                                        DeviceId = jsonModel.DeviceId,
                                        DeductionType = tempDeductionType,
                                        Points = jsonModel.FinalAbroadTimes,
                                        AuthorizationType = tempAuthorizationType,
                                        IsExpired = IsExpiredEnum.未过期
                                    };
                                    Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBDeviceIdAuthorizeUsageRecordInfo",
                                       jsonModel.DeviceId).JsonStringAppendUnderline(tempAbroadTimesModel));
                                    dbContainer.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(tempAbroadTimesModel);
                                }
                                break;
                        }
                        #endregion
                        #region 重算外网络保险箱中最终点数次数
                        // Any AreaCodeType other than China or Abroad matches no case, so no
                        // totals change and no usage record is added. The wallet is still rebuilt
                        // and the log is still saved.
                        resetZero_MLBFinalPointsTimesInfo.UpdateTime = DateTime.Now;
                        // The plaintext is rebuilt in a fixed order. It starts with the decrypted
                        // DeviceId, then hex strings of China times, points and abroad times (each
                        // converted to UInt32 first), then the decrypted RechargeTimesString.
                        var tempHexEnCodeDatas = tempAESEncryptHelperResult.DeviceId + resetZero_MLBFinalPointsTimesInfo.FinalChinaTimes.ConvertIntToUInt32().ConvertMlbPointsTimesHexString() + resetZero_MLBFinalPointsTimesInfo.FinalPoints.ConvertIntToUInt32().ConvertMlbPointsTimesHexString() + resetZero_MLBFinalPointsTimesInfo.FinalAbroadTimes.ConvertIntToUInt32().ConvertMlbPointsTimesHexString() + tempAESEncryptHelperResult.RechargeTimesString;
                        // Encrypted with the same AES ECB, no-padding helper used for decryption,
                        // and stored in place of the old wallet.
                        resetZero_MLBFinalPointsTimesInfo.WalletEncryptedDatas = PublicMlbDeviceFinalPointsTimeAesHelper.MlbAesEcbEncryptDatas(tempHexEnCodeDatas, PaddingMode.None);
                        dbContainer.Set<MLBFinalPointsTimesInfo>().Attach(resetZero_MLBFinalPointsTimesInfo);
                        // The five columns are marked modified so the UPDATE writes the new
                        // totals, the wallet and the time.
                        dbContainer.Entry(resetZero_MLBFinalPointsTimesInfo).Property(a => a.FinalChinaTimes).IsModified = true;
                        dbContainer.Entry(resetZero_MLBFinalPointsTimesInfo).Property(a => a.FinalPoints).IsModified = true;
                        dbContainer.Entry(resetZero_MLBFinalPointsTimesInfo).Property(a => a.FinalAbroadTimes).IsModified = true;
                        dbContainer.Entry(resetZero_MLBFinalPointsTimesInfo).Property(a => a.WalletEncryptedDatas).IsModified = true;
                        dbContainer.Entry(resetZero_MLBFinalPointsTimesInfo).Property(a => a.UpdateTime).IsModified = true;
                        Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBFinalPointsTimesInfo_记录后",
                        jsonModel.DeviceId).JsonStringAppendUnderline(resetZero_MLBFinalPointsTimesInfo));
                        #endregion
                        #region 充值清零记录保存
                        // The log stores the deltas as Final* and the decrypted wallet values as
                        // Original*. For example, Original 10 with Final -3 means the device now
                        // holds 7.
                        var tempMLBDeviceResetPointsLogInfo = new MLBDeviceResetPointsLogInfo
                        {
                            Id = MyCommonClass.NewTableId(),
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            DeviceId = jsonModel.DeviceId,
                            AreaCode = deviceFactory == null ? null : deviceFactory.AreaCode,
                            ResetType = MLBDeviceResetPointsTypeEnum.设备号减点,
                            FinalChinaTimes = jsonModel.FinalChinaTimes.ConvertToInt(),
                            FinalPoints = jsonModel.FinalPoints.ConvertToInt(),
                            FinalAbroadTimes = jsonModel.FinalAbroadTimes.ConvertToInt(),
                            OriginalFinalChinaTimes =
                                tempAESEncryptHelperResult == null
                                    ? 0
                                    : tempAESEncryptHelperResult.FinalChinaTimes.ConvertToInt(),
                            OriginalFinalPoints =
                                tempAESEncryptHelperResult == null
                                    ? 0
                                    : tempAESEncryptHelperResult.FinalPoints.ConvertToInt(),
                            OriginalFinalAbroadTimes =
                                tempAESEncryptHelperResult == null
                                    ? 0
                                    : tempAESEncryptHelperResult.FinalAbroadTimes.ConvertToInt(),
                        };
                        Log4netHelper.Info(string.Format("MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBDeviceResetPointsLogInfo",
                        jsonModel.DeviceId).JsonStringAppendUnderline(tempMLBDeviceResetPointsLogInfo));
                        dbContainer.Set<MLBDeviceResetPointsLogInfo>().Add(tempMLBDeviceResetPointsLogInfo);
                        #endregion
                        // This one SaveChanges writes the balance update, the usage records and
                        // the log. It sits inside the null check, so a missing balance row leaves
                        // result false while the scope still completes.
                        result = dbContainer.SaveChanges() > 0;
                    }
                }
                scope.Complete();
            }
            return result;
        }

        #endregion
    }
}
