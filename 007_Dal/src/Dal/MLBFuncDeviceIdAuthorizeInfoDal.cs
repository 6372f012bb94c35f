/*
 * Data access for per-device function authorizations and a point ledger. Each public method opens
 * its own DBContainer and disposes it before returning, so no context is shared between calls.
 * Authorization rows pair a DeviceId with a FuncNumber and an IsEnable flag. Usage records form a
 * ledger whose AuthorizationTimes values are summed to give a device's balance for one function:
 * dealer-key top-ups and default grants add positive records, and each charged use adds a record
 * of minus the module Price. Module pricing is looked up in mLBFuncModuleInfos by FuncNumber, and
 * paged listings attach modules to authorization rows in memory.
 */
using IDal;
using ModelJson;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvatia.Common;
using Model;
using DbContexts;
using Common;
using Jalvatia.CommonEnums;

namespace Dal
{
    /// <summary>
    /// 设备号授权功能模块功能权限
    /// </summary>
    public class MLBFuncDeviceIdAuthorizeInfoDal : IDal.IMLBFuncDeviceIdAuthorizeInfoDal
    {
        /// <summary>
        /// Empty because no method keeps a context in a field; each one disposes its own
        /// DBContainer.
        /// </summary>
        public void Dispose()
        {
        }


        //检查功能是否有权限
        public bool CheckMLBFuncDeviceIdAuthorize(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel)
        {
            // Result is true only when an enabled authorization row exists for the device and
            // function; the point balance is not consulted here.
            bool flag = false;
            using (DBContainer db  = new DBContainer())
            {
                //免费授权
                Model.MLBFuncDeviceIdAuthorizeInfo authorizeByFree =  GetAuthorizeByFree(jsonModel,db);
                if (authorizeByFree != null)
                {
                    flag = true;
                }
            }

            return flag;
        }


        //根据条件查询功能授权信息范围是(免费授权)
        public MLBFuncDeviceIdAuthorizeReturnJsonInfo FindMLBFuncDeviceIdAuthorize(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel)
        {
            // Combines the module's charge settings with the device's current balance; the balance
            // counts only records flagged IsExpiredEnum.未过期.
            MLBFuncDeviceIdAuthorizeReturnJsonInfo entity = new MLBFuncDeviceIdAuthorizeReturnJsonInfo();
            using (DBContainer db = new DBContainer())
            {
                var module = GetMLBFuncModule(jsonModel, db);
                entity.DeviceId = jsonModel.DeviceId;
                entity.FuncNumber = jsonModel.FuncNumber;
                entity.IsCharge = module.IsCharge;
                entity.Price = module.Price;
                entity.DeductionTyp = module.DeductionType;
                // Example: non-expired records of +10, -3 and -3 give Points 4.
                entity.Points = GetAuthorizeUsageTimesByChargeV2(jsonModel, db);
            }

            return entity;
        }

        /// <summary>
        /// Returns MLBFuncModuleIsChargeEnum.Null when no module has the requested FuncNumber;
        /// otherwise returns the first match's IsCharge.
        /// </summary>
        private MLBFuncModuleIsChargeEnum GetMLBFuncModuleIsChargeEnum(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel,DBContainer db)
        {
            MLBFuncModuleIsChargeEnum isCharge = MLBFuncModuleIsChargeEnum.Null;
            var module = db.mLBFuncModuleInfos.FirstOrDefault(q => q.FuncNumber == jsonModel.FuncNumber);
            if (module !=null)
            {
                isCharge = module.IsCharge;
            }
            return isCharge;
        }

        /// <summary>
        /// FirstOrDefault, so the result is null when no module has this FuncNumber.
        /// </summary>
        private MLBFuncModuleInfo GetMLBFuncModule(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel, DBContainer db)
        {
           return db.mLBFuncModuleInfos.FirstOrDefault(q => q.FuncNumber == jsonModel.FuncNumber);
        }

