/*
 * Contract over usage record rows: paged reads, single adds, a calculation per device and
 * function, a listing of device ids, and a derived balance.
 */
namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBFuncDeviceIdAuthorizeUsageRecordInfoDal : IDisposable
    {
        List<MLBFuncDeviceIdAuthorizeUsageRecordInfo> GetDataByPage(MLBFuncDeviceIdAuthorizeUsageRecordInfo model, PageDescriptor pageDescriptor);
        ReturnResult AddData(MLBFuncDeviceIdAuthorizeUsageRecordInfo model);
        ReturnResult CalcAuthorizeUsageRecord(string deviceId, int funcNumber);
        bool TEMP_UploadDeviceIdAuthorizePoint(MLBUploadDeviceIdAuthorizePointJsonInfo jsonModel);
        List<string> GetAllDeviceId();
        /// <summary>
        /// Needs the factory data as well as the id, and returns the same three-count type as the
        /// V1 balance reads.
        /// </summary>
        MLBFinalPointsTimesJsonInfo GetFinalPointsTimesByDeviceId(string deviceId, MLBDeviceFactoryJsonInfo deviceFactoryInfo);
    }
}
