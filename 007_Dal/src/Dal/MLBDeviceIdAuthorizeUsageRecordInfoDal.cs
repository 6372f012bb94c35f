/*
 * Writes usage records of device authorization points and pages through them. One
 * AddAuthorizeUsageRecord overload builds a record from a points usage request, and the other
 * stores a record the caller has built. DeviceDetailAllDatas filters by time, Id and DeviceId and
 * returns one page. Every method opens its own DBContainer, and Dispose does nothing.
 */
namespace Dal
{
    using DbContexts;
    using IDal;
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public class MLBDeviceIdAuthorizeUsageRecordInfoDal : IMLBDeviceIdAuthorizeUsageRecordInfoDal, IDisposable
    {
        public bool AddAuthorizeUsageRecord(MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel)
        {
            using (DBContainer container = new DBContainer())
            {
                // Timestamps come from the input rather than the clock. ToDealerUserIdOrDeviceId
                // is stored as DeviceId, and every record is typed UsageFromBuyPoint and
                // 未过期.
                MLBDeviceIdAuthorizeUsageRecordInfo addModel = new MLBDeviceIdAuthorizeUsageRecordInfo {
                    Id = MyCommonClass.NewTableId(),
                    CreateTime = jsonModel.CreateTime,
                    UpdateTime = jsonModel.UpdateTime,
                    DeviceId = jsonModel.ToDealerUserIdOrDeviceId,
                    Points = jsonModel.Points,
                    AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.UsageFromBuyPoint,
                    IsExpired = IsExpiredEnum.未过期
                };
                container.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(addModel);
                // True when the insert writes a row.
                return container.SaveChanges() > 0;
            }
        }

        /// <summary>
        /// Inserts the record unchanged, so the caller must set Id, times and types; true when a
        /// row is written.
        /// </summary>
        public bool AddAuthorizeUsageRecord(MLBDeviceIdAuthorizeUsageRecordInfo addModel)
        {
            using (DBContainer container = new DBContainer())
            {
                container.Set<MLBDeviceIdAuthorizeUsageRecordInfo>().Add(addModel);
                return container.SaveChanges() > 0;
            }
        }

        /// <summary>
        /// Sets pageDescriptor.RowCount to the total filtered count and returns one page, newest
        /// UpdateTime first.
        /// </summary>
        public List<MLBDeviceIdAuthorizeUsageRecordInfo> DeviceDetailAllDatas(MLBDeviceIdAuthorizeUsageRecordInfo model, PageDescriptor pageDescriptor)
        {
            List<MLBDeviceIdAuthorizeUsageRecordInfo> dataModel;
            using (DBContainer container = new DBContainer())
            {
                dataModel = this.GetDataModel(container, model, pageDescriptor);
            }
            return dataModel;
        }

        /// <summary>
        /// Paging is zero-based: with PageCount 10, PageIndex 0 returns the first 10 matches and
        /// PageIndex 3 skips 30.
        /// </summary>
        private List<MLBDeviceIdAuthorizeUsageRecordInfo> GetDataModel(DBContainer uniteOfWork, MLBDeviceIdAuthorizeUsageRecordInfo model, PageDescriptor pageDescriptor)
        {
            IQueryable<MLBDeviceIdAuthorizeUsageRecordInfo> source = this.SelectDataByModel(model, uniteOfWork);
            pageDescriptor.RowCount = source.Count();
            return source.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();
        }

        /// <summary>
        /// Each non-blank field of the model adds an AND filter; when all are blank, every record
        /// matches.
        /// </summary>
        private IQueryable<MLBDeviceIdAuthorizeUsageRecordInfo> SelectDataByModel(MLBDeviceIdAuthorizeUsageRecordInfo model, DBContainer uniteOfWork)
        {
            IQueryable<MLBDeviceIdAuthorizeUsageRecordInfo> source = from q in uniteOfWork.mLBDeviceIdAuthorizeUsageRecordInfos
                                                                     select q;
            // Applies only when both bounds are non-blank; excludes SelectBeginTime and includes
            // SelectEndTime.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                source = source.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                source = source.Where(q => q.Id == model.Id);
            }
            if (!string.IsNullOrWhiteSpace(model.DeviceId))
            {
                // DeviceId is matched with Equals as given, with no ToLower on either side.
                source = source.Where(q => q.DeviceId.Equals(model.DeviceId));
            }
            return source.OrderByDescending(q => q.UpdateTime);
        }

        public void Dispose()
        {
        }
    }
}
