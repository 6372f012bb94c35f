/*
 * Tests the goods authorization data class, which moves amounts between admin, dealers and devices
 * and keeps one balance row per receiver. Each row holds three counters: China times, points and
 * abroad times. A transfer writes a usage record, adds to the receiver's counters and, when a
 * dealer sends, takes the amount from the sender's. In the cases shown, a device receiver also
 * gets a device usage record. Area and rank decide whether a transfer happens at all. A refused
 * call still returns 成功 but saves neither a record nor a balance row. The constructor seeds five
 * dealers, one factory device per area and three goods rows for the lookup checks.
 */
using System;
using System.Linq;
using Common;
using Dal;
using DbContexts;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;
using Xunit;

/// <summary>
/// Goods points and times handed from admin to dealers, between dealers, to devices and by the
/// upload job; each goods is for China ("0") or abroad ("1"), counted in times or points.
/// </summary>
public class MLBAuthorizeGoodsPointsTimesUsageRecordInfoDalTests : PointsDalTestBase
{
    private readonly MLBAuthorizeGoodsPointsTimesUsageRecordInfoDal dal = new MLBAuthorizeGoodsPointsTimesUsageRecordInfoDal();
    /// <summary>
    /// The goods objects differ only in area code and deduction type. Times goods add to China or
    /// abroad times by area, while points goods add to points whatever their area.
    /// </summary>
    private readonly MLBGoodsInfo chinaTimes = new MLBGoodsInfo { Id = "chinaTimes", AreaCode = "0", DeductionType = DeductionTypeEnum.次数 };
    private readonly MLBGoodsInfo abroadTimes = new MLBGoodsInfo { Id = "abroadTimes", AreaCode = "1", DeductionType = DeductionTypeEnum.次数 };
    private readonly MLBGoodsInfo chinaPoints = new MLBGoodsInfo { Id = "chinaPoints", AreaCode = "0", DeductionType = DeductionTypeEnum.点数 };
    private readonly DealerUserJsonInfo admin = new DealerUserJsonInfo { UserId = "admin" };
    /// <summary>
    /// Device ids for the two factory rows the constructor adds, one per area.
    /// </summary>
    private const string China = "CN00000000000001";
    private const string Abroad = "US00000000000001";

    public MLBAuthorizeGoodsPointsTimesUsageRecordInfoDalTests()
    {
        // Ranks decide what a dealer can receive. In the tests, vip2 (Vip2China) is refused abroad
        // goods, vip3 (Vip2Abroad) is refused China goods, and vip1 takes both.
        Dealer("admin", UserRankEnum.Admin, YesNoEnum.Validated);
        Dealer("vip1", UserRankEnum.Vip1, YesNoEnum.Validated);
        Dealer("vip2", UserRankEnum.Vip2China, YesNoEnum.Validated);
        Dealer("vip3", UserRankEnum.Vip2Abroad, YesNoEnum.Validated);
        // The dealer "new" is unaudited and has no rank. Together with admin, it is left out of
        // InitAllMLBDealerUser.
        Dealer("new", UserRankEnum.Null, YesNoEnum.Unaudited);
        Factory(China, "0");
        Factory(Abroad, "1");
        // g3 is marked deleted, so InitAllMLBGoods returns only g2 and g1, in that order.
        Execute("INSERT INTO MLBGoodsInfo (Id, CreateTime, GoodsSn, GoodsName, IsDelete, DeductionType, AreaCode) VALUES ('g1', @p0, '001', 'A', 0, 0, '0'), ('g2', @p0, '003', 'B', 0, 0, '1'), ('g3', @p0, '002', 'C', 1, 0, '1')", DateTime.Now);
    }

    private static void Dealer(string id, UserRankEnum rank, YesNoEnum validated)
    {
        Execute("INSERT INTO MLBDealerUserInfo (Id, CreateTime, UpdateTime, RegTime, LastTime, LastLogin, VisitCount, Flag, IsValidated, IsEnabled, UserRank, NickName) VALUES (@p0, @p1, @p1, @p1, @p1, @p1, 0, 0, @p2, @p3, @p4, @p0)",
            id, DateTime.Now, (int)validated, (int)YesNoEnum.Available, (int)rank);
    }

