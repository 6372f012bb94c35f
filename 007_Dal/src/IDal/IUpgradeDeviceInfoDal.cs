/*
 * Declares data access for device upgrade records: find by device id, add records with courier
 * details, page results pairing each upgrade record with its courier data, and rewrite one
 * device's upgrade data.
 */
namespace IDal
{
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IUpgradeDeviceInfoDal : IDisposable
    {
        HUUpgradeDeviceJsonInfo FindUpgradeDeviceId(string deviceId);
        bool AddMlbUpgradeType0(HUExpressInfo jsonModel);
        List<HUUpgradeDeviceExpressJsonInfo> GetDataByPage(HUUpgradeDeviceJsonInfo model, PageDescriptor pageDescriptor);
        bool ReWriteMlbDeviceIdUpgradeData(string param);
        bool AddData(HUUpgradeDeviceExpressJsonInfo jsonModel);
    }
}
