/*
 * Reads and writes dealer user rows in the mLBDealerUserInfos table. Each public method opens its
 * own DBContainer in a using block, runs one query or update, and disposes the context before
 * returning, so no state is shared between calls and they can be called in any order. Passwords go
 * through EncryptString.Md5Encrypt before being stored or compared, so registration, login,
 * password reset and deletion all match on the same hashed form. Lookups usually project rows into
 * DealerUserJsonInfo, which leaves the password out. Updates load the row, change chosen fields
 * and flag only those columns as modified before SaveChanges.
 */
using Common;
using DbContexts;
using IDal;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Jalvatia.QQ.LocationAPIv1.Commons;
using Model;
using ModelJson;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dal
{
    public class MLBDealerUserInfoDal : IMLBDealerUserInfoDal
    {
        /// <summary>
        /// Dispose does nothing because the class keeps no fields; every DBContainer is created and
        /// disposed inside the method that uses it.
        /// </summary>
        public void Dispose()
        {
        }

        #region 业务员注册

        /// <summary>
        /// Returns true when a row matches both PhoneCode and Mobile, so the same Mobile stored
        /// under a different PhoneCode counts as not found.
        /// </summary>
        public bool MLBFindUserByMobile(UserMobileSmsCodeJsonInfo smsInfo)
        {
            bool isExist = false;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                if (uniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.PhoneCode == smsInfo.PhoneCode && q.Mobile == smsInfo.Mobile) != null)
                {
                    isExist = true;
                }
            }
            return isExist;
        }

        /// <summary>
        /// Builds a new row with an id from MyCommonClass.NewTableId and the hashed password. The
        /// account starts as Unaudited but Available, with UserRank Null, so
        /// FindUnauditedDealerUserList lists it until IsValidated is changed. No check for an
        /// existing PhoneCode/Mobile pair happens here; MLBFindUserByMobile is the method that
        /// tests for one.
        /// </summary>
        public bool RegisterUser(DealerUserJsonInfo userInfo)
        {
            bool isSuccess = false;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                var db = uniteOfWork.mLBDealerUserInfos;
                var model = new MLBDealerUserInfo();

                model.Id = MyCommonClass.NewTableId();//Id
                model.CreateTime = DateTime.Now;//CreateTime
                model.UpdateTime = DateTime.Now;//UpdateTime

                model.PhoneCode = userInfo.PhoneCode;//PhoneCode
                model.Mobile = userInfo.Mobile;//Mobile
                model.NickName = userInfo.NickName;//NickName
                model.Password = EncryptString.Md5Encrypt(userInfo.Password);//Password
                model.RegTime = DateTime.Now;//RegTime
                model.LastTime = DateTime.Now;//LastTime
                model.LastLogin = DateTime.Now;//LastLogin
                model.LastIp = userInfo.LastIp;//LastIp
                model.VisitCount = 0;//VisitCount
                model.Flag = 0;//Flag
                model.IsValidated = YesNoEnum.Unaudited;
                model.IsEnabled = YesNoEnum.Available;
                model.UserRank = UserRankEnum.Null;
                model.EMail = userInfo.EMail;

                // The entity from db.Add is what gets passed on; SaveChanges then inserts the row,
                // and an affected count above zero becomes the true result.
                var result = db.Add(model);
                uniteOfWork.Set<MLBDealerUserInfo>().Add(result);
                isSuccess = uniteOfWork.SaveChanges() > 0;

            }
            return isSuccess;
        }

        #endregion

        /// <summary>
        /// Matches PhoneCode, Mobile and the hashed password together and returns null when any of
        /// them differs, because FirstOrDefault replaces the instance created above. IsEnabled and
        /// IsValidated are returned, not tested, so a disabled or unaudited account still gets a
        /// result and the caller has to check those fields.
        /// </summary>
        public DealerUserJsonInfo DealerLogin(DealerUserJsonInfo userInfo)
        {
            DealerUserJsonInfo jsonModel = new DealerUserJsonInfo();
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // The hash is written back into the caller's userInfo, so after the call that
                // object holds the hashed value instead of the entered text.
                userInfo.Password = EncryptString.Md5Encrypt(userInfo.Password);
                jsonModel = uniteOfWork.mLBDealerUserInfos.Where(q => q.PhoneCode == userInfo.PhoneCode && q.Password == userInfo.Password && q.Mobile == userInfo.Mobile)
                    .Select(q => new DealerUserJsonInfo
                    {
                        UserId = q.Id,
                        PhoneCode = q.PhoneCode,
                        Mobile = q.Mobile,
                        NickName = q.NickName,
                        IsEnabled = q.IsEnabled,
                        IsValidated = q.IsValidated,
                        UserRank = q.UserRank
                    }).FirstOrDefault();
            }

            return jsonModel;
        }

        /// <summary>
        /// Lists accounts that are Available and still Unaudited. No ordering is applied, so the
        /// order is whatever the database returns.
        /// </summary>
        public List<DealerUserJsonInfo> FindUnauditedDealerUserList()
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                return uniteOfWork.mLBDealerUserInfos.Where(q => q.IsEnabled == YesNoEnum.Available && q.IsValidated == YesNoEnum.Unaudited)
                    .Select(q => new DealerUserJsonInfo
                    {
                        UserId = q.Id,
                        PhoneCode = q.PhoneCode,
                        Mobile = q.Mobile,
                        NickName = q.NickName,
                        IsEnabled = q.IsEnabled,
                        IsValidated = q.IsValidated,
                        UserRank = q.UserRank
                    }).ToList();
            }
        }

        /// <summary>
        /// Looks up by PhoneCode and Mobile without any password and returns null for an unknown
        /// pair, so a caller can tell a missing account apart from one whose status fields block
        /// it.
        /// </summary>
        public DealerUserJsonInfo CheckDealerUserStatus(DealerUserJsonInfo userInfo)
        {
            DealerUserJsonInfo jsonModel = new DealerUserJsonInfo();
            using (DBContainer uniteOfWork = new DBContainer())
            {
                jsonModel = uniteOfWork.mLBDealerUserInfos.Where(q => q.PhoneCode == userInfo.PhoneCode && q.Mobile == userInfo.Mobile)
                    .Select(q => new DealerUserJsonInfo
                    {
                        UserId = q.Id,
                        PhoneCode = q.PhoneCode,
                        Mobile = q.Mobile,
                        NickName = q.NickName,
                        IsEnabled = q.IsEnabled,
                        IsValidated = q.IsValidated,
                        UserRank = q.UserRank
                    }).FirstOrDefault();
            }

            return jsonModel;
        }

        /// <summary>
        /// Sets a new hashed password for the PhoneCode/Mobile pair and also refreshes UpdateTime,
        /// LastIp and LastTime. Returns false when no row matches, without saving anything.
        /// </summary>
        public bool SetDealerUserNewPassword(DealerUserJsonInfo userInfo)
        {
            bool isSuccess = false;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                var model = uniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.PhoneCode == userInfo.PhoneCode && q.Mobile == userInfo.Mobile);
                if (model != null)
                {
                    model.Password = EncryptString.Md5Encrypt(userInfo.Password);
                    model.UpdateTime = DateTime.Now;

                    model.LastIp = userInfo.LastIp;
                    model.LastTime = DateTime.Now;

                    // The entity was loaded by this same context. Flagging the four properties as
                    // modified keeps the UPDATE to those columns.
                    uniteOfWork.Set<MLBDealerUserInfo>().Attach(model);
                    uniteOfWork.Entry(model).Property(a => a.Password).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.LastIp).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.LastTime).IsModified = true;

                    isSuccess = uniteOfWork.SaveChanges() > 0;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Finds the row by UserId and copies IsValidated, IsEnabled, UserRank and LastIp straight
        /// from the input. The caller must fill all of them, because a field left at its default is
        /// written as that default.
        /// </summary>
        public bool UpdateDealerUserVIP(DealerUserJsonInfo userInfo)
        {
            bool isSuccess = false;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                var model = uniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == userInfo.UserId);
                if (model != null)
                {
                    model.IsValidated = userInfo.IsValidated;
                    model.IsEnabled = userInfo.IsEnabled;
                    model.UserRank = userInfo.UserRank;
                    model.LastIp = userInfo.LastIp;
                    model.UpdateTime = DateTime.Now;

                    uniteOfWork.Set<MLBDealerUserInfo>().Attach(model);
                    uniteOfWork.Entry(model).Property(a => a.IsValidated).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.IsEnabled).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.UserRank).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.LastIp).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;

                    isSuccess = uniteOfWork.SaveChanges() > 0;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Deletes only when PhoneCode, Mobile and the hashed password all match, and returns false
        /// otherwise. As in DealerLogin, userInfo.Password is replaced with its hash.
        /// </summary>
        public bool DestroyDealerUserInfo(DealerUserJsonInfo userInfo)
        {
            bool isSuccess = false;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                userInfo.Password = EncryptString.Md5Encrypt(userInfo.Password);
                var model = uniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.PhoneCode == userInfo.PhoneCode && q.Mobile == userInfo.Mobile && q.Password == userInfo.Password);
                if (model != null)
                {
                    // The id is logged before Remove, so the entry exists even when SaveChanges
                    // later fails.
                    Log4netHelper.Info(JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_DestroyDealerUserInfo_Success", new { model.Id }));
                    uniteOfWork.Set<MLBDealerUserInfo>().Remove(model);
                    isSuccess = uniteOfWork.SaveChanges() > 0;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 分页查找
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pageDescriptor"></param>
        /// <returns></returns>
        public List<MLBDealerUserInfo> GetDataByPage(MLBDealerUserInfo model, PageDescriptor pageDescriptor)
        {
            // Paged search: SelectDataByModel builds the filters, GetDataModel records the total
            // in pageDescriptor.RowCount as a side effect, and the page comes back newest
            // UpdateTime first.
            using (DBContainer db = new DBContainer())
            {
                return this.GetDataModel(db, model, pageDescriptor);
            }
        }

        private List<MLBDealerUserInfo> GetDataModel(DBContainer uniteOfWork, MLBDealerUserInfo model,
            PageDescriptor pageDescriptor)
        {
            var result = SelectDataByModel(model, uniteOfWork);
            // The count runs on the filtered query before Skip and Take, so RowCount is the number
            // of matches across all pages.
            pageDescriptor.RowCount = result.Count();
            // PageIndex is zero-based and PageCount is the page size. For example, PageCount 20
            // and PageIndex 2 give Skip 40 and Take 20, which returns matches 41 to 60.
            var list = result.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();

            return list;
        }

        /// <summary>
        /// Each non-blank field of model adds an AND filter to the query, and an all-blank model
        /// leaves the query unfiltered. The query is returned unexecuted so callers can count,
        /// order, page or take the first row.
        /// </summary>
        private IQueryable<MLBDealerUserInfo> SelectDataByModel(MLBDealerUserInfo model, DBContainer uniteOfWork)
        {
            var result = uniteOfWork.mLBDealerUserInfos.Select(q => q);
            // The range filter applies only when both BeginTime and EndTime have text. It compares
            // CreateTime with SelectBeginTime and SelectEndTime, excluding the start and including
            // the end.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                result = result.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            if (!string.IsNullOrWhiteSpace(model.Mobile))
            {
                // Mobile and NickName filters are case-insensitive substring matches, so "138"
                // matches any mobile that contains those digits.
                result = result.Where(q => q.Mobile.ToLower().Contains(model.Mobile.ToLower()));
            }
            if (!string.IsNullOrWhiteSpace(model.NickName))
            {
                result = result.Where(q => q.NickName.ToLower().Contains(model.NickName.ToLower()));
            }

            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                // Id is an exact match, and GetModelByUserId depends on this filter.
                result = result.Where(q => q.Id == model.Id );
            }
            return result;
        }


        /// <summary>
        /// 更新业务员信息
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public ReturnResult UpdateDealerUserInfo(MLBDealerUserInfo userInfo)
        {
            // Starts as 失败, so an id with no row returns failure without any save.
            var result = ReturnResult.失败;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                var model = uniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == userInfo.Id);
                if (model != null)
                {
                    // Logs the stored status values before they are overwritten, so the log shows
                    // the old state next to the new one.
                    Log4netHelper.Info(JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_UpdateDealerUserInfo0", new { model.Id, model.IsValidated, model.IsEnabled, model.UserRank }));
                    model.IsValidated = userInfo.IsValidated;
                    model.IsEnabled = userInfo.IsEnabled;
                    model.UserRank = userInfo.UserRank;
                    model.UpdateTime = DateTime.Now;

                    // Only IsValidated, IsEnabled, UserRank and UpdateTime are flagged as
                    // modified. Unlike UpdateDealerUserVIP, LastIp is left untouched.
                    uniteOfWork.Set<MLBDealerUserInfo>().Attach(model);
                    uniteOfWork.Entry(model).Property(a => a.IsValidated).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.IsEnabled).IsModified = true;
                    uniteOfWork.Entry(model).Property(a => a.UserRank).IsModified = true;

                    uniteOfWork.Entry(model).Property(a => a.UpdateTime).IsModified = true;
                    // This entry is written before SaveChanges, so it records the intended values
                    // even when the save then fails.
                    Log4netHelper.Info(JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_UpdateDealerUserInfo1", new { model.Id, model.IsValidated, model.IsEnabled, model.UserRank }));
                    result = uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;
                }
            }
            return result;
        }

        public MLBDealerUserInfo GetModelByUserId(string userId)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Only Id is set on this model, so SelectDataByModel applies just the Id filter.
                // The result is null when no row has that id.
                var model = new MLBDealerUserInfo();
                model.Id = userId;
                var result = SelectDataByModel(model, uniteOfWork).FirstOrDefault();
                return result;
            }
        }

        public List<DealerUserJsonInfo> FindDealerUserValidatedList(string userId)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Returns enabled, validated accounts other than userId, oldest RegTime first.
                // Admin rank is included here, unlike in FindDealerUserValidatedListV2.
                return uniteOfWork.mLBDealerUserInfos.Where(q => q.IsEnabled == YesNoEnum.Available && q.IsValidated == YesNoEnum.Validated && q.Id != userId)
                    .OrderBy(q => q.RegTime)
                    .Select(q => new DealerUserJsonInfo
                    {
                        UserId = q.Id,
                        PhoneCode = q.PhoneCode,
                        Mobile = q.Mobile,
                        NickName = q.NickName,
                        IsEnabled = q.IsEnabled,
                        IsValidated = q.IsValidated,
                        UserRank = q.UserRank
                    }).ToList();
            }
        }

        public List<DealerUserJsonInfo> FindDealerUserValidatedListV2(string userId)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Same filter as FindDealerUserValidatedList, plus the exclusion of Admin rank.
                // Each item is then filled in with wallet data and a rank value.
                var result = uniteOfWork.mLBDealerUserInfos.Where(q => q.IsEnabled == YesNoEnum.Available && q.IsValidated == YesNoEnum.Validated && q.Id != userId && q.UserRank != UserRankEnum.Admin)
                    .OrderBy(q => q.RegTime)
                    .Select(q => new DealerUserJsonInfo
                    {
                        UserId = q.Id,
                        PhoneCode = q.PhoneCode,
                        Mobile = q.Mobile,
                        NickName = q.NickName,
                        IsEnabled = q.IsEnabled,
                        IsValidated = q.IsValidated,
                        UserRank = q.UserRank
                    }).ToList();
                // Collecting the ids lets one query fetch all points rows at once instead of one
                // query per user.
                var ids = result.Select(q => q.UserId).Distinct().ToList();
                // Only points rows with DealeDeviceType Deale are loaded, so rows of other types
                // that share an id are ignored.
                var pointsInfo = uniteOfWork.mLBFinalPointsTimesInfos.Where(q => ids.Contains(q.DealerUserIdOrDeviceId) && q.DealeDeviceType == DealeDeviceTypeEnum.Deale).ToList();
                foreach (var item in result)
                {
                    // When several points rows share a user id, the first one in the loaded list
                    // is used. A user with no row gets a null WalletEncryptedData.
                    var pi = pointsInfo.FirstOrDefault(q => q.DealerUserIdOrDeviceId == item.UserId);
                    item.WalletEncryptedData = pi == null ? null : pi.WalletEncryptedDatas;
                    // UserRankName holds whatever
                    // PublicDealerUserRankHelper.GetUserRankEncryptValue returns for the rank.
                    item.UserRankName = PublicDealerUserRankHelper.GetUserRankEncryptValue(item.UserRank);
                }
                return result;
            }
        }

        public List<MLBDealerUserInfo> FindAuditedDealerUserList()
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Returns full entities, not projections, for enabled and validated accounts below
                // Admin rank.
                return uniteOfWork.mLBDealerUserInfos.Where(q => q.IsEnabled == YesNoEnum.Available && q.IsValidated == YesNoEnum.Validated && q.UserRank != UserRankEnum.Admin).ToList();
            }
        }

        public List<MLBDealerUserInfo> GetDealerUserListByIds(List<string> ids)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // ids.Contains becomes an IN list in the query, and an empty list returns an empty
                // result.
                var result = uniteOfWork.mLBDealerUserInfos.Where(q => ids.Contains(q.Id)).ToList();
                return result;
            }
        }

        public List<MLBDealerUserInfo> FindAuditedAdminDealerUserList()
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Admin-only counterpart of FindAuditedDealerUserList, with the same enabled and
                // validated conditions.
                return uniteOfWork.mLBDealerUserInfos.Where(q => q.IsEnabled == YesNoEnum.Available && q.IsValidated == YesNoEnum.Validated && q.UserRank == UserRankEnum.Admin).ToList();
            }
        }
        #region 添加邮箱登录功能
        public bool MLBFindUserByEmail(UserMobileSmsCodeJsonInfo smsInfo)
        {
            bool isExist = false;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Matches on EMail alone, and PhoneCode, Mobile and smsInfo's other fields are
                // ignored.
                if (uniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.EMail == smsInfo.EMail) != null)
                {
                    isExist = true;
                }
            }
            return isExist;
        }


        public DealerUserJsonInfo DealerLoginByEmail(DealerUserJsonInfo userInfo)
        {
            DealerUserJsonInfo jsonModel = new DealerUserJsonInfo();
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Same hashing and write-back to userInfo.Password as DealerLogin, but the row is
                // matched by EMail and hash only. If no row matches, the result is null.
                userInfo.Password = EncryptString.Md5Encrypt(userInfo.Password);
                jsonModel = uniteOfWork.mLBDealerUserInfos.Where(q => q.Password == userInfo.Password && q.EMail == userInfo.EMail)
                    .Select(q => new DealerUserJsonInfo
                    {
                        UserId = q.Id,
                        PhoneCode = q.PhoneCode,
                        Mobile = q.Mobile,
                        NickName = q.NickName,
                        IsEnabled = q.IsEnabled,
                        IsValidated = q.IsValidated,
                        UserRank = q.UserRank
                    }).FirstOrDefault();
            }

            return jsonModel;
        }

        public DealerUserJsonInfo CheckDealerUserStatusByEmail(DealerUserJsonInfo userInfo)
        {
            DealerUserJsonInfo jsonModel = new DealerUserJsonInfo();
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Email counterpart of CheckDealerUserStatus: no password is involved, and the
                // result is null when no row has that EMail.
                jsonModel = uniteOfWork.mLBDealerUserInfos.Where(q => q.EMail == userInfo.EMail)
                    .Select(q => new DealerUserJsonInfo
                    {
                        UserId = q.Id,
                        PhoneCode = q.PhoneCode,
                        Mobile = q.Mobile,
                        NickName = q.NickName,
                        IsEnabled = q.IsEnabled,
                        IsValidated = q.IsValidated,
                        UserRank = q.UserRank
                    }).FirstOrDefault();
            }

            return jsonModel;
        }

        
        #endregion
        #region V2新增函数
        /// <summary>
        /// 根据指定字段删除数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReturnResult DeleteDataById(string id)
        {
            // Starts as 失败. The row is removed by id alone, without the password match that
            // DestroyDealerUserInfo requires, and the id is logged before removal.
            var result = ReturnResult.失败;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                var model = uniteOfWork.mLBDealerUserInfos.FirstOrDefault(q => q.Id == id);
                if (model != null)
                {
                    Log4netHelper.Info(JsonHelper.JsonStringAppendUnderline("MlbDealerAppService_V_MLBDealerUser_DeleteDataById_Success", new { model.Id }));
                    uniteOfWork.mLBDealerUserInfos.Remove(model);
                    result = uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.失败;
                }
            }
            return result;
        }
        #endregion
    }
}
