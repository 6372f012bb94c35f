/*
 * Serves paged, filtered reads of device reset-points log rows for a list view. GetDataByPage
 * opens a DBContainer and hands it to GetDataModel, which gets a filtered query from
 * SelectDataByModel, writes the total match count into pageDescriptor.RowCount, then sorts, pages
 * and copies each row into a new view model. The caller's PageDescriptor is both input (page size
 * and index) and output (row count).
 */
using ModelJson;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvatia.Common;
using Model;
using DbContexts;

namespace Dal
{
    /// <summary>
    ///  类名：MLBDeviceResetPointsLogInfoDal
    ///  说明：MLBDeviceResetPointsLogInfoDal 
    /// </summary>
    public class MLBDeviceResetPointsLogInfoDal : IDal.IMLBDeviceResetPointsLogInfoDal
    {
        /// <summary>
        /// Holds no resources; each public method creates and disposes its own DBContainer.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageDescriptor"></param>
        /// <returns></returns>
        public List<MLBDeviceResetPointsLogViewJsonInfo> GetDataByPage(MLBDeviceResetPointsLogViewJsonInfo model, PageDescriptor pageDescriptor)
        {
            // The context is disposed on return, so GetDataModel must materialize its rows inside
            // this block, which its ToList calls do.
            using (DBContainer uniteOfWork = new DBContainer())
            {
                return GetDataModel(uniteOfWork, model, pageDescriptor);
            }
        }

        /// <summary>
        /// 根据查询条件做查询
        /// </summary>
        /// <param name="uniteOfWork"></param>
        /// <param name="model"></param>
        /// <param name="pageDescriptor"></param>
        /// <returns></returns>
        private List<MLBDeviceResetPointsLogViewJsonInfo> GetDataModel(DBContainer uniteOfWork, MLBDeviceResetPointsLogViewJsonInfo model, PageDescriptor pageDescriptor)
        {
            var query = SelectDataByModel(model, uniteOfWork);
            // RowCount is the size of the whole filtered set, counted before paging, so callers
            // can work out the number of pages.
            pageDescriptor.RowCount = query.Count();
            // Newest UpdateTime comes first, and PageIndex is zero-based: with PageCount 20 and
            // PageIndex 2, 40 rows are skipped and rows 41 to 60 are taken. The first ToList runs
            // the query, so the copy into view models happens in memory.
            return query.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList().Select(q => new MLBDeviceResetPointsLogViewJsonInfo()
            {
                DeviceId = q.DeviceId
              , AreaCode = q.AreaCode
              , FinalChinaTimes = q.FinalChinaTimes
              , FinalPoints = q.FinalPoints
              , FinalAbroadTimes = q.FinalAbroadTimes
              , OriginalFinalChinaTimes = q.OriginalFinalChinaTimes
              , OriginalFinalPoints = q.OriginalFinalPoints
              , OriginalFinalAbroadTimes = q.OriginalFinalAbroadTimes
              , ResetType = q.ResetType
              , CreateTime = q.CreateTime
              , UpdateTime = q.UpdateTime
            }).ToList();
        }

        /// <summary>
        /// 根据条件查找
        /// </summary>
        /// <param name="model"></param>
        /// <param name="uniteOfWork"></param>
        /// <returns></returns>
        private IQueryable<MLBDeviceResetPointsLogInfo> SelectDataByModel(MLBDeviceResetPointsLogViewJsonInfo model, DBContainer uniteOfWork)
        {
            var query = uniteOfWork.mLBDeviceResetPointsLogInfos.Select(q => q);

            // Both BeginTime and EndTime must be non-blank for the filter to apply. It then keeps
            // rows whose CreateTime is after SelectBeginTime and at or before SelectEndTime.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                query = query.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            if (!string.IsNullOrWhiteSpace(model.DeviceId))
            {
                // Case-insensitive substring match, so a partial device id returns every device
                // whose id contains it.
                query = query.Where(q => q.DeviceId.ToLower().Contains(model.DeviceId.ToLower()));
            }
            return query;
        }

    }
}
