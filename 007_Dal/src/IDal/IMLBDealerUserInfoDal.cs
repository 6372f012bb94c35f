/*
 * Contract for dealer user storage: lookups by mobile, e-mail and id, registration, login, status
 * checks, relation lists and paged listing. The mobile and e-mail paths come in parallel pairs,
 * such as DealerLogin and DealerLoginByEmail. It is disposable like the other Dal contracts.
 */
namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBDealerUserInfoDal : IDisposable
    {
        bool MLBFindUserByMobile(UserMobileSmsCodeJsonInfo smsInfo);
        bool RegisterUser(DealerUserJsonInfo userInfo);
        /// <summary>
        /// Login and status checks return a DealerUserJsonInfo, while the finders by mobile or
        /// e-mail and the setters return bool.
        /// </summary>
        DealerUserJsonInfo DealerLogin(DealerUserJsonInfo userInfo);
        List<DealerUserJsonInfo> FindUnauditedDealerUserList();
        DealerUserJsonInfo CheckDealerUserStatus(DealerUserJsonInfo userInfo);
        bool SetDealerUserNewPassword(DealerUserJsonInfo userInfo);
        bool UpdateDealerUserVIP(DealerUserJsonInfo userInfo);
        /// <summary>
        /// Returns bool, while DeleteDataById, which takes only an id, answers with ReturnResult.
        /// </summary>
        bool DestroyDealerUserInfo(DealerUserJsonInfo userInfo);
        /// <summary>
        /// The model is the filter and the PageDescriptor carries the paging.
        /// </summary>
        List<MLBDealerUserInfo> GetDataByPage(MLBDealerUserInfo model, PageDescriptor pageDescriptor);
        ReturnResult UpdateDealerUserInfo(MLBDealerUserInfo userInfo);
        MLBDealerUserInfo GetModelByUserId(string userId);
        List<DealerUserJsonInfo> FindDealerUserValidatedList(string userId);
        /// <summary>
        /// Same signature as FindDealerUserValidatedList, so only the implementation can tell the
        /// two apart.
        /// </summary>
        List<DealerUserJsonInfo> FindDealerUserValidatedListV2(string userId);
        List<MLBDealerUserInfo> FindAuditedDealerUserList();
        /// <summary>
        /// Takes a list of ids and returns entity rows rather than JSON types.
        /// </summary>
        List<MLBDealerUserInfo> GetDealerUserListByIds(List<string> ids);
        List<MLBDealerUserInfo> FindAuditedAdminDealerUserList();
        bool MLBFindUserByEmail(UserMobileSmsCodeJsonInfo smsInfo);
        DealerUserJsonInfo DealerLoginByEmail(DealerUserJsonInfo userInfo);
        DealerUserJsonInfo CheckDealerUserStatusByEmail(DealerUserJsonInfo userInfo);
        ReturnResult DeleteDataById(string id);
    }
}
