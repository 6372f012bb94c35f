/*
 * Contract over per-device function authorizations. MLBFuncDeviceIdAuthorizeReturnJsonInfo is the
 * shared argument for checks, lookups, usage uploads and dealer-key point additions.
 */
namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBFuncDeviceIdAuthorizeInfoDal : IDisposable
    {
        bool CheckMLBFuncDeviceIdAuthorize(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel);
        MLBFuncDeviceIdAuthorizeReturnJsonInfo FindMLBFuncDeviceIdAuthorize(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel);
        bool MLBUpLoadDeviceIdAuthorizeUsageRecord(MLBFuncDeviceIdAuthorizeReturnJsonInfo jsonModel);
        /// <summary>
        /// Takes a single string together with a list of function numbers.
        /// MLBDefaultDeviceIdAuthorize takes the list alone.
        /// </summary>
        bool MLBDeviceDefaultAuthorizationFuncIds(string param, List<int> funcIds);
        int MLBCheckDeviceIdPoints(MLBCheckDeviceIdPointsParamJsonInfo param);
        List<Model.MLBFuncDeviceIdAuthorizeInfo> GetDataByPage(Model.MLBFuncDeviceIdAuthorizeInfo model, PageDescriptor pageDescriptor);
        bool MLBDealerKeyAddPointsByFuncNumber(MLBFuncDeviceIdAuthorizeReturnJsonInfo param, List<MLBFuncNumberPointJsonInfo> funcNumberPoints);
        /// <summary>
        /// Bulk write of entity rows, answered with ReturnResult.
        /// </summary>
        ReturnResult AddOrUpdate(List<MLBFuncDeviceIdAuthorizeInfo> jsonModels);
        /// <summary>
        /// Returns an int array rather than a List.
        /// </summary>
        int[] MLBFindFuncDeviceIdAuthorizeNoFuncNumber(string deviceId);
        bool MLBDefaultDeviceIdAuthorize(List<int> tempFuncIds);
        /// <summary>
        /// Takes no arguments at all.
        /// </summary>
        bool MLBDefaultDeviceIdAuthorizeFuncNumber15Times3();
    }
}
