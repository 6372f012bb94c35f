/*
 * Exercises five data-access classes against a database: function modules, goods, uploaded files,
 * device upgrades and QR codes. Every class derives from DalTestBase, whose Execute runs raw SQL
 * with @p0, @p1 bound to its extra arguments; it is used to seed rows directly. Most tests add
 * records through the class under test and read them back through its lookups and paged queries. A
 * shared PageDescriptor's PageCount caps the rows returned, and its RowCount is overwritten with
 * the filtered total on each call. The upload test also fetches files from MlbWebService.
 */
using System;
using System.IO;
using System.Linq;
using Common;
using Dal;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;
using Xunit;

public class MLBFuncModuleInfoDalTests : DalTestBase
{
    private readonly MLBFuncModuleInfoDal dal = new MLBFuncModuleInfoDal();

    /// <summary>
    /// AddData returns only a ReturnResult, so the new Id is read back by function number. This
    /// relies on each number being unique within a test.
    /// </summary>
    private string Add(int number, string name, decimal price)
    {
        Assert.Equal(ReturnResult.成功, dal.AddData(new MLBFuncModuleInfo { FuncNumber = number, FuncModuleName = name, IsCharge = MLBFuncModuleIsChargeEnum.Charge, Price = price, DeductionType = DeductionTypeEnum.点数 }));
        return dal.GetModelByFuncNumber(number).Id;
    }

    [Fact]
    public void ModulesAreAddedFoundAndUpdated()
    {
        string id = Add(15, "地址检测", 3);
        Add(13, "Points check", 2);
        Add(20, "Other", 1);
        // CheckFuncNumber is true only for a number already in use.
        Assert.True(dal.CheckFuncNumber(15));
        Assert.False(dal.CheckFuncNumber(16));
        Assert.Equal("地址检测", dal.GetDataById(id).FuncModuleName);
        Assert.Equal(20, dal.GetFuncNumberDataById(20).FuncNumber);
        Assert.Null(dal.GetFuncNumberDataById(21));

        // The update asks for FuncNumber 99, yet the next check expects 15. The number stays
        // fixed, while the name, charge flag, price and deduction type change.
        Assert.Equal(ReturnResult.成功, dal.UpdateDataById(new MLBFuncModuleInfo { Id = id, FuncNumber = 99, FuncModuleName = "地址检测改", IsCharge = MLBFuncModuleIsChargeEnum.Free, Price = 0, DeductionType = DeductionTypeEnum.次数 }));
        var updated = dal.GetDataById(id);
        Assert.Equal(new object[] { "地址检测改", MLBFuncModuleIsChargeEnum.Free, 0m, DeductionTypeEnum.次数, 15 }, new object[] { updated.FuncModuleName, updated.IsCharge, updated.Price, updated.DeductionType, updated.FuncNumber });
        // An unknown id yields NotGet rather than an exception.
        Assert.Equal(ReturnResult.NotGet, dal.UpdateDataById(new MLBFuncModuleInfo { Id = "none" }));

        // GetAllDataByCombox is expected in ascending number order and includes all three modules.
        Assert.Equal(new[] { 13, 15, 20 }, dal.GetAllDataByCombox().Select(q => q.FuncNumber));
        // TEMP_FindAllFuncModuleList returns only 13 and 15 of the three, in no fixed order, hence
        // the sort. It also reflects the updated name.
        Assert.Equal(new[] { 13, 15 }, dal.TEMP_FindAllFuncModuleList().Select(q => q.FuncNumber).OrderBy(q => q));
        Assert.Equal("地址检测改", dal.TEMP_FindAllFuncModuleList().Single(q => q.FuncNumber == 15).FuncModuleName);
    }