         /// <summary>
         /// Rows with IsEnable false are not matched, so a device whose only row is disabled counts
         /// as unauthorized.
         /// </summary>
         private MLBFuncDeviceIdAuthorizeInfo GetAuthorizeByFree(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel, DBContainer db)
        {
            return db.mLBFuncDeviceIdAuthorizeInfos.FirstOrDefault(q => q.FuncNumber == jsonModel.FuncNumber && q.DeviceId == jsonModel.DeviceId && q.IsEnable) ;
        }

        private int GetAuthorizeByCharge(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel, DBContainer db)
        {
            int points = 0;
            var authorizes =  db.mLBFuncDeviceIdAuthorizeInfos.Where(q => q.FuncNumber == jsonModel.FuncNumber && q.DeviceId == jsonModel.DeviceId && q.IsEnable).ToList();
            return points;

        }

        //根据条件查询次数(计算积分总和)
        private int GetAuthorizeUsageTimesByCharge(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel, DBContainer db)
        {
            // Sums every record for the pair regardless of expiry, unlike the V2 variant below; no
            // records gives 0.
            int points = 0;
            List<Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo> usageRecords = db.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Where(q => q.FuncNumber == jsonModel.FuncNumber && q.DeviceId == jsonModel.DeviceId).ToList();
            if (usageRecords != null&&usageRecords.Count>0)
            {
                points = usageRecords.Sum(q=>q.AuthorizationTimes);
            }
            return points;
        }
        //根据条件查询次数(计算积分总和),未过期的计次授权
        private int GetAuthorizeUsageTimesByChargeV2(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel, DBContainer db)
        {
            // Sums only non-expired records, so expired top-ups drop out of the balance; an empty
            // result yields 0.
            int points = 0;
            List<Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo> usageRecords = db.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Where(
                q => q.DeviceId == jsonModel.DeviceId && q.FuncNumber == jsonModel.FuncNumber && q.IsExpired == IsExpiredEnum.未过期).ToList();
            if (usageRecords != null && usageRecords.Count > 0)
            {
                points = usageRecords.Sum(q => q.AuthorizationTimes);
            }
            return points;
        }

        //增加使用记录 正负
        public bool MLBUpLoadDeviceIdAuthorizeUsageRecord(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel)
        {
            // Appends a ledger record instead of updating a stored balance, so the balance
            // afterwards is the previous sum minus Price cast to int; nothing here compares Price
            // with the current balance.
            bool flag = false;
            using (DBContainer db  = new DBContainer())
            {
                var module = GetMLBFuncModule(jsonModel, db);
                Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo entity = new Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo()
                {
                    Id = Common.StringHelper.NewId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    DeviceId = jsonModel.DeviceId,
                    FuncNumber = jsonModel.FuncNumber,
                    AuthorizationTimes = -(int)module.Price, //扣除积分记录使用积分值
                    AuthorizationType = Model.MLBFuncDeviceIdAuthorizeTypeEnum.ChargeAuthorize,
                    IsExpired = IsExpiredEnum.未过期,
                  
                    
                };
                db.Set<Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo>().Add(entity);
                // True when the inserted record was saved.
                flag = db.SaveChanges() > 0;
            }
            return flag;
        }

        //服务器设备号功能授权(增加默认值-非收费项目)
        public bool MLBDeviceDefaultAuthorizationFuncIds(string param, List<int> funcIds)
        {
           List<string> errs = new List<string>();
            bool isSuccess = false;
            //非授权项目-持久化默认授权
            using (DBContainer db = new DBContainer())
            {
                // Loads every module so the loop can decide per FuncNumber; funcIds lists the
                // functions left out of the default grant.
                List<MLBFuncModuleInfo> funcList = db.mLBFuncModuleInfos.ToList();


                List<MLBFuncDeviceIdAuthorizeInfo> modelList = new List<MLBFuncDeviceIdAuthorizeInfo>();
                bool isAdd = false;
                foreach (MLBFuncModuleInfo item in funcList)
                {
                    // A module outside funcIds is granted only when the device has no row for it
                    // at all; an existing row, enabled or disabled, is left unchanged.
                    if (!funcIds.Contains(item.FuncNumber)) //不收费
                    {
                        //非允许的功能
                       var authorize = db.mLBFuncDeviceIdAuthorizeInfos.FirstOrDefault(q => q.FuncNumber == item.FuncNumber && q.DeviceId == param);
                        if (authorize == null)
                        {
                            isAdd = true;
                            modelList.Add(
                                new Model.MLBFuncDeviceIdAuthorizeInfo()
                                {
                                    Id = StringHelper.NewId(),
                                    CreateTime = DateTime.Now,
                                    UpdateTime = DateTime.Now,
                                    DeviceId = param,
                                    FuncNumber = item.FuncNumber,
                                    IsEnable = true,
                                });
                        }
                    }
                }


                db.Set<Model.MLBFuncDeviceIdAuthorizeInfo>().AddRange(modelList);

                // When nothing was queued, the method reports success without saving, so a device
                // that already holds every default row returns true.
                isSuccess = isAdd ? db.SaveChanges() > 0 : true;
            }
            return isSuccess;
        }


