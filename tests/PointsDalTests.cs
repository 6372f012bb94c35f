/*
 * Tests of the balance data-access class, seeding balance rows with raw SQL and reading them back
 * through the database context. The base class builds wallets from plain counts, so tests can
 * compare encrypted strings directly or decrypt a stored wallet and check each count. The tests
 * cover lookups by dealer and device, paging filters, charging and topping up, signed deductions
 * that rebuild the wallet, and removal of a device's rows on reset or area change. Each test
 * counts whole tables, so it expects them to hold only the rows it added.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Dal;
using DbContexts;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;
using ModelJson.MLBs;
using Xunit;

/// <summary>
/// Balances and wallets: a wallet is AES-ECB over device id (16 hex) + China times, points and
/// abroad times (8 hex each) + the recharge text (24 hex).
/// </summary>
public abstract class PointsDalTestBase : DeviceDalTestBase
{
    protected const string Device = "00112233AABBCCDD";
    protected const string Recharge = "000000000000000000000001";

    /// <summary>
    /// The plain text is 16 + 8 + 8 + 8 + 24 = 64 characters, in the order id, China times, points,
    /// abroad times, recharge text; for example, Wallet(Device, 1, 2, 3) places 1, 2 and 3 in that
    /// order after the id.
    /// </summary>
    protected static string Wallet(string deviceId, int chinaTimes, int points, int abroadTimes)
    {
        return PublicMlbDeviceFinalPointsTimeAesHelper.MlbAesEcbEncryptDatas(deviceId + chinaTimes.ConvertIntToUInt32().ConvertMlbPointsTimesHexString()
            + points.ConvertIntToUInt32().ConvertMlbPointsTimesHexString() + abroadTimes.ConvertIntToUInt32().ConvertMlbPointsTimesHexString() + Recharge, PaddingMode.None);
    }

    protected static MLBDeviceFactoryWalletEncryptedDatasJsonInfo ReadWallet(string wallet)
    {
        return new MLBDeviceFactoryWalletEncryptedDatasJsonInfo(PublicMlbDeviceFinalPointsTimeAesHelper.MlbAesEcbDecryptDatas(wallet, PaddingMode.None));
    }

    protected static void Balance(string id, DealeDeviceTypeEnum type, int chinaTimes, int points, int abroadTimes, string wallet)
    {
        Execute("INSERT INTO MLBFinalPointsTimesInfo (Id, CreateTime, UpdateTime, DealeDeviceType, DealerUserIdOrDeviceId, FinalChinaTimes, FinalAbroadTimes, FinalPoints, WalletEncryptedDatas) VALUES (@p0, @p1, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
            MyCommonClass.NewTableId(), DateTime.Now, (int)type, id, chinaTimes, abroadTimes, points, wallet);
    }

    /// <summary>
    /// Single throws unless exactly one row has this id, so callers must have created exactly one
    /// balance for it.
    /// </summary>
    protected static MLBFinalPointsTimesInfo Stored(string id)
    {
        using (var db = new DBContainer())
        {
            return db.mLBFinalPointsTimesInfos.Single(q => q.DealerUserIdOrDeviceId == id);
        }
    }

    /// <summary>
    /// The module is added through its DAL so that GetModelByFuncNumber can read it back later.
    /// </summary>
    protected static void Module(int number, decimal price, DeductionTypeEnum deductionType, MLBFuncModuleIsChargeEnum isCharge)
    {
        new MLBFuncModuleInfoDal().AddData(new MLBFuncModuleInfo { FuncNumber = number, FuncModuleName = "F" + number, Price = price, DeductionType = deductionType, IsCharge = isCharge });
    }
}

public class MLBFinalPointsTimesInfoDalTests : PointsDalTestBase
{
    private readonly MLBFinalPointsTimesInfoDal dal = new MLBFinalPointsTimesInfoDal();

    [Fact]
    public void BalancesOfDealersAndDevicesAreRead()
    {
        string dealerWallet = Wallet(Device, 1, 2, 3);
        Balance("dealer1", DealeDeviceTypeEnum.Deale, 10, 20, 30, dealerWallet);
        // dealer2's wallet is not 64 characters, so the V2 dealer lookup below returns null for
        // it.
        Balance("dealer2", DealeDeviceTypeEnum.Deale, 1, 1, 1, "SHORT");
        Balance(Device, DealeDeviceTypeEnum.Device, 4, 5, 6, Wallet(Device, 4, 5, 6));

        var dealer = dal.FindDealerUserBalance(new MLBDealerUserInfo { Id = "dealer1" });
        Assert.Equal(new[] { 10, 20, 30 }, new[] { dealer.FinalChinaTimes, dealer.FinalPoints, dealer.FinalAbroadTimes });
        // The row keyed by Device has the Device type, so the dealer lookup ignores it; the device
        // lookups below ignore dealer rows in the same way.
        Assert.Null(dal.FindDealerUserBalance(new MLBDealerUserInfo { Id = Device }));
        Assert.Equal(dealerWallet, dal.FindDealerUserBalanceV2("dealer1").WalletEncryptedDatas);
        // only a 64-character wallet
        Assert.Null(dal.FindDealerUserBalanceV2("dealer2"));
        var device = dal.FindDeviceIdBalance(Device);
        Assert.Equal(new[] { 4, 5, 6 }, new[] { device.FinalChinaTimes, device.FinalPoints, device.FinalAbroadTimes });
        Assert.Null(dal.FindDeviceIdBalance("dealer1"));
        // The V2 device lookup returns only the wallet string, which decrypts back to the seeded
        // counts and recharge text.
        var wallet = ReadWallet(dal.FindDeviceIdBalanceV2(Device));
        Assert.Equal(new object[] { Device, 4u, 5u, 6u, Recharge }, new object[] { wallet.DeviceId, wallet.FinalChinaTimes, wallet.FinalPoints, wallet.FinalAbroadTimes, wallet.RechargeTimesString });
        Assert.Null(dal.FindDeviceIdBalanceV2("dealer1"));
        Assert.Equal(dealerWallet, dal.GetWalletEncryptedDatasById("dealer1"));
        Assert.Null(dal.GetWalletEncryptedDatasById("none"));

        var page = new PageDescriptor { PageCount = 10 };
        // A Null type applies no type filter, so all three rows come back.
        Assert.Equal(3, dal.GetDataByPage(new MLBFinalPointsTimesInfo { DealeDeviceType = DealeDeviceTypeEnum.Null }, page).Count);
        // An id of "-1" applies no id filter, which leaves the two dealer rows.
        Assert.Equal(2, dal.GetDataByPage(new MLBFinalPointsTimesInfo { DealeDeviceType = DealeDeviceTypeEnum.Deale, DealerUserIdOrDeviceId = "-1" }, page).Count);
        Assert.Equal("dealer2", dal.GetDataByPage(new MLBFinalPointsTimesInfo { DealeDeviceType = DealeDeviceTypeEnum.Deale, DealerUserIdOrDeviceId = "dealer2" }, page).Single().DealerUserIdOrDeviceId);
        // "AABB" is only part of Device, so the id filter matches on a substring.
        Assert.Equal(Device, dal.GetDataByPage(new MLBFinalPointsTimesInfo { DealeDeviceType = DealeDeviceTypeEnum.Device, DealerUserIdOrDeviceId = "AABB" }, page).Single().DealerUserIdOrDeviceId);
        // RowCount reflects the last query, which matched one row.
        Assert.Equal(1, page.RowCount);
    }

    [Fact]
    public void DeviceWalletsAreChargedAndTopped()
    {
        Factory(Device, "0");
        Module(15, 3, DeductionTypeEnum.次数, MLBFuncModuleIsChargeEnum.Charge);
        var module = new MLBFuncModuleInfoDal().GetModelByFuncNumber(15);
        Balance(Device, DealeDeviceTypeEnum.Device, 10, 5, 0, Wallet(Device, 10, 5, 0));

        // The request's counts are subtracted from the stored row (10 - 2 = 8 China times, 5 - 1 =
        // 4 points), and the wallet is replaced with the one passed in.
        Assert.True(dal.UpdateWalletEncryptedDatasByDeviceId(new MLBFinalPointsTimesInfo { DealerUserIdOrDeviceId = Device, FinalChinaTimes = 2, FinalPoints = 1, WalletEncryptedDatas = Wallet(Device, 8, 4, 0) }));
        var stored = Stored(Device);
        Assert.Equal(new[] { 8, 4, 0 }, new[] { stored.FinalChinaTimes, stored.FinalPoints, stored.FinalAbroadTimes });
        Assert.Equal(8u, ReadWallet(stored.WalletEncryptedDatas).FinalChinaTimes);
        Assert.False(dal.UpdateWalletEncryptedDatasByDeviceId(new MLBFinalPointsTimesInfo { DealerUserIdOrDeviceId = "none" }));

        // two top-ups of 3, then two charges of 3: the second empties the balance and locks the records
        for (int i = 1; i <= 2; i++)
        {
            // Each pass adds the request's 3 China times, 8 → 11 → 14, with a wallet built to
            // match.
            Assert.True(dal.UpdateWalletEncryptedDatasByMLBDealerKeyAddPointsV2(new MLBFinalPointsTimesInfo { DealerUserIdOrDeviceId = Device, FinalChinaTimes = 3, WalletEncryptedDatas = Wallet(Device, 8 + 3 * i, 4, 0) },
                module, new MLBDeviceFactoryJsonInfo { DeviceId = Device, AreaCode = "0" }, new MLBGoodsInfo { Id = "china" }));
        }
        Assert.Equal(14, Stored(Device).FinalChinaTimes);
        // Charging module 15 takes 3 China times, 14 → 11.
        Assert.True(dal.UpdateWalletEncryptedDatasByDeviceIdV2(new MLBFinalPointsTimesInfo { DealerUserIdOrDeviceId = Device, FinalChinaTimes = 3, WalletEncryptedDatas = Wallet(Device, 11, 4, 0) }, module));
        using (var db = new DBContainer())
        {
            // The two top-ups and the first charge each left one unexpired usage record.
            Assert.Equal(3, db.mLBDeviceIdAuthorizeUsageRecordInfos.Count(q => q.IsExpired == IsExpiredEnum.未过期));
            var goodsRecord = db.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.First();
            Assert.Equal(new object[] { "china", 3, Device, AuthorizationGoodsPointsTimesTypeEnum.管理员修正经销差点数 }, new object[] { goodsRecord.GoodsId, goodsRecord.Points, goodsRecord.ToDealerUserIdOrDeviceId, goodsRecord.AuthorizationType });
        }
        // The second charge takes 11 → 8. The usage records then hold +3 +3 −3 −3, which sums to
        // 0.
        Assert.True(dal.UpdateWalletEncryptedDatasByDeviceIdV2(new MLBFinalPointsTimesInfo { DealerUserIdOrDeviceId = Device, FinalChinaTimes = 3, WalletEncryptedDatas = Wallet(Device, 8, 4, 0) }, module));
        Assert.Equal(8, Stored(Device).FinalChinaTimes);
        using (var db = new DBContainer())
        {
            Assert.Equal(new[] { -3, -3, 3, 3 }, db.mLBDeviceIdAuthorizeUsageRecordInfos.Select(q => q.Points).OrderBy(q => q));
            Assert.True(db.mLBDeviceIdAuthorizeUsageRecordInfos.All(q => q.IsExpired == IsExpiredEnum.已锁定));
        }

        // a device with no balance row gets one
        Factory("00112233AABBCCEE", "1");
        // Wallet "W" is stored as given even though it is not 64 characters. Only the abroad count
        // is set, so China times stays 0.
        Assert.True(dal.UpdateWalletEncryptedDatasByMLBDealerKeyAddPointsV2(new MLBFinalPointsTimesInfo { DealerUserIdOrDeviceId = "00112233AABBCCEE", FinalAbroadTimes = 3, WalletEncryptedDatas = "W" },
            module, new MLBDeviceFactoryJsonInfo { DeviceId = "00112233AABBCCEE", AreaCode = "1" }, new MLBGoodsInfo { Id = "abroad" }));
        Assert.Equal(new object[] { 3, 0, "W" }, new object[] { Stored("00112233AABBCCEE").FinalAbroadTimes, Stored("00112233AABBCCEE").FinalChinaTimes, Stored("00112233AABBCCEE").WalletEncryptedDatas });
    }

    [Fact]
    public void DeductingRewritesTheWalletToTheNewCounts()
    {
        Balance(Device, DealeDeviceTypeEnum.Device, 10, 5, 2, Wallet(Device, 10, 5, 2));
        var china = new MLBDeviceFactoryJsonInfo { DeviceId = Device, AreaCode = "0" };
        // The counts are signed amounts added to the stored row: 10 − 4 = 6 China times, 5 + 3 = 8
        // points, and abroad stays 2. The wallet is rebuilt from the new counts and keeps the
        // recharge text.
        Assert.True(dal.MLBDeviceDeductPoints(new MLBDeviceResetPointsLogJsonInfo { DeviceId = Device, FinalChinaTimes = -4, FinalPoints = 3 }, china));
        var stored = Stored(Device);
        Assert.Equal(new[] { 6, 8, 2 }, new[] { stored.FinalChinaTimes, stored.FinalPoints, stored.FinalAbroadTimes });
        var wallet = ReadWallet(stored.WalletEncryptedDatas);
        Assert.Equal(new object[] { Device, 6u, 8u, 2u, Recharge }, new object[] { wallet.DeviceId, wallet.FinalChinaTimes, wallet.FinalPoints, wallet.FinalAbroadTimes, wallet.RechargeTimesString });

        // With area code "1", abroad times goes from 2 to 0.
        Assert.True(dal.MLBDeviceDeductPoints(new MLBDeviceResetPointsLogJsonInfo { DeviceId = Device, FinalAbroadTimes = -2 }, new MLBDeviceFactoryJsonInfo { DeviceId = Device, AreaCode = "1" }));
        Assert.Equal(0u, ReadWallet(Stored(Device).WalletEncryptedDatas).FinalAbroadTimes);
        Assert.False(dal.MLBDeviceDeductPoints(new MLBDeviceResetPointsLogJsonInfo { DeviceId = "none" }, china));
        using (var db = new DBContainer())
        {
            // Across both calls, each nonzero change left one usage record: −4 China times, +3
            // points and −2 abroad times.
            Assert.Equal(new[] { -4, -2, 3 }, db.mLBDeviceIdAuthorizeUsageRecordInfos.Select(q => q.Points).OrderBy(q => q));
            Assert.Equal(DeductionTypeEnum.境外次数, db.mLBDeviceIdAuthorizeUsageRecordInfos.Single(q => q.Points == -2).DeductionType);
            // Sorting by FinalAbroadTimes puts the abroad deduction's −2 log first. That log keeps
            // the original 2 and the area code from the factory info.
            var log = db.mLBDeviceResetPointsLogInfos.OrderBy(q => q.FinalAbroadTimes).First();
            Assert.Equal(new object[] { MLBDeviceResetPointsTypeEnum.设备号减点, -2, 2, "1" }, new object[] { log.ResetType, log.FinalAbroadTimes, log.OriginalFinalAbroadTimes, log.AreaCode });
        }
    }

    [Fact]
    public void ResetAndAreaChangeRemoveTheDevicesRows()
    {
        Factory(Device, "0");
        Balance(Device, DealeDeviceTypeEnum.Device, 7, 8, 9, "W");
        // This usage record is keyed by the device id, so the reset below has to remove it along
        // with the balance.
        new MLBDeviceIdAuthorizeUsageRecordInfoDal().AddAuthorizeUsageRecord(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { ToDealerUserIdOrDeviceId = Device, Points = 7, CreateTime = DateTime.Now, UpdateTime = DateTime.Now });
        Assert.True(dal.MLBDeviceResetZero(Device, new MLBDeviceFactoryJsonInfo { DeviceId = Device, AreaCode = "0" }));
        using (var db = new DBContainer())
        {
            Assert.Empty(db.mLBFinalPointsTimesInfos);
            Assert.Empty(db.mLBDeviceIdAuthorizeUsageRecordInfos);
            // The single log keeps the counts from before the reset (7, 8, 9) and records 0 as the
            // new China times.
            var log = db.mLBDeviceResetPointsLogInfos.Single();
            Assert.Equal(new object[] { MLBDeviceResetPointsTypeEnum.设备号清零, 7, 8, 9, 0 }, new object[] { log.ResetType, log.OriginalFinalChinaTimes, log.OriginalFinalPoints, log.OriginalFinalAbroadTimes, log.FinalChinaTimes });
        }

        Balance(Device, DealeDeviceTypeEnum.Device, 1, 1, 1, "W");
        new MLBFuncDeviceIdAuthorizeInfoDal().MLBDeviceDefaultAuthorizationFuncIds(Device, new System.Collections.Generic.List<int>());
        Assert.True(dal.DeleteMLBChangeDeviceAreaDatas(Device));
        // The area change also removes the device's factory record, so the device id check then
        // fails.
        Assert.False(new MLBDeviceFactoryInfoDal().MLBCheckDeviceId(Device));
        Assert.Null(dal.FindDeviceIdBalance(Device));
        // Nothing for the device remains, so a second area change returns false.
        Assert.False(dal.DeleteMLBChangeDeviceAreaDatas(Device));
    }
}
