/*
 * Contract for device authorization usage records: adding one from a points usage request or as a
 * ready entity, and a paged, filtered listing; disposable.
 */
namespace IDal
{
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBDeviceIdAuthorizeUsageRecordInfoDal : IDisposable
    {
        bool AddAuthorizeUsageRecord(MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel);
        bool AddAuthorizeUsageRecord(MLBDeviceIdAuthorizeUsageRecordInfo addModel);
        List<MLBDeviceIdAuthorizeUsageRecordInfo> DeviceDetailAllDatas(MLBDeviceIdAuthorizeUsageRecordInfo model, PageDescriptor pageDescriptor);
    }
}