    private static S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo Points(int points)
    {
        return new S_DealerUserAuthorizeDeviceIdGoodsPointsTimesGoodsListJsonInfo { Points = points };
    }

    /// <summary>
    /// Returns null when no balance row exists. This separates a refused transfer, which leaves no
    /// row, from one that left a row of zeros.
    /// </summary>
    private static int[] Counts(string id)
    {
        using (var db = new DBContainer())
        {
            var row = db.mLBFinalPointsTimesInfos.SingleOrDefault(q => q.DealerUserIdOrDeviceId == id);
            return row == null ? null : new[] { row.FinalChinaTimes, row.FinalPoints, row.FinalAbroadTimes };
        }
    }

    /// <summary>
    /// Counts every usage record, so an unchanged count shows that a refused call wrote nothing.
    /// </summary>
    private static int Records()
    {
        using (var db = new DBContainer())
        {
            return db.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Count();
        }
    }

    [Fact]
    public void AdminGivesADealerTimesAndTheDealerGivesThemToADevice()
    {
        Assert.Equal(ReturnResult.成功, dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(chinaTimes, "vip1", Points(10), admin, "W-VIP1"));
        Assert.Equal(new[] { 10, 0, 0 }, Counts("vip1"));
        // Dealer to device: vip1 keeps 10 - 4 = 6 and the device gets 4. Each row takes the wallet
        // data passed for it, and vip1's new value replaces W-VIP1.
        Assert.Equal(ReturnResult.成功, dal.DealerUserAuthorizeDeviceIdGoodsPointsTimes(chinaTimes, China, Points(4), new DealerUserJsonInfo { UserId = "vip1" }, "W-VIP1b", "W-CN"));
        Assert.Equal(new[] { 6, 0, 0 }, Counts("vip1"));
        Assert.Equal(new[] { 4, 0, 0 }, Counts(China));
        Assert.Equal("W-CN", Stored(China).WalletEncryptedDatas);
        Assert.Equal("W-VIP1b", Stored("vip1").WalletEncryptedDatas);
        using (var db = new DBContainer())
        {
            var given = db.mLBAuthorizeGoodsPointsTimesUsageRecordInfos.Single(q => q.ToDealerUserIdOrDeviceId == China);
            // The record keeps the dealer-sent amount as a negative number and copies the sender,
            // the goods id and the goods' area.
            Assert.Equal(new object[] { -4, "vip1", "chinaTimes", "0" }, new object[] { given.Points, given.FromDealerUserId, given.GoodsId, given.AreaCode });
            // The device-side usage record holds the same amount as a positive 4.
            Assert.Equal(4, db.mLBDeviceIdAuthorizeUsageRecordInfos.Single(q => q.DeviceId == China).Points);
        }
        // nothing stops a balance going below zero
        Assert.Equal(ReturnResult.成功, dal.DealerUserAuthorizeDeviceIdGoodsPointsTimes(chinaTimes, China, Points(8), new DealerUserJsonInfo { UserId = "vip1" }, "W", "W"));
        // vip1 goes 6 - 8 = -2, and the device goes 4 + 8 = 12.
        Assert.Equal(new[] { -2, 0, 0 }, Counts("vip1"));
        Assert.Equal(new[] { 12, 0, 0 }, Counts(China));
    }

