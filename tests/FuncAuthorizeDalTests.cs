/*
 * Drives the two function-module authorization data classes with modules and devices created
 * through the PointsDalTestBase helpers. Modules are registered with a price, a deduction type and
 * a charge flag. Devices then receive default authorizations, gain points from dealer keys and
 * spend them on usage uploads, and the resulting balances are read back. The first class checks
 * per-device authorization rows and their point balances. The second checks usage records: how
 * they sum into a stored balance, when they expire, and how they split into China times, points
 * and abroad times by the device's area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dal;
using DbContexts;
using Jalvatia.Common;
using Model;
using ModelJson;
using Xunit;

public class MLBFuncDeviceIdAuthorizeInfoDalTests : PointsDalTestBase
{
    private readonly MLBFuncDeviceIdAuthorizeInfoDal dal = new MLBFuncDeviceIdAuthorizeInfoDal();

    /// <summary>
    /// Builds the device and module pair that most of the data-class calls take as their argument.
    /// </summary>
    private static MLBFuncDeviceIdAuthorizeReturnJsonInfo Func(string deviceId, int number)
    {
        return new MLBFuncDeviceIdAuthorizeReturnJsonInfo { DeviceId = deviceId, FuncNumber = number };
    }

    [Fact]
    public void FreeModulesAreAuthorizedAndChargedModulesUsePoints()
    {
        Module(13, 2, DeductionTypeEnum.点数, MLBFuncModuleIsChargeEnum.Charge);
        Module(20, 0, DeductionTypeEnum.次数, MLBFuncModuleIsChargeEnum.Free);
        Module(21, 0, DeductionTypeEnum.次数, MLBFuncModuleIsChargeEnum.Free);
        // With module 13 charged and modules 20 and 21 free, this call leaves the device
        // authorized for 20 and 21 only, as the list read back below shows. The charged 13 passed
        // in is not among them.
        Assert.True(dal.MLBDeviceDefaultAuthorizationFuncIds(Device, new List<int> { 13 }));
        // nothing left to add
        Assert.True(dal.MLBDeviceDefaultAuthorizationFuncIds(Device, new List<int> { 13 }));
        Assert.Equal(new[] { 20, 21 }, dal.MLBFindFuncDeviceIdAuthorizeNoFuncNumber(Device).OrderBy(q => q));
        Assert.True(dal.CheckMLBFuncDeviceIdAuthorize(Func(Device, 20)));
        // A charged module with no authorization row checks false, even though it was passed to
        // the default call.
        Assert.False(dal.CheckMLBFuncDeviceIdAuthorize(Func(Device, 13)));

        // The update disables 21 and adds an enabled row for 13. The call reports result 0, and
        // the enabled list becomes 13 and 20.
        Assert.Equal((ReturnResult)0, dal.AddOrUpdate(new List<MLBFuncDeviceIdAuthorizeInfo> { new MLBFuncDeviceIdAuthorizeInfo { DeviceId = Device, FuncNumber = 21, IsEnable = false }, new MLBFuncDeviceIdAuthorizeInfo { DeviceId = Device, FuncNumber = 13, IsEnable = true } }));
        Assert.Equal(new[] { 13, 20 }, dal.MLBFindFuncDeviceIdAuthorizeNoFuncNumber(Device).OrderBy(q => q));
        Assert.False(dal.CheckMLBFuncDeviceIdAuthorize(Func(Device, 21)));
        // An empty list is refused with NotOk rather than treated as a no-op.
        Assert.Equal(ReturnResult.NotOk, dal.AddOrUpdate(new List<MLBFuncDeviceIdAuthorizeInfo>()));

        // a dealer key adds 10 points to module 13, two uses take 2 each
        Assert.True(dal.MLBDealerKeyAddPointsByFuncNumber(Func(Device, 13), new List<MLBFuncNumberPointJsonInfo> { new MLBFuncNumberPointJsonInfo { FuncNumber = 14, Points = 99 }, new MLBFuncNumberPointJsonInfo { FuncNumber = 13, Points = 10 } }));
        // The call for 13 takes its 10 points from the entry whose FuncNumber matches. For module
        // 20 the list has no matching entry, so the call returns false.
        Assert.False(dal.MLBDealerKeyAddPointsByFuncNumber(Func(Device, 20), new List<MLBFuncNumberPointJsonInfo> { new MLBFuncNumberPointJsonInfo { FuncNumber = 13, Points = 10 } }));
        Assert.True(dal.MLBUpLoadDeviceIdAuthorizeUsageRecord(Func(Device, 13)));
        Assert.True(dal.MLBUpLoadDeviceIdAuthorizeUsageRecord(Func(Device, 13)));
        // Each usage upload deducts the module price of 2 from the 10 added points, so 10 - 2 - 2
        // = 6. Both the found row and MLBCheckDeviceIdPoints report that 6.
        var found = dal.FindMLBFuncDeviceIdAuthorize(Func(Device, 13));
        Assert.Equal(new object[] { Device, 13, MLBFuncModuleIsChargeEnum.Charge, 2m, DeductionTypeEnum.点数, 6 }, new object[] { found.DeviceId, found.FuncNumber, found.IsCharge, found.Price, found.DeductionTyp, found.Points });
        Assert.Equal(6, dal.MLBCheckDeviceIdPoints(new MLBCheckDeviceIdPointsParamJsonInfo { DeviceId = Device, FuncNumber = 13 }));
        // A device with no row for the module reads as 0 points, not as an error.
        Assert.Equal(0, dal.MLBCheckDeviceIdPoints(new MLBCheckDeviceIdPointsParamJsonInfo { DeviceId = "other", FuncNumber = 13 }));
        Assert.Equal(MLBFuncModuleIsChargeEnum.Free, dal.FindMLBFuncDeviceIdAuthorize(Func(Device, 20)).IsCharge);
    }

    [Fact]
    public void FactoryDevicesGetTheDefaultAuthorizations()
    {
        // DEV01 is in area "0" and DEV02 in area "1". Both receive the same default authorizations
        // below.
        Factory("DEV01", "0");
        Factory("DEV02", "1");
        Module(15, 1, DeductionTypeEnum.次数, MLBFuncModuleIsChargeEnum.Charge);
        Module(20, 0, DeductionTypeEnum.次数, MLBFuncModuleIsChargeEnum.Free);
        // DEV01 starts with module 20 disabled. After the default pass, 20 is listed for DEV01
        // just as for DEV02, so a disabled row does not block the default.
        dal.AddOrUpdate(new List<MLBFuncDeviceIdAuthorizeInfo> { new MLBFuncDeviceIdAuthorizeInfo { DeviceId = "DEV01", FuncNumber = 20, IsEnable = false } });
        Assert.True(dal.MLBDefaultDeviceIdAuthorize(new List<int> { 15 }));
        Assert.Equal(new[] { 20 }, dal.MLBFindFuncDeviceIdAuthorizeNoFuncNumber("DEV01"));
        Assert.Equal(new[] { 20 }, dal.MLBFindFuncDeviceIdAuthorizeNoFuncNumber("DEV02"));

        // The second call returns false, so the three points for module 15 are granted only once,
        // and DEV02 then holds 3.
        Assert.True(dal.MLBDefaultDeviceIdAuthorizeFuncNumber15Times3());
        Assert.False(dal.MLBDefaultDeviceIdAuthorizeFuncNumber15Times3());
        Assert.Equal(3, dal.MLBCheckDeviceIdPoints(new MLBCheckDeviceIdPointsParamJsonInfo { DeviceId = "DEV02", FuncNumber = 15 }));

        var page = new PageDescriptor { PageCount = 10 };
        // "dev01" matches DEV01 although written in lower case. The single row comes with its
        // module loaded, named F20.
        var rows = dal.GetDataByPage(new MLBFuncDeviceIdAuthorizeInfo { DeviceId = "dev01" }, page);
        Assert.Equal(1, page.RowCount);
        Assert.Equal("F20", rows.Single().FuncModule.FuncModuleName);
        Assert.Equal(2, dal.GetDataByPage(new MLBFuncDeviceIdAuthorizeInfo { FuncNumber = 20 }, page).Count);
        // Paging by module 15 finds no authorization row, even though DEV02 holds 3 points for
        // that module.
        Assert.Empty(dal.GetDataByPage(new MLBFuncDeviceIdAuthorizeInfo { FuncNumber = 15 }, page));
    }
}

public class MLBFuncDeviceIdAuthorizeUsageRecordInfoDalTests : PointsDalTestBase
{
    private readonly MLBFuncDeviceIdAuthorizeUsageRecordInfoDal dal = new MLBFuncDeviceIdAuthorizeUsageRecordInfoDal();

    /// <summary>
    /// Reads the stored balance straight from the context, bypassing the data class. Single throws
    /// if the device has no row, or more than one, for the module.
    /// </summary>
    private static int Balance(string deviceId, int funcNumber)
    {
        using (var db = new DBContainer())
        {
            return db.mLBFuncDeviceIdAuthorizePointInfos.Single(q => q.DeviceId == deviceId && q.FuncNumber == funcNumber).Points;
        }
    }

    [Fact]
    public void RecordsAddUpToTheBalanceAndAnEmptyBalanceExpiresThem()
    {
        Module(14, 1, DeductionTypeEnum.次数, MLBFuncModuleIsChargeEnum.Charge);
        // A +5 record and a -2 record. CalcAuthorizeUsageRecord sums them into the stored balance:
        // 5 + (-2) = 3.
        Assert.Equal(ReturnResult.成功, dal.AddData(new MLBFuncDeviceIdAuthorizeUsageRecordInfo { DeviceId = Device, FuncNumber = 14, AuthorizationTimes = 5 }));
        Assert.Equal(ReturnResult.成功, dal.AddData(new MLBFuncDeviceIdAuthorizeUsageRecordInfo { DeviceId = Device, FuncNumber = 14, AuthorizationTimes = -2 }));
        Assert.Equal(ReturnResult.成功, dal.CalcAuthorizeUsageRecord(Device, 14));
        Assert.Equal(3, Balance(Device, 14));

        var page = new PageDescriptor { PageCount = 10 };
        // The lower-cased device id still matches both records. Sorted by times, the -2 record
        // carries BillingPoints and the +5 record carries Use.
        var rows = dal.GetDataByPage(new MLBFuncDeviceIdAuthorizeUsageRecordInfo { DeviceId = Device.ToLower(), FuncNumber = 14 }, page);
        Assert.Equal(2, page.RowCount);
        Assert.Equal(new[] { MLBFuncDeviceIdAuthorizeTypeEnum.BillingPoints, MLBFuncDeviceIdAuthorizeTypeEnum.Use }.Select(q => (int)q), rows.OrderBy(q => q.AuthorizationTimes).Select(q => (int)q.AuthorizationType));
        Assert.All(rows, q => Assert.Equal("F14", q.FuncModule.FuncModuleName));

        // The upload applies each entry to its own module's balance: 14 goes 3 - 3 = 0, and 13,
        // which had no balance, gets 4.
        Assert.True(dal.TEMP_UploadDeviceIdAuthorizePoint(new MLBUploadDeviceIdAuthorizePointJsonInfo { DeviceId = Device, FuncNumberPoints = new List<MLBFuncNumberPointJsonInfo> { new MLBFuncNumberPointJsonInfo { FuncNumber = 14, Points = -3 }, new MLBFuncNumberPointJsonInfo { FuncNumber = 13, Points = 4 } } }));
        Assert.Equal(0, Balance(Device, 14));
        Assert.Equal(4, Balance(Device, 13));
        // An upload with no FuncNumberPoints at all returns false.
        Assert.False(dal.TEMP_UploadDeviceIdAuthorizePoint(new MLBUploadDeviceIdAuthorizePointJsonInfo { DeviceId = Device }));
        using (var db = new DBContainer())
        {
            // Once module 14's balance reaches 0, every one of its records is marked expired.
            // Module 13's record, with balance 4, stays unexpired.
            Assert.True(db.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Where(q => q.FuncNumber == 14).All(q => q.IsExpired == IsExpiredEnum.Yes));
            Assert.Equal(IsExpiredEnum.未过期, db.mLBFuncDeviceIdAuthorizeUsageRecordInfos.Single(q => q.FuncNumber == 13).IsExpired);
        }
        // The device has records for two modules but is returned once.
        Assert.Equal(new[] { Device }, dal.GetAllDeviceId());
    }

    [Fact]
    public void FinalTimesFollowTheDevicesArea()
    {
        // The records are 5 for module 14, 2 for module 15 and 9 for module 13.
        dal.AddData(new MLBFuncDeviceIdAuthorizeUsageRecordInfo { DeviceId = Device, FuncNumber = 14, AuthorizationTimes = 5 });
        dal.AddData(new MLBFuncDeviceIdAuthorizeUsageRecordInfo { DeviceId = Device, FuncNumber = 15, AuthorizationTimes = 2 });
        dal.AddData(new MLBFuncDeviceIdAuthorizeUsageRecordInfo { DeviceId = Device, FuncNumber = 13, AuthorizationTimes = 9 });
        // In area "0", modules 14 and 15 add up to China times 5 + 2 = 7, and module 13's 9 goes
        // to points. In area "1", the same 7 goes to abroad times and points stay 0.
        var china = dal.GetFinalPointsTimesByDeviceId(Device, new MLBDeviceFactoryJsonInfo { AreaCode = "0" });
        Assert.Equal(new[] { 7, 9, 0 }, new[] { china.FinalChinaTimes, china.FinalPoints, china.FinalAbroadTimes });
        var abroad = dal.GetFinalPointsTimesByDeviceId(Device, new MLBDeviceFactoryJsonInfo { AreaCode = "1" });
        Assert.Equal(new[] { 0, 0, 7 }, new[] { abroad.FinalChinaTimes, abroad.FinalPoints, abroad.FinalAbroadTimes });
        // An unknown device yields a result with zero counts rather than null.
        Assert.Equal(0, dal.GetFinalPointsTimesByDeviceId("none", new MLBDeviceFactoryJsonInfo { AreaCode = "0" }).FinalChinaTimes);
    }
}
