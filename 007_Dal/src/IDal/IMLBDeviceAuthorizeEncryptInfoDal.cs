/*
 * Contract for per-device encrypted authorization data: upsert, delete by row Id, a paged and
 * filtered listing, and lookup of the enabled payload; implementations are disposable.
 */
namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBDeviceAuthorizeEncryptInfoDal : IDisposable
    {
        ReturnResult AddData(MLBDeviceAuthorizeEncryptInfo model);
        ReturnResult DeleteDataById(string id);
        List<MLBDeviceAuthorizeEncryptInfo> GetDataByPage(MLBDeviceAuthorizeEncryptInfo model, PageDescriptor pageDescriptor);
        string MLBFindDeviceIdEncryptData(string deviceId);
    }
}