    [Fact]
    public void GoodsReachOnlyTheirAreaAndTheRanksThatTakeIt()
    {
        dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(chinaTimes, "vip1", Points(10), admin, "W");
        dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(abroadTimes, "vip1", Points(10), admin, "W");
        dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(chinaPoints, "vip2", Points(7), admin, "W");
        dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(new MLBGoodsInfo { Id = "abroadPoints", AreaCode = "1", DeductionType = DeductionTypeEnum.点数 }, "vip1", Points(3), admin, "W");
        // vip1 gets 10 China times, 10 abroad times and 3 points. The abroad points goods lands in
        // the single points counter, just as China points do for vip2.
        Assert.Equal(new[] { 10, 3, 10 }, Counts("vip1"));
        Assert.Equal(new[] { 0, 7, 0 }, Counts("vip2"));
        // rank 2-abroad takes no China goods, 2-China no abroad goods: 成功, and nothing saved
        int records = Records();
        Assert.Equal(ReturnResult.成功, dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(chinaTimes, "vip3", Points(5), admin, "W"));
        Assert.Equal(ReturnResult.成功, dal.DealerUserAuthorizeDealerUserGoodsPointsTimes(abroadTimes, "vip2", Points(5), new DealerUserJsonInfo { UserId = "vip1" }, "W", "W"));
        Assert.Equal(ReturnResult.成功, dal.DealerUserAuthorizeDeviceIdGoodsPointsTimes(chinaTimes, Abroad, Points(5), new DealerUserJsonInfo { UserId = "vip1" }, "W", "W"));
        Assert.Equal(ReturnResult.成功, dal.AdminUserAuthorizeDeviceIdGoodsPointsTimes(abroadTimes, China, Points(5), admin, "W"));
        Assert.Equal(records, Records());
        // The refused calls left no balance row at all, either for vip3 or for the abroad device.
        Assert.Null(Counts("vip3"));
        Assert.Null(Counts(Abroad));

        // Abroad times pass from vip1 to vip3: vip3 gets 4, vip1's abroad times drop 10 - 4 = 6,
        // and the other counters are untouched.
        Assert.Equal(ReturnResult.成功, dal.DealerUserAuthorizeDealerUserGoodsPointsTimes(abroadTimes, "vip3", Points(4), new DealerUserJsonInfo { UserId = "vip1" }, "W-FROM", "W-TO"));
        Assert.Equal(new[] { 0, 0, 4 }, Counts("vip3"));
        Assert.Equal(new[] { 10, 3, 6 }, Counts("vip1"));
        // vip2 already held 7 points, and the 3 China times are added beside them.
        Assert.Equal(ReturnResult.成功, dal.DealerUserAuthorizeDealerUserGoodsPointsTimes(chinaTimes, "vip2", Points(3), new DealerUserJsonInfo { UserId = "vip1" }, "W", "W"));
        Assert.Equal(new[] { 3, 7, 0 }, Counts("vip2"));
        Assert.Equal(ReturnResult.成功, dal.AdminUserAuthorizeDeviceIdGoodsPointsTimes(abroadTimes, Abroad, Points(5), admin, "W-US"));
        Assert.Equal(new[] { 0, 0, 5 }, Counts(Abroad));
        // Points goods reach the area "0" device, and the 2 land in points, not in China times.
        Assert.Equal(ReturnResult.成功, dal.AdminUserAuthorizeDeviceIdGoodsPointsTimes(chinaPoints, China, Points(2), admin, "W-CN"));
        Assert.Equal(new[] { 0, 2, 0 }, Counts(China));
    }

