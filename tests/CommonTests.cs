/*
 * Exercises the helper extension methods in Common, one group per test: two VIN checkers of
 * different strictness, string conversions, day-range time helpers, the appSettings XML reader and
 * writer, and code-to-text lookups. Each test feeds fixed inputs and compares exact outputs, so
 * the expected values record each helper's format. The XML test works on a temporary file that it
 * creates and deletes itself. The time test first clears any default thread culture left by
 * another test, then parses and formats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Common;
using Xunit;

public class CommonTests
{
    [Fact]
    public void VinChecksAcceptAValidVinAndRejectWrongOnes()
    {
        Assert.True("1M8GDM9AXKP042788".checkVIN());
        Assert.True("1M8GDM9AXKP042788".CheckVin());
        // The two checkers differ on case: checkVIN accepts the lower-case form of the valid VIN
        // and CheckVin rejects it.
        Assert.True("1m8gdm9axkp042788".checkVIN());
        Assert.False("1m8gdm9axkp042788".CheckVin());
        // wrong check digit
        Assert.False("1M8GDM9A1KP042788".checkVIN());
        Assert.False("1M8GDM9A1KP042788".CheckVin());
        // O, I and Q are not VIN letters
        Assert.False("1M8GDM9AXKO042788".checkVIN());
        Assert.False("1M8GDM9AXKI042788".checkVIN());
        Assert.False("1M8GDM9AXKQ042788".CheckVin());
        // all the same: the check digit fits, only CheckVin refuses it
        Assert.True("11111111111111111".checkVIN());
        Assert.False("11111111111111111".CheckVin());
        // Sixteen characters, one short of a VIN's 17, fails.
        Assert.False("1M8GDM9AXKP04278".checkVIN());
        // Both calls on a null string return false rather than throw. Calling an extension method
        // on a null receiver is legal in C#.
        Assert.False(((string)null).checkVIN());
        Assert.False(((string)null).CheckVin());
    }

    [Fact]
    public void StringHelpersGiveTheirResults()
    {
        // GenerateMD5 returns the hash as 32 upper-case hex digits.
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", "abc".GenerateMD5());
        // The two lengths are those of a GUID written with hyphens (36) and without them (32).
        Assert.Equal(36, StringHelper.NewId().Length);
        Assert.Equal(32, StringHelper.NewGuidString().Length);
        Assert.Equal("0007", "7".PadLeftZero(4));
        Assert.Equal("005", 5.PadLeftZero(3));
        // The space does not count against zero: "0 00" is zero and "010" is not.
        Assert.True("0 00".CheckStringIsZero());
        Assert.False("010".CheckStringIsZero());
        // The input holds literal backslash sequences, not control characters. The quotes, the \r
        // and \n pairs and the lone backslash all go, leaving ABCD.
        Assert.Equal("ABCD", "\"AB\\r\\nC\\D\"".ReplaceUploadKeyList());
        Assert.Equal(new List<int> { 1, 22 }, new List<string> { "1", "22" }.StringListToIntList());
        Assert.Equal(12, "12".StringToInt());
        // The port name is taken from inside the parentheses of the device description.
        Assert.Equal("COM6", "USB-SERIAL CH340 (COM6)".ConvertCh340Port());
        Assert.Equal("好！\r\n再见！", "好！ 再见！".ReplaceNullToRN());
        // GetCurrentCulture with null supplies the resource set. MessageBoxShow reads the zh-CN
        // text from it and appends Environment.NewLine.
        var resources = ResourceConfig.ResourceHelper.GetCurrentCulture(null);
        Assert.Equal("请确认信息后点击确定" + Environment.NewLine,
            StringHelper.MessageBoxShow(resources, new CultureInfo("zh-CN")));
    }

    [Fact]
    public void TimeHelperGivesDayRangesAndFormats()
    {
        CultureInfo.DefaultThreadCurrentCulture = null;
        var time = new DateTime(2024, 3, 5, 13, 45, 10);
        // Both helpers take a DateTime or a date string and bound its whole day: the begin is
        // midnight and the end is 23:59:59 of the same date.
        Assert.Equal(new DateTime(2024, 3, 5), time.StringToSelectBeginTime());
        Assert.Equal(new DateTime(2024, 3, 5, 23, 59, 59), time.StringToSelectEndTime());
        Assert.Equal(new DateTime(2024, 3, 31, 23, 59, 59), "2024-03-31 08:00:00".StringToSelectEndTime());
        Assert.Equal(new DateTime(2024, 3, 31), "2024-03-31 08:00:00".StringToSelectBeginTime());
        // The Sqlite variants give the same bounds as yyyy-MM-dd HH:mm:ss strings.
        Assert.Equal("2024-03-05 00:00:00", "2024-03-05 13:45:10".StringToSqliteSelectBeginTime());
        Assert.Equal("2024-03-05 23:59:59", "2024-03-05 13:45:10".StringToSqliteSelectEndTime());
        // Adds 3 seconds, so 13:45:10 becomes 13:45:13, written in the ...T...Z form with the hour
        // unchanged.
        Assert.Equal("2024-03-05T13:45:13Z", time.ConvertAliTimeAddSeconds());
        // Adds 3 days, so the 5th becomes the 8th and the time stays the same.
        Assert.Equal("2024-03-08T13:45:10Z", time.ConvertAliTimeAddDays());
    }

    [Fact]
    public void XmlHelperReadsUpdatesAndAddsAppSettings()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "<configuration><appSettings><add key=\"Port\" value=\"COM1\" /></appSettings></configuration>");
        Assert.Equal("COM1", path.ReadXmlConfigValue("Port"));
        // A key that is not present reads as null.
        Assert.Null(path.ReadXmlConfigValue("Ver"));
        path.WriteXmlConfigValue("Port", "COM3");
        // Writing an existing key replaces its value. Writing an absent key adds a new entry, as
        // the reads below show.
        path.WriteXmlConfigValue("Ver", "7");
        Assert.Equal("COM3", path.ReadXmlConfigValue("Port"));
        Assert.Equal("7", path.ReadXmlConfigValue("Ver"));
        File.Delete(path);
    }

    [Fact]
    public void CodesTurnIntoTheirTexts()
    {
        Assert.Equal("经销商升级", 1.ConvertUpgradeTypeName());
        // A code with no name gives null.
        Assert.Null(3.ConvertUpgradeTypeName());
        Assert.Equal("厂家寄出", 1.ConvertExpressStatusName());
        Assert.Equal("升级成功", 1.ConvertUpgradeStatusName());
        Assert.Equal("中国大陆", "0".ConvertAreaCodeName());
        // Matching is on the exact string: "0" has a name and "00" does not.
        Assert.Null("00".ConvertAreaCodeName());
        var items = PublicViewDatasHelper.InitBootTypeComboBoxValue();
        // Two items in MLB, MQB order. Values holds the display text and Keys the enum member.
        Assert.Equal(new[] { "MLB", "MQB" }, items.ConvertAll(a => a.Values));
        Assert.Equal(ServiceIdCommondTypeEnum.MQB, items[1].Keys);
    }
}