    [Fact]
    public void PagesFilterByNumberAndName()
    {
        // SetUpdateTime gives the three modules distinct update times, 1, 2 and 3. Pages are
        // expected newest first, so PageCount 2 yields 15 and 14 while RowCount still counts all
        // 3.
        SetUpdateTime("MLBFuncModuleInfo", Add(13, "Points check", 2), 1);
        SetUpdateTime("MLBFuncModuleInfo", Add(14, "Times check", 2), 2);
        SetUpdateTime("MLBFuncModuleInfo", Add(15, "Address", 3), 3);
        var page = new PageDescriptor { PageCount = 2 };
        Assert.Equal(new[] { 15, 14 }, dal.GetDataByPage(new MLBFuncModuleInfo(), page).Select(q => q.FuncNumber));
        Assert.Equal(3, page.RowCount);
        // "CHECK" matches both "Points check" and "Times check", so the name filter ignores case
        // and matches inside the name.
        Assert.Equal(new[] { 14, 13 }, dal.GetDataByPage(new MLBFuncModuleInfo { FuncModuleName = "CHECK" }, page).Select(q => q.FuncNumber));
        // FuncNumber filters exactly, and RowCount drops to 1 on the same descriptor.
        Assert.Equal(new[] { 14 }, dal.GetDataByPage(new MLBFuncModuleInfo { FuncNumber = 14 }, page).Select(q => q.FuncNumber));
        Assert.Equal(1, page.RowCount);
    }
}

/// <summary>
/// xUnit builds a new instance for each test, so these three goods rows are inserted afresh every
/// time. The row 'deleted' has IsDelete 1.
/// </summary>
public class MLBGoodsInfoDalTests : DalTestBase
{
    public MLBGoodsInfoDalTests()
    {
        Execute("INSERT INTO MLBGoodsInfo (Id, CreateTime, GoodsSn, GoodsName, GoodsEnName, IsDelete, DeductionType, AreaCode) VALUES "
            + "('china', @p0, '001', '国内次数', 'China times', 0, 0, '0'), ('abroad', @p0, '002', '国外次数', 'Abroad times', 0, 0, '1'), ('deleted', @p0, '003', '已删除', 'Deleted', 1, 1, '0')", DateTime.Now);
    }

    [Fact]
    public void EachRankSeesTheGoodsOfItsArea()
    {
        using (var dal = new MLBGoodsInfoDal())
        {
            // AreaCode '0' serves Vip2China and '1' serves Vip2Abroad, while Vip1 sees both.
            Assert.Equal(new[] { "china" }, dal.FindMLBGoodsListByUserRank(UserRankEnum.Vip2China).Select(q => q.GoodsId));
            Assert.Equal(new[] { "abroad" }, dal.FindMLBGoodsListByUserRank(UserRankEnum.Vip2Abroad).Select(q => q.GoodsId));
            Assert.Equal(new[] { "abroad", "china" }, dal.FindMLBGoodsListByUserRank(UserRankEnum.Vip1).Select(q => q.GoodsId).OrderBy(q => q));
            // UserRankEnum.Null also sees both active rows, and Admin's list includes the China
            // row.
            Assert.Equal(2, dal.FindMLBGoodsListByUserRank(UserRankEnum.Null).Count);
            var china = dal.FindMLBGoodsListByUserRank(UserRankEnum.Admin).Single(q => q.GoodsId == "china");
            Assert.Equal(new object[] { "001", "国内次数", "China times", "0" }, new object[] { china.GoodsSn, china.GoodsName, china.GoodsEnName, china.AreaCode });
            // AreaCodeType is derived from the stored AreaCode '1'.
            Assert.Equal(MLBGoodsAreaCodeEnum.Abroad, dal.GetModelById("abroad").AreaCodeType);
            // GetModelById ignores IsDelete, whereas the rank lists and GetAllList leave the
            // deleted row out.
            Assert.Equal("已删除", dal.GetModelById("deleted").GoodsName);
            Assert.Null(dal.GetModelById("none"));
            Assert.Equal(new[] { "abroad", "china" }, dal.GetAllList().Select(q => q.Id).OrderBy(q => q));
        }
    }
}

public class MLBUploadFilesInfoDalTests : DalTestBase, IClassFixture<MlbWebServiceFixture>
{
    private readonly MLBUploadFilesInfoDal dal = new MLBUploadFilesInfoDal();

