/*
 * Stores device authorization usage records, each holding a signed AuthorizationTimes amount for
 * one device and function number. It also keeps one point row per device and function whose Points
 * equals the sum of those amounts. Paged reads build a filtered query, count all matches into the
 * PageDescriptor, take one page ordered by newest UpdateTime, and attach the matching function
 * module to each row. Inserts set the id and timestamps and pick the type from the sign of
 * AuthorizationTimes. Only the TEMP upload path then calls CalcAuthorizeUsageRecord, which
 * rebuilds the point total and expires records once it reaches zero or below.
 */
using DbContexts;
using IDal;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Dal
{
    public class MLBFuncDeviceIdAuthorizeUsageRecordInfoDal : IMLBFuncDeviceIdAuthorizeUsageRecordInfoDal
    {
        /// <summary>
        /// Holds nothing to release, because every method creates and disposes its own DBContainer
        /// inside a using block.
        /// </summary>
        public void Dispose()
        {

        }

        public List<MLBFuncDeviceIdAuthorizeUsageRecordInfo> GetDataByPage(MLBFuncDeviceIdAuthorizeUsageRecordInfo model, PageDescriptor pageDescriptor)
        {
            using(DBContainer uniteOfWork=new DBContainer())
            {
                List<MLBFuncDeviceIdAuthorizeUsageRecordInfo> listGet = GetDataModel(uniteOfWork,model,pageDescriptor);
                // Loads modules for all distinct function numbers on the page in one query instead
                // of one per row; a row whose number has no module keeps a null FuncModule.
                List<MLBFuncModuleInfo> listFuncModule = GetFuncModuleListById(listGet.Select(q => q.FuncNumber).Distinct().ToArray(), uniteOfWork);
                foreach(var item in listGet)
                {
                    item.FuncModule = listFuncModule.FirstOrDefault(q => q.FuncNumber == item.FuncNumber);
                }
                return listGet;
            }
        }


        /// <summary>
        /// 根据ids获取功能模块类
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="uniteOfWork"></param>
        /// <returns></returns>
        private List<MLBFuncModuleInfo> GetFuncModuleListById(int[] ids, DBContainer uniteOfWork)
        {
            return uniteOfWork.mLBFuncModuleInfos.Where(q => ids.Contains(q.FuncNumber)).ToList();
        }


        /// <summary>
        /// 根据Model查询,排序
        /// </summary>
        /// <param name="uniteOfWork"></param>
        /// <param name="model"></param>
        /// <param name="pageDescriptor"></param>
        /// <returns></returns>
        private List<MLBFuncDeviceIdAuthorizeUsageRecordInfo> GetDataModel(DBContainer uniteOfWork, MLBFuncDeviceIdAuthorizeUsageRecordInfo model, PageDescriptor pageDescriptor)
        {
            var query = SelectDataByModel(model, uniteOfWork);
            // RowCount is read from the filtered query before paging, so it reports all matches,
            // not the page length.
            pageDescriptor.RowCount = query.Count();
            // PageIndex is zero-based: with PageCount 20 and PageIndex 2, 40 rows are skipped and
            // rows 41 to 60 are returned.
            return query.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();
        }


        /// <summary>
        /// 根据查询条件model来查询对象
        /// </summary>
        /// <param name="model"></param>
        /// <param name="uniteOfWork"></param>
        /// <returns></returns>
        private IQueryable<MLBFuncDeviceIdAuthorizeUsageRecordInfo> SelectDataByModel(MLBFuncDeviceIdAuthorizeUsageRecordInfo model, DBContainer uniteOfWork)
        {
            IQueryable<MLBFuncDeviceIdAuthorizeUsageRecordInfo> query = from q in uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos select q;

            // The time filter applies only when both text bounds are filled, and then compares
            // CreateTime with SelectBeginTime and SelectEndTime, excluding the start and including
            // the end.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                query = query.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }

            // A FuncNumber of zero or less means no filter on function number.
            if(model.FuncNumber>0)
            {
                query = query.Where(q => q.FuncNumber.Equals(model.FuncNumber));
            }

            if (!string.IsNullOrWhiteSpace(model.DeviceId))
            {
                // Both sides are lower-cased, so device ids match regardless of case.
                query = query.Where(q => q.DeviceId.ToLower().Equals(model.DeviceId.ToLower()));
            }

            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                query = query.Where(q => q.Id == model.Id);
            }
            return query;
        }


        /// <summary>
        /// Overwrites any Id, CreateTime and UpdateTime the caller set, and does not refresh the
        /// point total.
        /// </summary>
        public ReturnResult AddData(MLBFuncDeviceIdAuthorizeUsageRecordInfo model)
        {
            using(DBContainer uniteOfWork=new DBContainer())
            {
                model.Id = MyCommonClass.NewTableId();
                model.CreateTime = model.UpdateTime = DateTime.Now;
                // Positive amounts are typed Use, zero or negative ones BillingPoints; for example
                // 5 gives Use and -1 gives BillingPoints.
                if(model.AuthorizationTimes>0)
                    model.AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.Use;
                else
                    model.AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.BillingPoints;
                model.IsExpired = IsExpiredEnum.未过期;
                uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Add(model);
                // 成功 when at least one row was written, otherwise NotGet.
                return uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.NotGet;
            }
        }


        /// <summary>
        /// 计算并保存剩余余额
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="funcNumber"></param>
        /// <returns></returns>
        public ReturnResult CalcAuthorizeUsageRecord(string deviceId, int funcNumber)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                int pointsTimes = 0;
                // Selects every record for the device and function, expired or not, so the total
                // covers the full history.
                IQueryable<MLBFuncDeviceIdAuthorizeUsageRecordInfo> query = uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Where(q => q.DeviceId == deviceId && q.FuncNumber == funcNumber);
                // The count check leaves the total at 0 when no records exist instead of summing
                // an empty set.
                if(query!=null&&query.Count()>0)
                {
                    // Worked example: records of +10, -3 and -7 give a total of 0.
                    pointsTimes = query.Sum(q => q.AuthorizationTimes);
                }
                MLBFuncDeviceIdAuthorizePointInfo point = uniteOfWork.mLBFuncDeviceIdAuthorizePointInfos.FirstOrDefault(q => q.DeviceId == deviceId && q.FuncNumber == funcNumber);
                // Creates the point row on first use; otherwise only Points and UpdateTime are
                // marked as changed.
                if(point==null)
                {
                    point=new MLBFuncDeviceIdAuthorizePointInfo();
                    point.Id = MyCommonClass.NewTableId();
                    point.CreateTime = DateTime.Now;
                    point.UpdateTime = DateTime.Now;
                    point.DeviceId = deviceId;
                    point.FuncNumber = funcNumber;
                    point.Points = pointsTimes;
                    uniteOfWork.mLBFuncDeviceIdAuthorizePointInfos.Add(point);
                }
                else
                {
                    point.Points = pointsTimes;
                    point.UpdateTime = DateTime.Now;
                    uniteOfWork.Set<MLBFuncDeviceIdAuthorizePointInfo>().Attach(point);
                    uniteOfWork.Entry(point).Property(a => a.Points).IsModified = true;
                    uniteOfWork.Entry(point).Property(a => a.UpdateTime).IsModified = true;
                }
                // When the total is zero or negative, every record still marked 未过期 for this
                // device and function is set to Yes; with +10, -3, -7 all three are expired.
                if(pointsTimes<=0)
                {
                    foreach(var item in uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Where(q=>q.FuncNumber==funcNumber&&q.DeviceId==deviceId&&q.IsExpired==IsExpiredEnum.未过期).ToList())
                    {
                        item.IsExpired = IsExpiredEnum.Yes;
                    }
                }
                // The point row and the expiry flags are written in this single SaveChanges.
                return uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.NotGet;
            }
        }


        /// <summary>
        /// 临时处理上传积分次数
        /// </summary>
        /// <param name="jsonModel"></param>
        /// <returns></returns>
        public bool TEMP_UploadDeviceIdAuthorizePoint(MLBUploadDeviceIdAuthorizePointJsonInfo jsonModel)
        {
            bool result = false;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // A null or empty list writes nothing and returns false.
                if (jsonModel.FuncNumberPoints != null && jsonModel.FuncNumberPoints.Count > 0)
                {
                    List<MLBFuncDeviceIdAuthorizeUsageRecordInfo> listAdd = new List<MLBFuncDeviceIdAuthorizeUsageRecordInfo>();
                    foreach (var item in jsonModel.FuncNumberPoints)
                    {
                        MLBFuncDeviceIdAuthorizeUsageRecordInfo model = new MLBFuncDeviceIdAuthorizeUsageRecordInfo();
                        model.Id = MyCommonClass.NewTableId();
                        model.CreateTime = model.UpdateTime = DateTime.Now;
                        model.DeviceId = jsonModel.DeviceId;
                        model.FuncNumber = item.FuncNumber;
                        model.AuthorizationTimes = item.Points;
                        if (model.AuthorizationTimes > 0)
                            model.AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.Use;
                        else
                            model.AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.BillingPoints;
                        model.IsExpired = IsExpiredEnum.未过期;
                        listAdd.Add(model);
                    }
                    // All new records go in with one SaveChanges, and the returned flag reflects
                    // only that save.
                    uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos.AddRange(listAdd);
                    result = uniteOfWork.SaveChanges() > 0;
                    // Each new record then triggers a recalculation in its own context; their
                    // results are ignored, and a function number listed twice is recalculated
                    // twice.
                    foreach (var model in listAdd)
                    {
                        this.CalcAuthorizeUsageRecord(model.DeviceId, model.FuncNumber);
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// 得到device表中的所有DeviceId
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllDeviceId()
        {
            using(DBContainer uniteOfWork=new DBContainer())
            {
                // Collects distinct DeviceId values from the usage record table.
                return uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Select(q => q.DeviceId).Distinct().ToList();
            }
        }


        /// <summary>
        /// 获取机器码还剩多少次境内次数，境外次数
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="deviceFactoryInfo"></param>
        /// <returns></returns>
        public MLBFinalPointsTimesJsonInfo GetFinalPointsTimesByDeviceId(string deviceId, MLBDeviceFactoryJsonInfo deviceFactoryInfo)
        {
            MLBFinalPointsTimesJsonInfo result = new MLBFinalPointsTimesJsonInfo();
            using(DBContainer uniteOfWork=new DBContainer())
            {
                // Amounts for function numbers 14 and 15 are added into one figure.
                int[] funcs = new int[] { 14, 15 };
                List<MLBFuncDeviceIdAuthorizeUsageRecordInfo> listUsageRecord = uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Where(q => q.DeviceId == deviceId && funcs.Contains(q.FuncNumber)).ToList();
                // For China the sum goes to FinalChinaTimes and function 13 amounts fill
                // FinalPoints; for any other area only FinalAbroadTimes is set and the other
                // fields keep their defaults.
                if (deviceFactoryInfo.AreaCodeType == MLBGoodsAreaCodeEnum.China)
                {
                    // Sums run in memory over loaded rows, include expired records, and give 0 for
                    // an empty list.
                    result.FinalChinaTimes = listUsageRecord.Sum(q => q.AuthorizationTimes);
                    List<MLBFuncDeviceIdAuthorizeUsageRecordInfo> listPointUsageRecord = uniteOfWork.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Where(q => q.DeviceId == deviceId && q.FuncNumber == 13).ToList();
                    result.FinalPoints = listPointUsageRecord.Sum(q => q.AuthorizationTimes);
                }
                else
                {
                    result.FinalAbroadTimes = listUsageRecord.Sum(q => q.AuthorizationTimes);
                }
            }
            return result;
        }
    }
}