        //检查设备积分
        public int MLBCheckDeviceIdPoints(MLBCheckDeviceIdPointsParamJsonInfo param)
        {
            using (DBContainer db = new DBContainer())
            {
                 // Uses the same non-expired sum as FindMLBFuncDeviceIdAuthorize, so both report
                 // the same balance.
                 return GetAuthorizeUsageTimesByChargeV2(new ModelJson.MLBFuncDeviceIdAuthorizeReturnJsonInfo() {DeviceId = param.DeviceId,FuncNumber = param.FuncNumber},db);
            }
        }

        /// <summary>
        /// Filters and pages authorization rows, then attaches each row's module by FuncNumber; a
        /// row whose module is missing gets a null FuncModule.
        /// </summary>
        public List<Model.MLBFuncDeviceIdAuthorizeInfo> GetDataByPage(Model.MLBFuncDeviceIdAuthorizeInfo model, PageDescriptor pageDescriptor)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                List<MLBFuncDeviceIdAuthorizeInfo> list = GetDataModel(uniteOfWork, model, pageDescriptor);
                //查询关联 功能模块
                List<MLBFuncModuleInfo> funcModules = GetFuncModuleListById(list.Select(q => q.FuncNumber).Distinct().ToArray(), uniteOfWork);
               // Matching runs against the already fetched module list, so one module query covers
               // the whole page and this loop issues no further queries.
               foreach (var item in list)
                {
                    item.FuncModule = funcModules.FirstOrDefault(q => q.FuncNumber == item.FuncNumber);
                }
                return list;
            }
        }




        private List<MLBFuncModuleInfo> GetFuncModuleListById(int[] ids, DBContainer uniteOfWork)
        {
            // An empty ids array yields an empty list.
            return uniteOfWork.mLBFuncModuleInfos.Where(q => ids.Contains(q.FuncNumber)).ToList();

        }


        private List<MLBFuncDeviceIdAuthorizeInfo> GetDataModel(DBContainer uniteOfWork, MLBFuncDeviceIdAuthorizeInfo model, PageDescriptor pageDescriptor)
        {
            var modelInfos = SelectDataByModel(model, uniteOfWork);
            // RowCount holds the total filtered count before paging, for the caller's pager.
            pageDescriptor.RowCount = modelInfos.Count();
            // PageIndex is zero-based here: PageCount 20 and PageIndex 2 skip 40 rows and return
            // rows 41 to 60, newest UpdateTime first.
            return modelInfos.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();
        }

        private IQueryable<MLBFuncDeviceIdAuthorizeInfo> SelectDataByModel(MLBFuncDeviceIdAuthorizeInfo model, DBContainer uniteOfWork)
        {
            // Starts from all rows and narrows with each filter that is set; the filters combine
            // with AND.
            IQueryable<MLBFuncDeviceIdAuthorizeInfo> modelInfos = uniteOfWork.mLBFuncDeviceIdAuthorizeInfos.Select(q => q);
            // The time filter applies only when both the BeginTime and EndTime strings are
            // non-blank, but it compares against SelectBeginTime and SelectEndTime; the range
            // excludes the start and includes the end.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {

                modelInfos = modelInfos.Where(q => (q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime));
            }
            // FuncNumber 0 or below means no function filter.
            if (model.FuncNumber > 0)
            {
                modelInfos = modelInfos.Where(q => q.FuncNumber.Equals(model.FuncNumber));
            }
            if (!string.IsNullOrWhiteSpace(model.DeviceId))
            {
                // DeviceId matches ignoring case by lowering both sides.
                modelInfos = modelInfos.Where(q => q.DeviceId.ToLower().Equals(model.DeviceId.ToLower()));
            }
            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                modelInfos = modelInfos.Where(q => q.Id == model.Id);
            }




            return modelInfos;
        }

        //销售商密钥充值增加积分
        public bool MLBDealerKeyAddPointsByFuncNumber(MLBFuncDeviceIdAuthorizeReturnJsonInfo param, List<MLBFuncNumberPointJsonInfo> funcNumberPoints)
        {
            bool flag = false;
            using (DBContainer db = new DBContainer())
            {
                // Only the first entry whose FuncNumber matches is used; with no match nothing is
                // written and the result is false.
                MLBFuncNumberPointJsonInfo funcNumberPoint = funcNumberPoints.FirstOrDefault(q => q.FuncNumber == param.FuncNumber);
                if (funcNumberPoint != null)
                {
                    // Positive AuthorizationTimes raise the balance that
                    // GetAuthorizeUsageTimesByChargeV2 sums.
                    Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo entity = new Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo()
                    {
                        Id = Common.StringHelper.NewId(),
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        DeviceId = param.DeviceId,
                        FuncNumber = param.FuncNumber,
                        AuthorizationTimes = funcNumberPoint != null ? funcNumberPoint.Points : 0, //add
                        AuthorizationType = Model.MLBFuncDeviceIdAuthorizeTypeEnum.DealerKeyRechargeIncreasePoints,
                        IsExpired = IsExpiredEnum.未过期,
                    };
                    db.Set<Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo>().Add(entity);
                    flag = db.SaveChanges() > 0;
                }
            }
            return flag;
        }

        //批量增加设备功能授权记录
        public ReturnResult AddOrUpdate(List<MLBFuncDeviceIdAuthorizeInfo> jsonModels)
        {
            ReturnResult flag = ReturnResult.NotOk;
            using (DBContainer db = new DBContainer())
            {
                foreach (var item in jsonModels)
                {
                    // Upserts by the DeviceId and FuncNumber pair: an existing row takes the new
                    // IsEnable and UpdateTime, otherwise a new row with a fresh Id and the given
                    // IsEnable is inserted.
                    MLBFuncDeviceIdAuthorizeInfo entity = db.mLBFuncDeviceIdAuthorizeInfos.FirstOrDefault(q => q.DeviceId == item.DeviceId && q.FuncNumber == item.FuncNumber);
                    if (entity != null)
                    {
                        entity.IsEnable = item.IsEnable;
                        entity.UpdateTime = DateTime.Now;
                        db.Set<Model.MLBFuncDeviceIdAuthorizeInfo>().Attach(entity);
                        // Flagging IsEnable as modified makes the update write it even when the
                        // value equals the stored one.
                        db.Entry(entity).Property(a => a.IsEnable).IsModified = true;
                    }
                    else
                    {
                        MLBFuncDeviceIdAuthorizeInfo modelEntity = new MLBFuncDeviceIdAuthorizeInfo()
                        {
                            Id = StringHelper.NewId(),
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            DeviceId = item.DeviceId,
                            FuncNumber = item.FuncNumber,
                            IsEnable = item.IsEnable,
                        };
                        db.Set<Model.MLBFuncDeviceIdAuthorizeInfo>().Add(modelEntity);
                    }
                }
                // 成功 is the ReturnResult value 0. An empty list saves nothing and yields
                // NotOk.
                flag = db.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.NotOk;
            }
            return flag;
        }

        public int[] MLBFindFuncDeviceIdAuthorizeNoFuncNumber(string deviceId)
        {
            using (DBContainer db = new DBContainer())
            {
                // Returns the FuncNumbers of enabled rows for the device; an unknown device gives
                // an empty array.
                return db.mLBFuncDeviceIdAuthorizeInfos.Where(q => q.DeviceId == deviceId && q.IsEnable).Select(q => q.FuncNumber).ToArray();
            }
        }

        //设备号默认功能权限
        public bool MLBDefaultDeviceIdAuthorize(List<int> tempFuncIds)
        {
            bool flag = false;
            using (DBContainer db = new DBContainer())
            {
                // tempFuncIds lists the excluded functions; every other module is granted to each
                // distinct DeviceId in mLBDeviceFactoryInfos.
                List<MLBFuncModuleInfo> funcList = db.mLBFuncModuleInfos.ToList();
                //批量插入默认功能权限,每台设备出厂默认所有功能被授权，非授权功能在界面上禁用.
                foreach (string item in db.mLBDeviceFactoryInfos.Select(q => q.DeviceId).Distinct().ToList())
                {
                    foreach (MLBFuncModuleInfo itemFunc in funcList)
                    {
                        if (!tempFuncIds.Contains(itemFunc.FuncNumber))
                        {
                            MLBFuncDeviceIdAuthorizeInfo auth = db.mLBFuncDeviceIdAuthorizeInfos.FirstOrDefault(q => q.DeviceId == item && q.FuncNumber == itemFunc.FuncNumber);
                            // Missing pairs are inserted, and existing rows, even disabled ones,
                            // are switched back to enabled. Example: 5 devices and 4 modules with
                            // 1 excluded touch 15 pairs.
                            if (auth == null)
                            {
                                auth = new MLBFuncDeviceIdAuthorizeInfo()
                                {
                                    Id = MyCommonClass.NewTableId(),
                                    CreateTime = DateTime.Now,
                                    UpdateTime = DateTime.Now,
                                    DeviceId = item,
                                    FuncNumber = itemFunc.FuncNumber,
                                    IsEnable = true,
                                };
                                db.Set<MLBFuncDeviceIdAuthorizeInfo>().Add(auth);
                            }
                            else
                            {
                                auth.IsEnable = true;
                                auth.UpdateTime = DateTime.Now;
                                db.Set<MLBFuncDeviceIdAuthorizeInfo>().Attach(auth);
                                // Both changed columns are flagged so the update writes IsEnable
                                // and UpdateTime.
                                db.Entry(auth).Property(a => a.IsEnable).IsModified = true;
                                db.Entry(auth).Property(a => a.UpdateTime).IsModified = true;
                            }
                        }
                    }
                }
                // False when there are no factory devices or every module is excluded, since
                // nothing is queued.
                flag = db.SaveChanges() > 0;
            }
            return flag;
        }

        //设备号默认功能权限15测试3次
        public bool MLBDefaultDeviceIdAuthorizeFuncNumber15Times3()
        {
            bool flag = false;
            using (DBContainer db = new DBContainer())
            {
                //批量插入默认功能权限,每台设备出厂默认所有功能被授权，非授权功能在界面上禁用.
                foreach (string item in db.mLBDeviceFactoryInfos.Select(q => q.DeviceId).Distinct().ToList())
                {
                    // Any existing usage record for function 15, of any type or expiry, makes the
                    // device skip the grant, so a second run adds nothing.
                    MLBFuncDeviceIdAuthorizeUsageRecordInfo usageEntity = db.mLBFuncDeviceIdAuthorizeUsageRecordInfos.FirstOrDefault(q => q.DeviceId == item && q.FuncNumber == 15);
                    if (usageEntity == null)
                    {
                        usageEntity = new MLBFuncDeviceIdAuthorizeUsageRecordInfo()
                        {
                            Id = MyCommonClass.NewTableId(),
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            DeviceId = item,
                            FuncNumber = 15,
                            AuthorizationTimes = 3,
                            AuthorizationType = Model.MLBFuncDeviceIdAuthorizeTypeEnum.DefaultAuthorize,
                            IsExpired = IsExpiredEnum.未过期,
                        };
                        db.Set<Model.MLBFuncDeviceIdAuthorizeUsageRecordInfo>().Add(usageEntity);

                    }

                }
                // False when every factory device already had a function 15 record.
                flag = db.SaveChanges() > 0;
            }
            return flag;
        }
    }



}