    /// <summary>
    /// FileAddress is stored with a leading "~", and FindUploadFiles is expected to return it
    /// without that character.
    /// </summary>
    private void Add(UploadFileTypeEnum type, int version, string name)
    {
        Assert.Equal(ReturnResult.成功, dal.AddData(new MLBUploadFilesInfo { FileType = type, Version = version, OriginalName = name, Suffix = ".bin", Size = "16", FileAddress = "~/upload/" + name, Remark = "v" + version }));
    }

    [Fact]
    public void NewestFileAboveTheVersionComesWithTheFirstNasServerThatHasIt()
    {
        // The MCU versions are added out of order (1, 3, 2), so the expected answer 3 shows
        // selection by version, not by insertion.
        Add(UploadFileTypeEnum.MCU, 1, "mcu_v1.bin");
        Add(UploadFileTypeEnum.MCU, 3, "mcu_v3.bin");
        Add(UploadFileTypeEnum.MCU, 2, "mcu_v2.bin");
        Add(UploadFileTypeEnum.IMMO, 9, "immo_v9.bin");
        // The setting lists two NAS base URLs, separated by a comma and space. MlbWebService
        // serves a path under /files/ from the folder "files" beside it.
        Execute("INSERT INTO SysSetInfo (Id, CreateTime, SysKey, SysVal) VALUES ('nas', @p0, @p1, @p2)", DateTime.Now,
            PublicSysSetKeyString.SysSetKey_AllowToSynchronNasServer, "http://127.0.0.1:8090/files/nas1, http://127.0.0.1:8090/files/nas2");
        // Only nas2 gets mcu_v3.bin, under the path appended to the base URL. nas1 lacks it, so
        // FileAddressV2 is expected to name nas2.
        string nas2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files", "nas2", "updata", "WIN-FILESERVER", "D", "lorletia-updata", "upload");
        Directory.CreateDirectory(nas2);
        File.WriteAllText(Path.Combine(nas2, "mcu_v3.bin"), "MCU3");

        // The query runs twice and must return the same file and URL both times.
        for (int i = 0; i < 2; i++)
        {
            var newest = dal.FindUploadFiles(new MLBUploadFilesJsonInfo { FileType = UploadFileTypeEnum.MCU, Version = 1 });
            Assert.Equal(new object[] { 3, "mcu_v3.bin", "/upload/mcu_v3.bin", "v3" }, new object[] { newest.Version, newest.OriginalName, newest.FileAddress, newest.Remark });
            Assert.Equal("http://127.0.0.1:8090/files/nas2/updata/WIN-FILESERVER/D/lorletia-updata/upload/mcu_v3.bin", newest.FileAddressV2);
        }
        // Only strictly newer versions count, so asking from version 3 finds nothing.
        Assert.Null(dal.FindUploadFiles(new MLBUploadFilesJsonInfo { FileType = UploadFileTypeEnum.MCU, Version = 3 }));
        // on no NAS server
        var immo = dal.FindUploadFiles(new MLBUploadFilesJsonInfo { FileType = UploadFileTypeEnum.IMMO, Version = 0 });
        Assert.Equal(9, immo.Version);
        // Version 9 is found even though the query asks from version 0, but no listed server holds
        // immo_v9.bin, so the second address stays null.
        Assert.Null(immo.FileAddressV2);
        // The nas2 folder is removed so that the file does not remain in the shared "files" folder
        // for later runs.
        Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files", "nas2"), true);
    }

