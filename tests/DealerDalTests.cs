/*
 * Tests the dealer account data layer against the fresh SQLite database that DalTestBase builds
 * before each test. It covers registration, login by phone or e-mail, audit and rank changes,
 * password reset, deletion with logging, sub-dealer relations and time-limited e-mail codes. The
 * Register helper registers a dealer whose password is built from its mobile number, then reads
 * the account back by phone code and mobile so later calls can use its UserId. Tests that check
 * ordering by update time give each row a distinct UpdateTime with SetUpdateTime, because rows
 * written within one second would tie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dal;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;
using Xunit;

public class MLBDealerUserInfoDalTests : DalTestBase
{
    /// <summary>
    /// xUnit creates a new test class instance for each test, so each test gets its own dal.
    /// </summary>
    private readonly MLBDealerUserInfoDal dal = new MLBDealerUserInfoDal();

    /// <summary>
    /// Registers with phone code 86, password "pw-" plus the mobile, and a fixed LastIp. The
    /// account returned is the one CheckDealerUserStatus finds, so its UserId is the stored one.
    /// </summary>
    private DealerUserJsonInfo Register(string mobile, string nickName, string email)
    {
        Assert.True(dal.RegisterUser(new DealerUserJsonInfo { PhoneCode = "86", Mobile = mobile, NickName = nickName, Password = "pw-" + mobile, EMail = email, LastIp = "127.0.0.1" }));
        return dal.CheckDealerUserStatus(new DealerUserJsonInfo { PhoneCode = "86", Mobile = mobile });
    }

    [Fact]
    public void DealerRegistersLogsInAndIsAudited()
    {
        var a = Register("13800000001", "Alpha", "a@example.com");
        // A new registration starts unaudited and available, with no rank.
        Assert.Equal(new[] { YesNoEnum.Unaudited, YesNoEnum.Available }, new[] { a.IsValidated, a.IsEnabled });
        Assert.Equal(UserRankEnum.Null, a.UserRank);
        // The stored password is the Md5Encrypt result of the plain password, not the plain text.
        Assert.Equal(EncryptString.Md5Encrypt("pw-13800000001"), dal.GetModelByUserId(a.UserId).Password);

        Assert.Equal(a.UserId, dal.DealerLogin(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000001", Password = "pw-13800000001" }).UserId);
        Assert.Null(dal.DealerLogin(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000001", Password = "wrong" }));
        // Login matches phone code and mobile together, so the same number under another phone
        // code fails.
        Assert.Null(dal.DealerLogin(new DealerUserJsonInfo { PhoneCode = "1", Mobile = "13800000001", Password = "pw-13800000001" }));
        Assert.Equal("Alpha", dal.DealerLoginByEmail(new DealerUserJsonInfo { EMail = "a@example.com", Password = "pw-13800000001" }).NickName);
        Assert.Null(dal.DealerLoginByEmail(new DealerUserJsonInfo { EMail = "a@example.com", Password = "wrong" }));
        Assert.Equal(a.UserId, dal.CheckDealerUserStatusByEmail(new DealerUserJsonInfo { EMail = "a@example.com" }).UserId);
        // An unregistered number gives null.
        Assert.Null(dal.CheckDealerUserStatus(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "19900000000" }));

        Assert.True(dal.MLBFindUserByMobile(new UserMobileSmsCodeJsonInfo { PhoneCode = "86", Mobile = "13800000001" }));
        // The lookup also needs the phone code to match.
        Assert.False(dal.MLBFindUserByMobile(new UserMobileSmsCodeJsonInfo { PhoneCode = "852", Mobile = "13800000001" }));
        Assert.True(dal.MLBFindUserByEmail(new UserMobileSmsCodeJsonInfo { EMail = "a@example.com" }));
        Assert.False(dal.MLBFindUserByEmail(new UserMobileSmsCodeJsonInfo { EMail = "b@example.com" }));

        // UpdateDealerUserVIP with Validated moves the account from the unaudited list to the
        // audited list. The two lists expose the same key as UserId and as Id respectively.
        Assert.Equal(new[] { a.UserId }, dal.FindUnauditedDealerUserList().Select(q => q.UserId));
        Assert.Empty(dal.FindAuditedDealerUserList());
        Assert.True(dal.UpdateDealerUserVIP(new DealerUserJsonInfo { UserId = a.UserId, IsValidated = YesNoEnum.Validated, IsEnabled = YesNoEnum.Available, UserRank = UserRankEnum.Vip1, LastIp = "10.0.0.9" }));
        Assert.Empty(dal.FindUnauditedDealerUserList());
        Assert.Equal(new[] { a.UserId }, dal.FindAuditedDealerUserList().Select(q => q.Id));
        // An unknown UserId returns false.
        Assert.False(dal.UpdateDealerUserVIP(new DealerUserJsonInfo { UserId = "none" }));
    }

    [Fact]
    public void NewPasswordReplacesTheOldOne()
    {
        Register("13800000002", "Beta", "b@example.com");
        // The account is found by phone code and mobile. The new LastIp is stored with the
        // password, as checked below.
        Assert.True(dal.SetDealerUserNewPassword(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000002", Password = "new", LastIp = "10.0.0.2" }));
        Assert.Null(dal.DealerLogin(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000002", Password = "pw-13800000002" }));
        Assert.NotNull(dal.DealerLogin(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000002", Password = "new" }));
        Assert.Equal("10.0.0.2", dal.GetModelByUserId(dal.CheckDealerUserStatus(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000002" }).UserId).LastIp);
        // An unregistered number returns false.
        Assert.False(dal.SetDealerUserNewPassword(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "19900000000", Password = "new" }));
    }

    [Fact]
    public void ValidatedListsLeaveOutTheAskerAndTheAdmin()
    {
        // Four dealers: a and b are validated at Vip2China, admin is raised to Admin through
        // UpdateDealerUserInfo, and the fourth stays unaudited.
        var a = Register("13800000001", "Alpha", null);
        var b = Register("13800000002", "Beta", null);
        var admin = Register("13800000003", "Admin", null);
        var unaudited = Register("13800000004", "Delta", null);
        foreach (var user in new[] { a, b })
        {
            dal.UpdateDealerUserVIP(new DealerUserJsonInfo { UserId = user.UserId, IsValidated = YesNoEnum.Validated, IsEnabled = YesNoEnum.Available, UserRank = UserRankEnum.Vip2China });
        }
        Assert.Equal(ReturnResult.成功, dal.UpdateDealerUserInfo(new MLBDealerUserInfo { Id = admin.UserId, IsValidated = YesNoEnum.Validated, IsEnabled = YesNoEnum.Available, UserRank = UserRankEnum.Admin }));
        Assert.Equal(ReturnResult.失败, dal.UpdateDealerUserInfo(new MLBDealerUserInfo { Id = "none" }));
        // Only b gets a wallet row, keyed by the Deale device type and b's UserId, which the V2
        // list picks up.
        Execute("INSERT INTO MLBFinalPointsTimesInfo (Id, CreateTime, UpdateTime, DealeDeviceType, DealerUserIdOrDeviceId, FinalChinaTimes, FinalAbroadTimes, FinalPoints, WalletEncryptedDatas) VALUES ('f1', @p0, @p0, @p1, @p2, 0, 0, 0, 'WALLET-B')",
            DateTime.Now, (int)DealeDeviceTypeEnum.Deale, b.UserId);

        // Asked by a, the list leaves out a itself and the unaudited dealer, and returns b then
        // admin.
        Assert.Equal(new[] { b.UserId, admin.UserId }, dal.FindDealerUserValidatedList(a.UserId).Select(q => q.UserId));
        // V2 asked by a also leaves out admin, so only b remains.
        var v2 = dal.FindDealerUserValidatedListV2(a.UserId).Single();
        Assert.Equal(b.UserId, v2.UserId);
        Assert.Equal("WALLET-B", v2.WalletEncryptedData);
        // UserRankName carries the rank's encrypted value, not the enum name.
        Assert.Equal(UserRankEnum.Vip2China.GetUserRankEncryptValue(), v2.UserRankName);
        // Asked by b, the only entry is a, which has no wallet row, so the field is null.
        Assert.Null(dal.FindDealerUserValidatedListV2(b.UserId).Single().WalletEncryptedData);
        // Admin rank puts a dealer in the admin list and keeps it out of the plain audited list
        // below.
        Assert.Equal(new[] { admin.UserId }, dal.FindAuditedAdminDealerUserList().Select(q => q.Id));
        Assert.Equal(new[] { a.UserId, b.UserId }.OrderBy(q => q), dal.FindAuditedDealerUserList().Select(q => q.Id).OrderBy(q => q));
        // Lookup by ids ignores audit state and skips ids that do not exist.
        Assert.Equal(new[] { b.UserId, unaudited.UserId }.OrderBy(q => q), dal.GetDealerUserListByIds(new List<string> { b.UserId, unaudited.UserId, "none" }).Select(q => q.Id).OrderBy(q => q));
    }

    [Fact]
    public void PagesFilterOnlyByTheFieldsGiven()
    {
        // Mobiles end in 1 to 5, and ids[i] holds the (i+1)th. The 2nd and 4th are named Even2 and
        // Even4, the rest Odd.
        var ids = Enumerable.Range(1, 5).Select(i => Register("1380000000" + i, i % 2 == 0 ? "Even" + i : "Odd" + i, null).UserId).ToList();
        for (int i = 0; i < 5; i++)
        {
            // ids[i] gets an UpdateTime i minutes ahead, so ids[4] is the newest and ids[0] the
            // oldest.
            SetUpdateTime("MLBDealerUserInfo", ids[i], i);
        }
        // PageCount is the page size and PageIndex starts at 0. RowCount is filled with the total
        // number of matches. With size 2, index 2 holds only the fifth row.
        var page = new PageDescriptor { PageCount = 2, PageIndex = 0 };
        var first = dal.GetDataByPage(new MLBDealerUserInfo(), page);
        Assert.Equal(5, page.RowCount);
        // newest update first
        Assert.Equal(new[] { ids[4], ids[3] }, first.Select(q => q.Id));
        page.PageIndex = 2;
        Assert.Equal(new[] { ids[0] }, dal.GetDataByPage(new MLBDealerUserInfo(), page).Select(q => q.Id));

        page.PageIndex = 0;
        // The nickname filter ignores case and matches part of the name: "even" finds Even2 and
        // Even4.
        Assert.Equal(2, dal.GetDataByPage(new MLBDealerUserInfo { NickName = "even" }, page).Count);
        Assert.Equal(2, page.RowCount);
        // The mobile filter matches part of the number; "03" occurs only in the third mobile.
        Assert.Equal(new[] { ids[2] }, dal.GetDataByPage(new MLBDealerUserInfo { Mobile = "03" }, page).Select(q => q.Id));
        Assert.Equal(new[] { ids[1] }, dal.GetDataByPage(new MLBDealerUserInfo { Id = ids[1] }, page).Select(q => q.Id));
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        // A range from yesterday to today keeps all five rows created today.
        dal.GetDataByPage(new MLBDealerUserInfo { BeginTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), EndTime = today }, page);
        Assert.Equal(5, page.RowCount);
        // A range ending yesterday finds none.
        dal.GetDataByPage(new MLBDealerUserInfo { BeginTime = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd"), EndTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") }, page);
        Assert.Equal(0, page.RowCount);
        // only one bound: no time filter
        dal.GetDataByPage(new MLBDealerUserInfo { BeginTime = today }, page);
        Assert.Equal(5, page.RowCount);
    }

    [Fact]
    public void DealersAreDestroyedWithTheirPasswordOrDeletedById()
    {
        var a = Register("13800000001", "Alpha", null);
        var b = Register("13800000002", "Beta", null);
        // A MemoryAppender collects log4net events during the deletes so the test can read their
        // text.
        var log = new log4net.Appender.MemoryAppender();
        log4net.Config.BasicConfigurator.Configure(log);
        // A wrong password returns false and leaves the account in place.
        Assert.False(dal.DestroyDealerUserInfo(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000001", Password = "wrong" }));
        Assert.True(dal.DestroyDealerUserInfo(new DealerUserJsonInfo { PhoneCode = "86", Mobile = "13800000001", Password = "pw-13800000001" }));
        Assert.Null(dal.GetModelByUserId(a.UserId));
        Assert.Equal(ReturnResult.成功, dal.DeleteDataById(b.UserId));
        // The second delete of the same Id finds nothing and returns 失败.
        Assert.Equal(ReturnResult.失败, dal.DeleteDataById(b.UserId));
        // the log names the deleted users, with no password hash or phone number
        Assert.Equal(2, log.GetEvents().Count(q => q.RenderedMessage.Contains(a.UserId) || q.RenderedMessage.Contains(b.UserId)));
        Assert.DoesNotContain(log.GetEvents(), q => q.RenderedMessage.Contains(EncryptString.Md5Encrypt("pw-13800000001")) || q.RenderedMessage.Contains("13800000002"));
        // Removes the appender so it does not keep collecting events after this test.
        log4net.LogManager.ResetConfiguration();
    }
}

public class MLBDealerUserRelationInfoDalTests : DalTestBase
{
    [Fact]
    public void SubDealersAreAddedAndRemovedToMatchTheList()
    {
        using (var dal = new MLBDealerUserRelationInfoDal())
        {
            // A dealer with no relations gives an empty SubUserIds list, not null.
            Assert.Empty(dal.GetDealerRelation("A").SubUserIds);
            Assert.True(dal.UpdateDealerRelation(new DealerUserRelationUpdateJsonInfo { UserId = "A", SubUserIds = new List<string> { "B", "C" } }));
            Assert.Equal(new[] { "B", "C" }, dal.GetDealerRelation("A").SubUserIds.OrderBy(q => q));
            // Updating A from B, C to C, D removes B, adds D and keeps C.
            Assert.True(dal.UpdateDealerRelation(new DealerUserRelationUpdateJsonInfo { UserId = "A", SubUserIds = new List<string> { "C", "D" } }));
            var relation = dal.GetDealerRelation("A");
            Assert.Equal("A", relation.UserId);
            Assert.Equal(new[] { "C", "D" }, relation.SubUserIds.OrderBy(q => q));
            // nothing to change
            Assert.False(dal.UpdateDealerRelation(new DealerUserRelationUpdateJsonInfo { UserId = "A", SubUserIds = new List<string> { "D", "C" } }));
            // Relations go one way: C, a sub-dealer of A, has none of its own.
            Assert.Empty(dal.GetDealerRelation("C").SubUserIds);
        }
    }
}

public class MLBEMailCodeInfoDalTests : DalTestBase
{
    [Fact]
    public void OnlyACodeYoungerThanTheMinutesIsFound()
    {
        using (var dal = new MLBEMailCodeInfoDal())
        {
            // a code asked for two minutes ago, then a new one: the new one counts
            Execute("INSERT INTO MLBEMailCodeInfo (Id, CreateTime, UpdateTime, EMail, Code) VALUES ('older', @p0, @p0, 'a@example.com', '111111')", DateTime.Now.AddMinutes(-2));
            // AddData stamps the new code with the current time.
            Assert.True(dal.AddData("a@example.com", "123456"));
            Execute("INSERT INTO MLBEMailCodeInfo (Id, CreateTime, UpdateTime, EMail, Code) VALUES ('old', @p0, @p0, 'b@example.com', '654321')", DateTime.Now.AddMinutes(-10));
            // Within 5 minutes, the code just added wins over the one from two minutes ago.
            Assert.Equal("123456", dal.GetCodeByEmail("a@example.com", 5));
            // The 10-minute-old code is outside a 5-minute window but inside a 15-minute one.
            Assert.Null(dal.GetCodeByEmail("b@example.com", 5));
            Assert.Equal("654321", dal.GetCodeByEmail("b@example.com", 15));
            Assert.Null(dal.GetCodeByEmail("c@example.com", 15));
        }
    }
}
