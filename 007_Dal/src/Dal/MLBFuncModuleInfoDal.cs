/*
 * Reads and writes function module rows, each with a string Id and an integer FuncNumber.
 * SelectDataByModel builds one query and adds a condition only for each criterion the model fills
 * in. Paging, the number check and the get-by-id lookup all reuse it, passing a model with one or
 * more fields set. Paging counts every match into the PageDescriptor before taking one page
 * ordered by newest UpdateTime. Every method opens and disposes its own DBContainer, so returned
 * entities outlive the context that loaded them.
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
    public class MLBFuncModuleInfoDal : IMLBFuncModuleInfoDal
    {

        /// <summary>
        /// Holds nothing to release, because each method disposes its own DBContainer.
        /// </summary>
        public void Dispose()
        {

        }

        public List<MLBFuncModuleInfo> GetDataByPage(MLBFuncModuleInfo model, PageDescriptor pageDescriptor)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                return GetDataModel(uniteOfWork, model, pageDescriptor);
            }
        }


        /// <summary>
        /// 根据Model查询,排序
        /// </summary>
        /// <param name="uniteOfWork"></param>
        /// <param name="model"></param>
        /// <param name="pageDescriptor"></param>
        /// <returns></returns>
        private List<MLBFuncModuleInfo> GetDataModel(DBContainer uniteOfWork, MLBFuncModuleInfo model, PageDescriptor pageDescriptor)
        {
            var query = SelectDataByModel(model, uniteOfWork);
            // RowCount holds the total number of matches before paging; PageIndex is zero-based,
            // so index 0 skips nothing.
            pageDescriptor.RowCount = query.Count();
            return query.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();
        }


        /// <summary>
        /// 根据Model查询
        /// </summary>
        /// <param name="uniteOfWork"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private IQueryable<MLBFuncModuleInfo> SelectDataByModel(MLBFuncModuleInfo model, DBContainer uniteOfWork)
        {
            IQueryable<MLBFuncModuleInfo> query = from q in uniteOfWork.mLBFuncModuleInfos select q;
            // Both text bounds must be filled; CreateTime must then be after SelectBeginTime and
            // at or before SelectEndTime.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                query = query.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            if (model.FuncNumber > 0)
            {
                query = query.Where(q => q.FuncNumber.Equals(model.FuncNumber));
            }
            if (!string.IsNullOrWhiteSpace(model.FuncModuleName))
            {
                // The name is matched as a case-insensitive substring, unlike the exact FuncNumber
                // and Id filters.
                query = query.Where(q => q.FuncModuleName.ToLower().Contains(model.FuncModuleName.ToLower()));
            }
            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                query = query.Where(q => q.Id == model.Id);
            }
            return query;
        }


        /// <summary>
        /// True when any module has this number; a param of 0 or less adds no filter, so the result
        /// is true whenever the table holds any row.
        /// </summary>
        public bool CheckFuncNumber(int param)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                MLBFuncModuleInfo whereModel = new MLBFuncModuleInfo();
                whereModel.FuncNumber = param;
                return SelectDataByModel(whereModel, uniteOfWork).FirstOrDefault() != null;
            }
        }



        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResult AddData(MLBFuncModuleInfo model)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Id and both timestamps are always overwritten; FuncNumber uniqueness is not
                // checked here.
                model.Id = MyCommonClass.NewTableId();
                model.CreateTime = model.UpdateTime = DateTime.Now;
                uniteOfWork.mLBFuncModuleInfos.Add(model);
                return uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.NotGet;
            }
        }


        /// <summary>
        /// 根据id得到数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public MLBFuncModuleInfo GetDataById(string param)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Only Id is set on the criteria model; a null or whitespace param adds no filter,
                // and the first row of the whole table is returned.
                MLBFuncModuleInfo model = new MLBFuncModuleInfo();
                model.Id = param;
                return SelectDataByModel(model, uniteOfWork).FirstOrDefault();
            }
        }


        /// <summary>
        /// 根据id更新数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ReturnResult UpdateDataById(MLBFuncModuleInfo model)
        {
            ReturnResult result = ReturnResult.NotGet;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Loads the stored row by Id and returns NotGet when none exists.
                var entity = uniteOfWork.Set<MLBFuncModuleInfo>().FirstOrDefault(q => q.Id == model.Id);
                if (entity != null)
                {
                    // Only five fields are copied; Id, FuncNumber and CreateTime are never changed
                    // by this method.
                    entity.FuncModuleName =model.FuncModuleName;
                    entity.UpdateTime = DateTime.Now;
                    entity.IsCharge = model.IsCharge;
                    entity.Price = model.Price;
                    entity.DeductionType = model.DeductionType;
                    uniteOfWork.Set<MLBFuncModuleInfo>().Attach(entity);
                    // Each copied column is marked modified by name, so exactly these columns go
                    // into the update.
                    uniteOfWork.Entry(entity).Property(a => a.FuncModuleName).IsModified = true;
                    uniteOfWork.Entry(entity).Property(a => a.UpdateTime).IsModified = true;
                    uniteOfWork.Entry(entity).Property(a => a.IsCharge).IsModified = true;
                    uniteOfWork.Entry(entity).Property(a => a.Price).IsModified = true;
                    uniteOfWork.Entry(entity).Property(a => a.DeductionType).IsModified = true;
                    result = uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.NotGet;
                }
            }
            return result;
        }


        /// <summary>
        /// 获取所有数据combox使用
        /// </summary>
        /// <returns></returns>
        public List<MLBFuncModuleInfo> GetAllDataByCombox()
        {
            using(DBContainer uniteOfWork=new DBContainer())
            {
                // Returns every module, sorted by ascending FuncNumber.
                return uniteOfWork.mLBFuncModuleInfos.OrderBy(q => q.FuncNumber).ToList();
            }
        }


        /// <summary>
        /// 根据功能模块编号得到数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public MLBFuncModuleInfo GetFuncNumberDataById(int param)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Returns null when no module has that number; if several share it, whichever the
                // database returns first wins.
                return uniteOfWork.mLBFuncModuleInfos.FirstOrDefault(q => q.FuncNumber == param);
            }
        }


        /// <summary>
        /// /临时处理找到地址检测或地址检测改
        /// </summary>
        /// <returns></returns>
        public List<MLBFuncModuleJsonInfo> TEMP_FindAllFuncModuleList()
        {
            using (DBContainer unitOfWork = new DBContainer())
            {
                int[] listFuncNumber = new int[] { 13, 15 };
                // Filtering on numbers 13 and 15 runs in the database; ToList comes before the
                // projection, so only FuncNumber, FuncModuleName, DeductionType and IsCharge are
                // copied in memory.
                return unitOfWork.mLBFuncModuleInfos.Where(q => listFuncNumber.Contains(q.FuncNumber)).ToList().Select(q => new MLBFuncModuleJsonInfo() {
                    FuncNumber = q.FuncNumber,FuncModuleName = q.FuncModuleName,DeductionType=q.DeductionType,IsCharge=q.IsCharge
                }).ToList();
            }
        }


        /// <summary>
        /// 根据功能码得到模块
        /// </summary>
        /// <param name="funcNumber"></param>
        /// <returns></returns>
        public MLBFuncModuleInfo GetModelByFuncNumber(int funcNumber)
        {
            using(DBContainer uniteOfWork=new DBContainer())
            {
                // Runs the same query as GetFuncNumberDataById, with the same null and duplicate
                // behaviour.
                return uniteOfWork.mLBFuncModuleInfos.FirstOrDefault(q => q.FuncNumber == funcNumber);
            }
        }
    }
}