    [Fact]
    public void PagesFilterByTypeAndNameAndFilesAreDeleted()
    {
        Add(UploadFileTypeEnum.MCU, 1, "mcu_v1.bin");
        Add(UploadFileTypeEnum.IMMO, 2, "immo_v2.bin");
        var page = new PageDescriptor { PageCount = 10 };
        // UploadFileTypeEnum.Null means no type filter, so both files count.
        Assert.Equal(2, dal.GetDataByPage(new MLBUploadFilesInfo { FileType = UploadFileTypeEnum.Null }, page).Count);
        var immo = dal.GetDataByPage(new MLBUploadFilesInfo { FileType = UploadFileTypeEnum.IMMO }, page).Single();
        Assert.Equal("immo_v2.bin", immo.OriginalName);
        Assert.Equal("mcu_v1.bin", dal.GetDataByPage(new MLBUploadFilesInfo { FileType = UploadFileTypeEnum.Null, OriginalName = "mcu" }, page).Single().OriginalName);
        Assert.Equal(ReturnResult.成功, dal.DeleteDataById(immo.Id));
        // A second delete of the same id reports Error.
        Assert.Equal(ReturnResult.Error, dal.DeleteDataById(immo.Id));
        Assert.Single(dal.GetDataByPage(new MLBUploadFilesInfo { FileType = UploadFileTypeEnum.Null }, page));
    }
}

public class UpgradeDeviceInfoDalTests : DalTestBase
{
    private readonly UpgradeDeviceInfoDal dal = new UpgradeDeviceInfoDal();

    [Fact]
    public void UpgradesAreAddedFoundPagedWithExpressAndRewritten()
    {
        Assert.True(dal.AddMlbUpgradeType0(new HUExpressInfo { DeviceId = "DEV0000000000001", UpgradeType = 0, ExpressName = "SF", ExpressAddress = "Shenzhen", ExpressUsername = "Li", Mobile = "13800000001" }));
        // A type 1 upgrade with no courier fields is still accepted.
        Assert.True(dal.AddMlbUpgradeType0(new HUExpressInfo { DeviceId = "DEV0000000000002", UpgradeType = 1 }));
        var found = dal.FindUpgradeDeviceId("DEV0000000000001");
        // A new record starts at UpgradeStatus 0, and an unknown device yields null.
        Assert.Equal(0, found.UpgradeStatus);
        Assert.Null(dal.FindUpgradeDeviceId("DEV0000000000009"));

        var page = new PageDescriptor { PageCount = 10 };
        // A value of -1 for UpgradeStatus or UpgradeType means no filter on that field.
        var rows = dal.GetDataByPage(new HUUpgradeDeviceJsonInfo { UpgradeStatus = -1, UpgradeType = -1 }, page);
        Assert.Equal(2, page.RowCount);
        var first = rows.Single(q => q.UpgradeDeviceJson.DeviceId == "DEV0000000000001");
        // Each paged row pairs the upgrade record with the courier data passed to
        // AddMlbUpgradeType0.
        Assert.Equal(new[] { "SF", "Shenzhen", "Li" }, new[] { first.ExpressJson.ExpressName, first.ExpressJson.ExpressAddress, first.ExpressJson.ExpressUsername });
        Assert.Equal(new[] { "DEV0000000000002" }, dal.GetDataByPage(new HUUpgradeDeviceJsonInfo { UpgradeStatus = -1, UpgradeType = 1 }, page).Select(q => q.UpgradeDeviceJson.DeviceId));
        // The lower-case device id still matches the stored upper-case one.
        Assert.Equal(new[] { "DEV0000000000001" }, dal.GetDataByPage(new HUUpgradeDeviceJsonInfo { DeviceId = "dev0000000000001", UpgradeStatus = 0, UpgradeType = -1 }, page).Select(q => q.UpgradeDeviceJson.DeviceId));

        // status 2 takes the courier details too
        Assert.True(dal.AddData(new HUUpgradeDeviceExpressJsonInfo
        {
            UpgradeDeviceJson = new HUUpgradeDeviceJsonInfo { DeviceId = "DEV0000000000001", UpgradeStatus = 2, Remark = "sent back" },
            ExpressJson = new HUExpressJsonInfo { ExpressName = "EMS", ExpressNumber = "E123" }
        }));
        var sent = dal.GetDataByPage(new HUUpgradeDeviceJsonInfo { DeviceId = "DEV0000000000001", UpgradeStatus = 2, UpgradeType = -1 }, page).Single();
        // Status 2 stores the remark and the courier name and number, and the courier status is
        // expected to be 1.
        Assert.Equal(new object[] { "sent back", "EMS", "E123", 1 }, new object[] { sent.UpgradeDeviceJson.Remark, sent.ExpressJson.ExpressName, sent.ExpressJson.ExpressNumber, sent.ExpressJson.ExpressStatus });
        // AddData returns false for a device with no upgrade record.
        Assert.False(dal.AddData(new HUUpgradeDeviceExpressJsonInfo { UpgradeDeviceJson = new HUUpgradeDeviceJsonInfo { DeviceId = "DEV0000000000009", UpgradeStatus = 1 } }));

        Assert.True(dal.ReWriteMlbDeviceIdUpgradeData("DEV0000000000002"));
        // Rewriting DEV0000000000002, which already has a record, sets its status to 1.
        Assert.Equal(1, dal.FindUpgradeDeviceId("DEV0000000000002").UpgradeStatus);
        // no upgrade row: only a factory device gets one, already upgraded
        Assert.False(dal.ReWriteMlbDeviceIdUpgradeData("DEV0000000000003"));
        // The factory row is what lets the rewrite create an upgrade record for DEV0000000000003.
        Execute("INSERT INTO MLBDeviceFactoryInfo (Id, CreateTime, UpdateTime, DeviceId, DeviceSN, AreaCode) VALUES ('f3', @p0, @p0, 'DEV0000000000003', 'SN3', '0')", DateTime.Now);
        Assert.True(dal.ReWriteMlbDeviceIdUpgradeData("DEV0000000000003"));
        Assert.Equal(1, dal.FindUpgradeDeviceId("DEV0000000000003").UpgradeStatus);
        // The created record's courier status is also 1.
        Assert.Equal(1, dal.GetDataByPage(new HUUpgradeDeviceJsonInfo { DeviceId = "DEV0000000000003", UpgradeStatus = -1, UpgradeType = -1 }, page).Single().ExpressJson.ExpressStatus);
    }
}

