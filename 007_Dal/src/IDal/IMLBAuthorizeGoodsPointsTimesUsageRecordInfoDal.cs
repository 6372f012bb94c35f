/*
 * Contract for goods point and time usage records and for authorization transfers. It extends
 * IDisposable, so callers release an implementation with Dispose, for example through a using
 * block. Most methods report through ReturnResult. AddDealerOrDeviceIdDataV2 returns a three-part
 * tuple, and CheckUploadJobToDeviceIdIsAuthorize returns a bare bool.
 */
namespace IDal
{
    using Jalvatia.Common;
    using Jalvatia.CommonEnums;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBAuthorizeGoodsPointsTimesUsageRecordInfoDal : IDisposable
    {
        List<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> GetDataByPage(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model, PageDescriptor pageDescriptor);
        List<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> DealerDetailAllDatas(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model, PageDescriptor pageDescriptor);
        /// <summary>
        /// Takes no arguments and returns a full list with no paging or filter, as does
        /// InitAllMLBGoods.
        /// </summary>
        List<MLBDealerUserInfo> InitAllMLBDealerUser();
        List<MLBGoodsInfo> InitAllMLBGoods();
        /// <summary>
        /// First of three add versions. This one answers with ReturnResult only.
        /// </summary>
        ReturnResult AddDealerOrDeviceIdData(AuthorizationGoodsPointsTimesTypeEnum type,DealeDeviceTypeEnum dealeDeviceType, MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel, MLBGoodsInfo goodsInfo);
        /// <summary>
        /// Item1 is the ReturnResult, Item2 a bool, and Item3 the MLBFinalPointsTimesInfo balance
        /// row.
        /// </summary>
        Tuple<ReturnResult, bool, MLBFinalPointsTimesInfo> AddDealerOrDeviceIdDataV2(AuthorizationGoodsPointsTimesTypeEnum type, DealeDeviceTypeEnum dealeDeviceType, MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel, MLBGoodsInfo goodsInfo);
        /// <summary>
        /// Drops the type and dealeDeviceType arguments of the earlier versions.
        /// </summary>
        ReturnResult AddDealerOrDeviceIdDataV3(MLBAuthorizeGoodsPointsTimesUsageRecordInfo jsonModel, MLBGoodsInfo goodsInfo);
        /// <summary>
        /// The authorize methods share one shape: goods, a device id string, a points object, a
        /// dealer user and a destination wallet string. Only the two DealerUser variants also take
        /// fromWalletEncryptedDatas.
        /// </summary>
        ReturnResult DealerUserAuthorizeDeviceIdGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points, DealerUserJsonInfo dealerUser, string fromWalletEncryptedDatas, string toWalletEncryptedDatas);
        ReturnResult DealerUserAuthorizeDealerUserGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points, DealerUserJsonInfo dealerUser, string fromWalletEncryptedDatas, string toWalletEncryptedDatas);
        bool CheckUploadJobToDeviceIdIsAuthorize(MLBAuthorizeGoodsPointsTimesUsageRecordInfo model);
        /// <summary>
        /// The Admin and Job variants take only toWalletEncryptedDatas, with no source wallet.
        /// </summary>
        ReturnResult AdminUserAuthorizeDeviceIdGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points, DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas);
        ReturnResult AdminUserAuthorizeDealerUserGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points, DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas);
        ReturnResult JobAuthorizeDeviceIdGoodsPointsTimes(MLBGoodsInfo goodsInfo, string deviceId, S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo points, DealerUserJsonInfo dealerUser, string toWalletEncryptedDatas);
    }
}