    [Fact]
    public void TheUploadJobAuthorizesDevicesOnce()
    {
        // The upload job sends under a fixed sender id taken from PublicSysSetKeyString.
        var job = new DealerUserJsonInfo { UserId = PublicSysSetKeyString.SysSetKey_FromDealerUserId_UploadJobToDeviceId };
        var asked = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { GoodsId = "chinaTimes", ToDealerUserIdOrDeviceId = China };
        Assert.False(dal.CheckUploadJobToDeviceIdIsAuthorize(asked));
        Assert.Equal(ReturnResult.成功, dal.JobAuthorizeDeviceIdGoodsPointsTimes(chinaTimes, China, Points(3), job, "W-CN"));
        // The check is keyed on goods id and device. After the job sends chinaTimes to China it
        // turns true for that pair, while abroadTimes to China stays false.
        Assert.True(dal.CheckUploadJobToDeviceIdIsAuthorize(asked));
        Assert.False(dal.CheckUploadJobToDeviceIdIsAuthorize(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { GoodsId = "abroadTimes", ToDealerUserIdOrDeviceId = China }));
        Assert.Equal(new[] { 3, 0, 0 }, Counts(China));
        // China goods for the abroad device is refused like any other area mismatch: the call
        // returns 成功 and no balance row appears.
        Assert.Equal(ReturnResult.成功, dal.JobAuthorizeDeviceIdGoodsPointsTimes(chinaTimes, Abroad, Points(3), job, "W"));
        Assert.Null(Counts(Abroad));

        // V3 takes a prepared record plus the goods. It adds the record's 6 abroad times to the
        // abroad device and stores the record's wallet data.
        Assert.Equal(ReturnResult.成功, dal.AddDealerOrDeviceIdDataV3(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { FromDealerUserId = job.UserId, GoodsId = "abroadTimes", ToDealerUserIdOrDeviceId = Abroad, Points = 6, WalletEncryptedDatas = "W-V3" }, abroadTimes));
        Assert.Equal(new[] { 0, 0, 6 }, Counts(Abroad));
        Assert.Equal("W-V3", Stored(Abroad).WalletEncryptedDatas);
        Assert.True(dal.CheckUploadJobToDeviceIdIsAuthorize(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { GoodsId = "abroadTimes", ToDealerUserIdOrDeviceId = Abroad }));
        // a blank wallet keeps the stored one
        Assert.Equal(ReturnResult.成功, dal.AddDealerOrDeviceIdDataV3(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { GoodsId = "abroadTimes", ToDealerUserIdOrDeviceId = Abroad, Points = 1 }, abroadTimes));
        // One more time gives 6 + 1 = 7, and the blank wallet leaves W-V3 in place.
        Assert.Equal(new object[] { 7, "W-V3" }, new object[] { Stored(Abroad).FinalAbroadTimes, Stored(Abroad).WalletEncryptedDatas });
        using (var db = new DBContainer())
        {
            // There are three device usage records: one for the job transfer to China and one for
            // each V3 call. The refused job call wrote none.
            Assert.Equal(3, db.mLBDeviceIdAuthorizeUsageRecordInfos.Count(q => q.DeviceId == Abroad || q.DeviceId == China));
        }
    }

    [Fact]
    public void RecordsAddToDealerOrDeviceBalances()
    {
        var first = new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { FromDealerUserId = "admin", GoodsId = "chinaTimes", ToDealerUserIdOrDeviceId = China, Points = 3 };
        // AddDealerOrDeviceIdData fills in the record passed to it. The area code and deduction
        // type come from the goods, and the authorization type comes from the first argument.
        Assert.Equal(ReturnResult.成功, dal.AddDealerOrDeviceIdData(AuthorizationGoodsPointsTimesTypeEnum.手动给设备号权限, DealeDeviceTypeEnum.Device, first, chinaTimes));
        Assert.Equal(new object[] { "0", DeductionTypeEnum.次数, AuthorizationGoodsPointsTimesTypeEnum.手动给设备号权限 }, new object[] { first.AreaCode, first.DeductionType, first.AuthorizationType });
        // A record with no sender still adds: 3 + 2 = 5.
        Assert.Equal(ReturnResult.成功, dal.AddDealerOrDeviceIdData(AuthorizationGoodsPointsTimesTypeEnum.手动给设备号权限, DealeDeviceTypeEnum.Device, new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { ToDealerUserIdOrDeviceId = China, Points = 2 }, chinaTimes));
        Assert.Equal(new[] { 5, 0, 0 }, Counts(China));
        // China times for an abroad device add nothing
        dal.AddDealerOrDeviceIdData(AuthorizationGoodsPointsTimesTypeEnum.手动给设备号权限, DealeDeviceTypeEnum.Device, new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { ToDealerUserIdOrDeviceId = Abroad, Points = 2 }, chinaTimes);
        // Unlike the refused transfers above, this path leaves a balance row of zeros for the
        // abroad device instead of no row.
        Assert.Equal(new[] { 0, 0, 0 }, Counts(Abroad));

        var added = dal.AddDealerOrDeviceIdDataV2(AuthorizationGoodsPointsTimesTypeEnum.手动给经销商权限, DealeDeviceTypeEnum.Deale, new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { FromDealerUserId = "admin", ToDealerUserIdOrDeviceId = "vip3", Points = 4 }, abroadTimes);
        // V2 returns the result, a flag and the receiver's balance row. The flag is true on the
        // first call for vip3.
        Assert.Equal(new object[] { ReturnResult.成功, true, 4, DealeDeviceTypeEnum.Deale }, new object[] { added.Item1, added.Item2, added.Item3.FinalAbroadTimes, added.Item3.DealeDeviceType });
        var again = dal.AddDealerOrDeviceIdDataV2(AuthorizationGoodsPointsTimesTypeEnum.手动给经销商权限, DealeDeviceTypeEnum.Deale, new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { ToDealerUserIdOrDeviceId = "vip3", Points = 1 }, abroadTimes);
        // On this second call for vip3 the flag is false, and the balance is 4 + 1 = 5.
        Assert.Equal(new object[] { false, 5 }, new object[] { again.Item2, again.Item3.FinalAbroadTimes });
        // abroad times reach no 2-China dealer
        dal.AddDealerOrDeviceIdDataV2(AuthorizationGoodsPointsTimesTypeEnum.手动给经销商权限, DealeDeviceTypeEnum.Deale, new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { ToDealerUserIdOrDeviceId = "vip2", Points = 1 }, abroadTimes);
        // Here too a refused call leaves vip2 a zero row rather than none.
        Assert.Equal(new[] { 0, 0, 0 }, Counts("vip2"));
    }