public class WeixinQrCodeInfoDalTests : DalTestBase
{
    [Fact]
    public void QrCodesAreCreatedEditedAndTheNewestPictureIsFound()
    {
        using (var dal = new WeixinQrCodeInfoDal())
        {
            var now = DateTime.Now;
            // Create returns 1 for the one row it adds.
            Assert.Equal(1, dal.Create(new WeixinQrCodeInfo { Id = "old", CreateTime = now.AddDays(-2), UpdateTime = now.AddDays(-2), PicUrlPath = "/qr/old.png" }));
            Assert.Equal(1, dal.Create(new WeixinQrCodeInfo { Id = "new", CreateTime = now.AddDays(-1), UpdateTime = now.AddDays(-1), PicUrlPath = "/qr/new.png" }));
            Assert.Equal(1, dal.Create(new WeixinQrCodeInfo { Id = "gone", CreateTime = now, UpdateTime = now, PicUrlPath = "/qr/gone.png", IsDelete = true }));
            // "gone" has the latest time but is flagged deleted, so the newest picture comes from
            // "new".
            Assert.Equal("/qr/new.png", dal.GetMaxTimePicUrl());
            Assert.Equal("new", dal.GetMaxTimePicUrlData().Id);
            // GetList includes the deleted row.
            Assert.Equal(3, dal.GetList().Count());

            // Editing moves "old"'s times to now, which makes it the newest picture.
            Assert.Equal(1, dal.Edit(new WeixinQrCodeInfo { Id = "old", CreateTime = now, UpdateTime = now, PicUrlPath = "/qr/edited.png" }));
            Assert.Equal("/qr/edited.png", dal.GetById("old").PicUrlPath);
            Assert.Equal("/qr/edited.png", dal.GetMaxTimePicUrl());
            // Editing an unknown id returns 0 instead of throwing.
            Assert.Equal(0, dal.Edit(new WeixinQrCodeInfo { Id = "none" }));

            // EditAllIsDelete clears the delete flag and returns true when a row changed; a second
            // call finds nothing to change and returns false.
            Assert.True(dal.EditAllIsDelete());
            Assert.False(dal.GetById("gone").IsDelete);
            Assert.False(dal.EditAllIsDelete());
        }
    }
}
