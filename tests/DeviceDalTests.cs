/*
 * Tests the device data layer: factory records, track uploads, stored IP places, and the region
 * checks that compare a device's factory area code, its IP nation and its tracked country.
 * DeviceDalTestBase adds two seeding helpers. Factory inserts a factory row directly with SQL, and
 * Track uploads a track through the track DAL with a back-dated CreateTime. The IP tests share an
 * MlbWebServiceFixture across their class, and their expected places are the values
 * SaveDeviceIpAddress stores for each address. Most region checks pass or fail on the newest
 * track, so the tests date tracks carefully to pick which one is newest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Dal;
using Model;
using ModelJson;
using Xunit;

/// <summary>
/// Devices: factory records, tracks, IP places and the region checks that compare them.
/// </summary>
public abstract class DeviceDalTestBase : DalTestBase
{
    /// <summary>
    /// The DeviceId is also the row Id, so each device can be seeded only once per test. The serial
    /// is "SN-" plus the id.
    /// </summary>
    protected static void Factory(string deviceId, string areaCode)
    {
        Execute("INSERT INTO MLBDeviceFactoryInfo (Id, CreateTime, UpdateTime, DeviceId, DeviceSN, AreaCode) VALUES (@p0, @p1, @p1, @p0, @p2, @p3)", deviceId, DateTime.Now, "SN-" + deviceId, areaCode);
    }

    /// <summary>
    /// A negative daysAgo dates the track in the future, which makes it newer than any other track
    /// of that device.
    /// </summary>
    protected static void Track(string deviceId, string country, int daysAgo)
    {
        Assert.True(new MLBDeviceTrackTrajectoryInfoDal().MLBUploadDeviceTrackTrajectory(new MLBDeviceTrackTrajectoryInfo { DeviceId = deviceId, Country = country, CreateTime = DateTime.Now.AddDays(-daysAgo) }));
    }
}

public class MLBDeviceAnalysisIPAddressInfoDalTests : DeviceDalTestBase, IClassFixture<MlbWebServiceFixture>
{
    private readonly MLBDeviceAnalysisIPAddressInfoDal dal = new MLBDeviceAnalysisIPAddressInfoDal();

    private bool Save(string deviceId, string ip)
    {
        return dal.SaveDeviceIpAddress(new MLBAnalysisIPAddressAreaParamJsonInfo { DeviceId = deviceId, IPAddress = ip });
    }

    /// <summary>
    /// Builds a registration check with only the device and the reported country filled in.
    /// </summary>
    private static bool Regist(MLBDeviceAnalysisIPAddressInfoDal dal, string deviceId, string country)
    {
        return dal.MLBCheckDeviceAreaAndTrackByRegist(new MLBCheckDeviceAreaAndTrackByRegistParamJsonInfo { DeviceId = deviceId, DeviceTrackInfo = new MLBDeviceTrackTrajectoryInfo { Country = country } });
    }

    [Fact]
    public void IpIsGeolocatedAndStored()
    {
        Assert.True(Save("CN01", "114.114.114.114"));
        Assert.True(Save("HK01", "203.198.7.66"));
        // An address that cannot be placed returns false and stores no row, so only two rows exist
        // below.
        Assert.False(Save("XX01", "192.0.2.1"));
        using (var db = new DbContexts.DBContainer())
        {
            var cn = db.mLBDeviceAnalysisIPAddressInfos.Single(q => q.DeviceId == "CN01");
            // Compares all stored place fields at once as an object array.
            Assert.Equal(new object[] { "114.114.114.114", "中国", "江苏省", "南京市", 320100, 156, "32.0617", "118.7778" },
                new object[] { cn.ip, cn.nation, cn.province, cn.city, cn.adcode, cn.nation_code, cn.lat, cn.lng });
            // 香港, 澳门 and 台湾省 stand as the nation
            Assert.Equal("香港", db.mLBDeviceAnalysisIPAddressInfos.Single(q => q.DeviceId == "HK01").nation);
            Assert.Equal(2, db.mLBDeviceAnalysisIPAddressInfos.Count());
        }
    }

    [Fact]
    public void RegionsMustAgreeBetweenIpTrackAndFactory()
    {
        // CN01 and HK01 have area code 0 and US01 has area code 1.
        Factory("CN01", "0");
        Factory("US01", "1");
        Factory("HK01", "0");
        Save("CN01", "114.114.114.114");
        Save("US01", "8.8.8.8");
        Save("HK01", "203.198.7.66");
        // Registration passes only when the factory area, the IP nation and the reported country
        // agree. CN01 passes with 中国 and fails with another or a blank country.
        Assert.True(Regist(dal, "CN01", "中国"));
        Assert.False(Regist(dal, "CN01", "美国"));
        Assert.False(Regist(dal, "CN01", " "));
        Assert.True(Regist(dal, "US01", "美国"));
        // HK01's IP nation is stored as 香港, so 中国 does not match even though its area code is 0.
        Assert.False(Regist(dal, "HK01", "中国"));
        // no IP record, or no factory record
        Factory("CN02", "0");
        // CN02 has a factory row but no IP row, and CN03 has the reverse. Both fail.
        Assert.False(Regist(dal, "CN02", "中国"));
        Save("CN03", "114.114.114.114");
        Assert.False(Regist(dal, "CN03", "中国"));

        // This check uses the stored tracks instead of a reported country. With no track it fails.
        // Once the newest track, from one day ago, matches the IP nation, it passes, even though
        // an older track does not match.
        Assert.False(dal.MLBCheckDeviceIPAreaTrackFromDB("CN01"));
        Track("CN01", "美国", 2);
        Track("CN01", "中国", 1);
        Assert.True(dal.MLBCheckDeviceIPAreaTrackFromDB("CN01"));
        // For US01 the newest track decides: 中国 from one day ago fails, then 美国 from today passes.
        Track("US01", "中国", 1);
        Assert.False(dal.MLBCheckDeviceIPAreaTrackFromDB("US01"));
        Track("US01", "美国", 0);
        Assert.True(dal.MLBCheckDeviceIPAreaTrackFromDB("US01"));
    }
}

public class MLBDeviceTrackTrajectoryInfoDalTests : DeviceDalTestBase
{
    private readonly MLBDeviceTrackTrajectoryInfoDal dal = new MLBDeviceTrackTrajectoryInfoDal();

    [Fact]
    public void TracksAreUploadedCheckedAndDeleted()
    {
        Track("CN01", "中国", 3);
        // A track can carry a province. The last-country lookup reports 台湾省 as the Country for it.
        Assert.True(dal.MLBUploadDeviceTrackTrajectory(new MLBDeviceTrackTrajectoryInfo { DeviceId = "TW01", Country = "中国", Province = "台湾省", CreateTime = DateTime.Now }));
        Assert.Equal("台湾省", new MLBDeviceFactoryInfoDal().GetLastCountryByDeivceId("TW01").Country);
        // Asks whether the device has a track within the last given days, going by UpdateTime. The
        // upload sets UpdateTime to now despite the 3-day-old CreateTime, so the track counts for
        // 1 day until UpdateTime is moved back 3 days. Then it fails for 1 day and passes for 4.
        Assert.True(dal.CheckDeviceTrackTrajectory("CN01", 1));
        Assert.False(dal.CheckDeviceTrackTrajectory("US01", 30));
        Execute("UPDATE MLBDeviceTrackTrajectoryInfo SET UpdateTime = @p0 WHERE DeviceId = 'CN01'", DateTime.Now.AddDays(-3));
        Assert.False(dal.CheckDeviceTrackTrajectory("CN01", 1));
        Assert.True(dal.CheckDeviceTrackTrajectory("CN01", 4));

        // Seeds an IP record for CN01, dated now, so the first delete below has a row to remove.
        Execute("INSERT INTO MLBDeviceAnalysisIPAddressInfo (Id, CreateTime, UpdateTime, DeviceId, nation, nation_code, adcode) VALUES ('ip1', @p0, @p0, 'CN01', '中国', 156, 0)", DateTime.Now);
        // from midnight 1 day ago: the 3-day-old track stays
        Assert.True(dal.MLBDeleteDeviceTrajectoryIP("CN01", 1));
        // Nothing is left in the same range, so the call returns false.
        Assert.False(dal.MLBDeleteDeviceTrajectoryIP("CN01", 1));
        // A 3-day range reaches the old track. With no tracks left, the last-country lookup gives
        // null.
        Assert.True(dal.MLBDeleteDeviceTrajectoryIP("CN01", 3));
        Assert.Null(new MLBDeviceFactoryInfoDal().GetLastCountryByDeivceId("CN01"));
    }

    [Fact]
    public void AreaChecksAnswerEachOutcome()
    {
        Factory("CN01", "0");
        Factory("US01", "1");
        // Only area code 1 counts as abroad. An unknown device gives false.
        Assert.False(dal.MLBDeviceIsAbroad("CN01"));
        Assert.True(dal.MLBDeviceIsAbroad("US01"));
        Assert.False(dal.MLBDeviceIsAbroad("XX01"));

        // An unknown device gives MLBDeviceIdIllegal, and a known device with no track gives
        // MLBNoDeviceTrackTrajectory.
        Assert.Equal(Tuple.Create(false, ResultValesCodeEnum.MLBDeviceIdIllegal), dal.CheckMLBAreaNoMatch("XX01"));
        Assert.Equal(Tuple.Create(false, ResultValesCodeEnum.MLBNoDeviceTrackTrajectory), dal.CheckMLBAreaNoMatch("CN01"));
        // A track with an empty country counts as no track.
        Track("CN01", "", 0);
        Assert.Equal(Tuple.Create(false, ResultValesCodeEnum.MLBNoDeviceTrackTrajectory), dal.CheckMLBAreaNoMatch("CN01"));
        // The track dated a day ahead is the newest. 中国 matches area code 0.
        Track("CN01", "中国", -1);
        Assert.Equal(Tuple.Create(true, ResultValesCodeEnum.Success), dal.CheckMLBAreaNoMatch("CN01"));
        Track("US01", "中国", 0);
        // For area code 1, a 中国 track does not match, while the newer 日本 track does.
        Assert.Equal(Tuple.Create(false, ResultValesCodeEnum.MLBAreaNoMatch), dal.CheckMLBAreaNoMatch("US01"));
        Track("US01", "日本", -1);
        Assert.Equal(Tuple.Create(true, ResultValesCodeEnum.Success), dal.CheckMLBAreaNoMatch("US01"));
    }
}

public class MLBDeviceAuthorizeEncryptInfoDalTests : DalTestBase
{
    [Fact]
    public void EncryptDataIsAddedUpdatedPagedAndDeleted()
    {
        using (var dal = new MLBDeviceAuthorizeEncryptInfoDal())
        {
            // The DAL's own ReturnResult type, separate from the Common one used elsewhere.
            Assert.Equal(Jalvatia.Common.ReturnResult.成功, dal.AddData(new MLBDeviceAuthorizeEncryptInfo { DeviceId = "DEV01", EncryptData = "AAAA", IsEnable = true }));
            Assert.Equal(Jalvatia.Common.ReturnResult.成功, dal.AddData(new MLBDeviceAuthorizeEncryptInfo { DeviceId = "DEV02", EncryptData = "CCCC", IsEnable = true }));
            Assert.Equal("AAAA", dal.MLBFindDeviceIdEncryptData("DEV01"));
            // Adding an existing DeviceId updates its row instead of adding one: DEV01 keeps a
            // single row, now BBBB and disabled.
            Assert.Equal(Jalvatia.Common.ReturnResult.成功, dal.AddData(new MLBDeviceAuthorizeEncryptInfo { DeviceId = "DEV01", EncryptData = "BBBB", IsEnable = false }));
            // A disabled row gives null, and so does an unknown device.
            Assert.Null(dal.MLBFindDeviceIdEncryptData("DEV01"));
            Assert.Null(dal.MLBFindDeviceIdEncryptData("DEV09"));

            var page = new PageDescriptor { PageCount = 10 };
            // The DeviceId filter ignores case: "dev01" finds DEV01. RowCount counts only the
            // matching rows.
            var dev01 = dal.GetDataByPage(new MLBDeviceAuthorizeEncryptInfo { DeviceId = "dev01" }, page).Single();
            Assert.Equal(new object[] { "BBBB", false, 1 }, new object[] { dev01.EncryptData, dev01.IsEnable, page.RowCount });
            Assert.Equal(2, dal.GetDataByPage(new MLBDeviceAuthorizeEncryptInfo(), page).Count);
            Assert.Equal(Jalvatia.Common.ReturnResult.成功, dal.DeleteDataById(dev01.Id));
            // The second delete of the same Id returns NoData.
            Assert.Equal(Jalvatia.Common.ReturnResult.NoData, dal.DeleteDataById(dev01.Id));
            Assert.Single(dal.GetDataByPage(new MLBDeviceAuthorizeEncryptInfo(), page));
        }
    }
}

public class MLBDeviceFactoryInfoDalTests : DeviceDalTestBase
{
    [Fact]
    public void FactoryRecordsAreUploadedAndFound()
    {
        using (var dal = new MLBDeviceFactoryInfoDal())
        {
            var made = new DateTime(2024, 5, 1, 8, 0, 0);
            Assert.True(dal.UploadDeviceList(new List<MLBDeviceFactoryJsonInfo>
            {
                new MLBDeviceFactoryJsonInfo { DeviceId = "AB0001", DeviceSN = "SN1", AreaCode = "0", CreateTime = made },
                new MLBDeviceFactoryJsonInfo { DeviceId = "AB0002", DeviceSN = "SN2", AreaCode = "1", CreateTime = made }
            }));
            // Uploading an existing DeviceId replaces its serial, area code and CreateTime.
            Assert.True(dal.UploadDeviceList(new List<MLBDeviceFactoryJsonInfo> { new MLBDeviceFactoryJsonInfo { DeviceId = "AB0002", DeviceSN = "SN2b", AreaCode = "0", CreateTime = made.AddDays(1) } }));
            // An empty list returns false.
            Assert.False(dal.UploadDeviceList(new List<MLBDeviceFactoryJsonInfo>()));

            var second = dal.GetDeviceFactoryInfo("AB0002");
            // AreaCodeType follows AreaCode: "0" gives China.
            Assert.Equal(new object[] { "SN2b", "0", made.AddDays(1), Jalvatia.CommonEnums.MLBGoodsAreaCodeEnum.China }, new object[] { second.DeviceSN, second.AreaCode, second.CreateTime, second.AreaCodeType });
            Assert.Null(dal.GetDeviceFactoryInfo("AB0009"));
            Assert.Equal("SN1", dal.TEMP_FindDeviceId("AB0001").DeviceSN);
            // Only the full id matches here; a prefix gives null.
            Assert.Null(dal.TEMP_FindDeviceId("AB"));
            // This lookup matches part of the id, so "AB000" finds both devices.
            Assert.Equal(2, dal.GetAllMLBDeviceFactoryDatasByDeviceId("AB000").Count);
            // Ids with no row are skipped.
            Assert.Equal(new[] { "AB0002" }, dal.GetListByIds(new[] { "AB0002", "AB0009" }).Select(q => q.DeviceId));
            Assert.True(dal.MLBCheckDeviceId("AB0001"));
            // An exact id is required, so a prefix fails.
            Assert.False(dal.MLBCheckDeviceId("AB000"));

            Track("AB0001", "美国", 2);
            Track("AB0001", "中国", 1);
            // The newer track, from one day ago, gives the last country.
            Assert.Equal("中国", dal.GetLastCountryByDeivceId("AB0001").Country);
        }
    }
}

public class MLBDeviceIdAuthorizeUsageRecordInfoDalTests : DalTestBase
{
    [Fact]
    public void UsageRecordsAreAddedAndPagedByDevice()
    {
        using (var dal = new MLBDeviceIdAuthorizeUsageRecordInfoDal())
        {
            var bought = new DateTime(2024, 6, 1, 9, 0, 0);
            // Accepts two record types. The goods record is stored under its
            // ToDealerUserIdOrDeviceId as the DeviceId, and the paging below reads it back as
            // UsageFromBuyPoint, not expired, with its CreateTime.
            Assert.True(dal.AddAuthorizeUsageRecord(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { ToDealerUserIdOrDeviceId = "DEV01", Points = 10, CreateTime = bought, UpdateTime = bought }));
            Assert.True(dal.AddAuthorizeUsageRecord(new MLBDeviceIdAuthorizeUsageRecordInfo { Id = "r2", DeviceId = "DEV01", Points = -3, CreateTime = bought.AddDays(1), UpdateTime = bought.AddDays(1), AuthorizationType = MLBFuncDeviceIdAuthorizeTypeEnum.扣点 }));
            Assert.True(dal.AddAuthorizeUsageRecord(new MLBDeviceIdAuthorizeUsageRecordInfo { Id = "r3", DeviceId = "DEV02", Points = 5, CreateTime = bought, UpdateTime = bought }));

            // Page size 1 for DEV01: index 0 holds the newer record r2 and index 1 the older
            // bought record. RowCount counts both.
            var page = new PageDescriptor { PageCount = 1 };
            var newest = dal.DeviceDetailAllDatas(new MLBDeviceIdAuthorizeUsageRecordInfo { DeviceId = "DEV01" }, page).Single();
            Assert.Equal(new object[] { 2, "r2", -3 }, new object[] { page.RowCount, newest.Id, newest.Points });
            page.PageIndex = 1;
            var first = dal.DeviceDetailAllDatas(new MLBDeviceIdAuthorizeUsageRecordInfo { DeviceId = "DEV01" }, page).Single();
            Assert.Equal(new object[] { 10, MLBFuncDeviceIdAuthorizeTypeEnum.UsageFromBuyPoint, IsExpiredEnum.未过期, bought }, new object[] { first.Points, first.AuthorizationType, first.IsExpired, first.CreateTime });
            page.PageIndex = 0;
            // With no device filter, the range 2024-06-02 to 2024-06-03 catches only r2, created
            // on the 2nd.
            dal.DeviceDetailAllDatas(new MLBDeviceIdAuthorizeUsageRecordInfo { BeginTime = "2024-06-02", EndTime = "2024-06-03" }, page);
            Assert.Equal(1, page.RowCount);
            // With no filter at all, every record of both devices counts.
            dal.DeviceDetailAllDatas(new MLBDeviceIdAuthorizeUsageRecordInfo(), page);
            Assert.Equal(3, page.RowCount);
        }
    }
}

public class MLBDeviceResetPointsLogInfoDalTests : DalTestBase
{
    [Fact]
    public void ResetLogPagesByDevice()
    {
        Execute("INSERT INTO MLBDeviceResetPointsLogInfo (Id, CreateTime, UpdateTime, DeviceId, AreaCode, FinalChinaTimes, FinalPoints, FinalAbroadTimes, OriginalFinalChinaTimes, OriginalFinalPoints, OriginalFinalAbroadTimes, ResetType) VALUES "
            + "('l1', @p0, @p0, 'ABC001', '0', 0, 0, 0, 5, 6, 7, 0), ('l2', @p1, @p1, 'ABC002', '1', -1, 0, 0, 1, 0, 0, 1), ('l3', @p1, @p1, 'XYZ001', '0', 0, 0, 0, 0, 0, 0, 0)",
            new DateTime(2024, 1, 1), new DateTime(2024, 2, 1));
        using (var dal = new MLBDeviceResetPointsLogInfoDal())
        {
            var page = new PageDescriptor { PageCount = 10 };
            // The DeviceId filter ignores case and matches part of the id. "abc" finds ABC002 and
            // ABC001, newest first, and not XYZ001.
            var rows = dal.GetDataByPage(new MLBDeviceResetPointsLogViewJsonInfo { DeviceId = "abc" }, page);
            Assert.Equal(new[] { "ABC002", "ABC001" }, rows.Select(q => q.DeviceId));
            // Stored ResetType 0 reads back as 设备号清零 and 1 as 设备号减点. The Original columns come
            // back as inserted.
            Assert.Equal(new object[] { 5, 6, 7, MLBDeviceResetPointsTypeEnum.设备号清零 }, new object[] { rows[1].OriginalFinalChinaTimes, rows[1].OriginalFinalPoints, rows[1].OriginalFinalAbroadTimes, rows[1].ResetType });
            Assert.Equal(MLBDeviceResetPointsTypeEnum.设备号减点, rows[0].ResetType);
            // The range 2023-12-31 to 2024-01-31 catches only the row from 1 January.
            Assert.Equal(new[] { "ABC001" }, dal.GetDataByPage(new MLBDeviceResetPointsLogViewJsonInfo { BeginTime = "2023-12-31", EndTime = "2024-01-31" }, page).Select(q => q.DeviceId));
            Assert.Equal(3, dal.GetDataByPage(new MLBDeviceResetPointsLogViewJsonInfo(), page).Count);
        }
    }
}