    [Fact]
    public void RecordsArePagedByEachFilterAndDealersSeeWhatTheyGaveAndGot()
    {
        // Four records: admin to vip1 (10 China times), vip1 to vip2 (3), vip2 to the China device
        // (2), and admin to vip3 (1 abroad time).
        dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(chinaTimes, "vip1", Points(10), admin, "W");
        dal.DealerUserAuthorizeDealerUserGoodsPointsTimes(chinaTimes, "vip2", Points(3), new DealerUserJsonInfo { UserId = "vip1" }, "W", "W");
        dal.DealerUserAuthorizeDeviceIdGoodsPointsTimes(chinaTimes, China, Points(2), new DealerUserJsonInfo { UserId = "vip2" }, "W", "W");
        dal.AdminUserAuthorizeDealerUserGoodsPointsTimes(abroadTimes, "vip3", Points(1), admin, "W");

        var page = new PageDescriptor { PageCount = 10 };
        // 无选择 applies no type filter, so all four records come back. The goods filter keeps the
        // three chinaTimes records, and the 手动给经销商权限 type keeps the two admin grants.
        Assert.Equal(4, dal.GetDataByPage(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.无选择 }, page).Count);
        Assert.Equal(3, dal.GetDataByPage(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.无选择, GoodsId = "chinaTimes" }, page).Count);
        Assert.Equal(2, dal.GetDataByPage(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.手动给经销商权限 }, page).Count);
        Assert.Equal("vip2", dal.GetDataByPage(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.无选择, FromDealerUserId = "vip2" }, page).Single().FromDealerUserId);
        // Dealer-sent records hold negative amounts, so the 3 that vip2 received reads -3.
        // RowCount reflects the most recent query.
        Assert.Equal(-3, dal.GetDataByPage(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.无选择, ToDealerUserIdOrDeviceId = "vip2" }, page).Single().Points);
        Assert.Equal(1, page.RowCount);
        // DealerDetailAllDatas matches the dealer as sender or as receiver. vip2 received -3 and
        // sent -2, while vip1 received the admin's positive 10 and sent -3.
        var fromOrTo = dal.DealerDetailAllDatas(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.无选择, FromDealerUserId = "vip2" }, page);
        Assert.Equal(new[] { -3, -2 }, fromOrTo.Select(q => q.Points).OrderBy(q => q));
        Assert.Equal(new[] { -3, 10 }, dal.DealerDetailAllDatas(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.无选择, FromDealerUserId = "vip1" }, page).Select(q => q.Points).OrderBy(q => q));
        // With the 派发给经销商 type, only vip1's dealer-to-dealer record remains.
        Assert.Equal("vip2", dal.DealerDetailAllDatas(new MLBAuthorizeGoodsPointsTimesUsageRecordInfo { AuthorizationType = AuthorizationGoodsPointsTimesTypeEnum.派发给经销商, FromDealerUserId = "vip1" }, page).Single().ToDealerUserIdOrDeviceId);

        Assert.Equal(new[] { "vip1", "vip2", "vip3" }, dal.InitAllMLBDealerUser().Select(q => q.Id).OrderBy(q => q));
        Assert.Equal(new[] { "g2", "g1" }, dal.InitAllMLBGoods().Select(q => q.Id));
    }
}
