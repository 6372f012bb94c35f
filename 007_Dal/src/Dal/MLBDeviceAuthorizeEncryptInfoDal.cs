/*
 * Keeps one encrypted authorization payload per device and reads it back. AddData inserts or
 * updates by DeviceId, DeleteDataById removes by row Id, GetDataByPage filters and pages the
 * table, and MLBFindDeviceIdEncryptData returns the payload only from an enabled row. Every method
 * opens its own DBContainer, and the empty Dispose holds no state.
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

    public class MLBDeviceAuthorizeEncryptInfoDal : IMLBDeviceAuthorizeEncryptInfoDal, IDisposable
    {
        /// <summary>
        /// Upserts by DeviceId and reports 成功 when SaveChanges writes any row, NoData otherwise.
        /// </summary>
        public ReturnResult AddData(MLBDeviceAuthorizeEncryptInfo model)
        {
            using (DBContainer container = new DBContainer())
            {
                MLBDeviceAuthorizeEncryptInfo entity = (from q in container.mLBDeviceAuthorizeEncryptInfos
                                                        where q.DeviceId == model.DeviceId
                                                        select q).FirstOrDefault();
                if (entity == null)
                {
                    // New rows get a fresh Id and equal create and update times; any Id on the
                    // input is overwritten.
                    model.Id = MyCommonClass.NewTableId();
                    model.CreateTime = model.UpdateTime = DateTime.Now;
                    container.mLBDeviceAuthorizeEncryptInfos.Add(model);
                }
                else
                {
                    // Only EncryptData, IsEnable and UpdateTime are copied; the stored row keeps
                    // its Id and CreateTime.
                    entity.EncryptData = model.EncryptData;
                    entity.IsEnable = model.IsEnable;
                    entity.UpdateTime = DateTime.Now;
                    // The row was loaded by this container, so it is already tracked; marking the
                    // three properties makes sure they are written.
                    container.Set<MLBDeviceAuthorizeEncryptInfo>().Attach(entity);
                    container.Entry(entity).Property(a => a.EncryptData).IsModified = true;
                    container.Entry(entity).Property(a => a.IsEnable).IsModified = true;
                    container.Entry(entity).Property(a => a.UpdateTime).IsModified = true;
                }
                return container.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.NoData;
            }
        }

        /// <summary>
        /// Returns NoData when no row has the Id or nothing was deleted.
        /// </summary>
        public ReturnResult DeleteDataById(string id)
        {
            ReturnResult returnResult = ReturnResult.NoData;
            using (DBContainer container = new DBContainer())
            {
                MLBDeviceAuthorizeEncryptInfo entity = (from q in container.mLBDeviceAuthorizeEncryptInfos
                                                        where q.Id == id
                                                        select q).FirstOrDefault();
                if (entity != null)
                {
                    container.mLBDeviceAuthorizeEncryptInfos.Remove(entity);
                    returnResult = container.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.NoData;
                }
            }
            return returnResult;
        }

        /// <summary>
        /// RowCount is set from the filtered count before paging, so callers get the total number
        /// of matches, not the page size. Pages are zero-based: PageCount 20 and PageIndex 2 skip
        /// 40 rows and return rows 41 to 60, newest UpdateTime first.
        /// </summary>
        private List<MLBDeviceAuthorizeEncryptInfo> GetDataModel(DBContainer uniteOfWork, MLBDeviceAuthorizeEncryptInfo model, PageDescriptor pageDescriptor)
        {
            IQueryable<MLBDeviceAuthorizeEncryptInfo> source = this.SelectDataByModel(model, uniteOfWork);
            pageDescriptor.RowCount = source.Count();
            return source.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();
        }

        /// <summary>
        /// The list is materialized inside GetDataModel, before the container is disposed.
        /// </summary>
        public List<MLBDeviceAuthorizeEncryptInfo> GetDataByPage(MLBDeviceAuthorizeEncryptInfo model, PageDescriptor pageDescriptor)
        {
            List<MLBDeviceAuthorizeEncryptInfo> dataModel;
            using (DBContainer container = new DBContainer())
            {
                dataModel = this.GetDataModel(container, model, pageDescriptor);
            }
            return dataModel;
        }

        /// <summary>
        /// Returns null when the device has no enabled row; disabled rows are ignored.
        /// </summary>
        public string MLBFindDeviceIdEncryptData(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                MLBDeviceAuthorizeEncryptInfo info = (from q in container.mLBDeviceAuthorizeEncryptInfos
                                                      where q.DeviceId == deviceId && q.IsEnable
                                                      select q).FirstOrDefault();
                return info == null ? null : info.EncryptData;
            }
        }

        /// <summary>
        /// Builds a query in which each non-blank field of the model adds an AND filter; an
        /// all-blank model matches every row.
        /// </summary>
        private IQueryable<MLBDeviceAuthorizeEncryptInfo> SelectDataByModel(MLBDeviceAuthorizeEncryptInfo model, DBContainer uniteOfWork)
        {
            IQueryable<MLBDeviceAuthorizeEncryptInfo> source = from q in uniteOfWork.mLBDeviceAuthorizeEncryptInfos
                                                               select q;
            // The time range applies only when both BeginTime and EndTime are non-blank; it
            // excludes SelectBeginTime and includes SelectEndTime.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                source = source.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            if (!string.IsNullOrWhiteSpace(model.DeviceId))
            {
                // Lowering both sides makes the DeviceId match ignore case.
                source = source.Where(q => q.DeviceId.ToLower().Equals(model.DeviceId.ToLower()));
            }
            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                source = source.Where(q => q.Id == model.Id);
            }
            return source;
        }

        public void Dispose()
        {
        }
    }
}
