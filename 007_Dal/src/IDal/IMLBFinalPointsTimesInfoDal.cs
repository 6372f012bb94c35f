/*
 * Contract over balance rows: balance reads for dealers and devices, wallet updates, paged
 * listing, and device resets or deductions. V1 reads return the three counts as
 * MLBFinalPointsTimesJsonInfo. V2 reads return a string, either bare or wrapped in
 * MLBFinalPointsTimesWalletJsonInfo.
 */
namespace IDal
{
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBFinalPointsTimesInfoDal : IDisposable
    {
        /// <summary>
        /// The dealer read takes a whole MLBDealerUserInfo, while the device read takes only an id.
        /// </summary>
        MLBFinalPointsTimesJsonInfo FindDealerUserBalance(MLBDealerUserInfo checkUserInfo);
        MLBFinalPointsTimesWalletJsonInfo FindDealerUserBalanceV2(string userId);
        MLBFinalPointsTimesJsonInfo FindDeviceIdBalance(string deviceId);
        string FindDeviceIdBalanceV2(string deviceId);
        bool UpdateWalletEncryptedDatasByDeviceId(MLBFinalPointsTimesInfo model);
        /// <summary>
        /// The V2 updates also take the function module. The dealer-key variant adds device factory
        /// data and a goods row.
        /// </summary>
        bool UpdateWalletEncryptedDatasByDeviceIdV2(MLBFinalPointsTimesInfo model, MLBFuncModuleInfo tempFuncModule);
        bool UpdateWalletEncryptedDatasByMLBDealerKeyAddPointsV2(MLBFinalPointsTimesInfo model, MLBFuncModuleInfo tempFuncModule, MLBDeviceFactoryJsonInfo deviceInfo, MLBGoodsInfo tempChinaGoods);
        List<MLBFinalPointsTimesInfo> GetDataByPage(MLBFinalPointsTimesInfo model, PageDescriptor pageDescriptor);
        string GetWalletEncryptedDatasById(string id);
        bool DeleteMLBChangeDeviceAreaDatas(string deviceId);
        /// <summary>
        /// Both reset and deduct take the device's MLBDeviceFactoryJsonInfo, whose AreaCodeType is
        /// computed from AreaCode.
        /// </summary>
        bool MLBDeviceResetZero(string deviceId, MLBDeviceFactoryJsonInfo deviceFactory);
        bool MLBDeviceDeductPoints(MLBDeviceResetPointsLogJsonInfo jsonModel, MLBDeviceFactoryJsonInfo deviceFactory);
    }
}
