/*
 * Calls the library's extension methods for server CS codes, app updates, HTTP images and files,
 * CH340 driver detection and installation, and card-reader decryption. The network calls are
 * answered by the web service that MlbWebServiceFixture runs on port 8090. Messages come from the
 * resource manager in the culture passed in, so English texts are asserted under en-US and a
 * Chinese one under zh-CN. Files are written to fresh temp folders or to the test's base folder
 * and deleted again afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common;
using ResourceConfig;
using WindowsFormsBaseClass;
using Xunit;

/// <summary>
/// The library jobs that need the web service, WMI or the card reader, against their stand-ins.
/// </summary>
public class LibraryServiceTests : IClassFixture<MlbWebServiceFixture>
{
    private const string Files = "http://127.0.0.1:8090/files/";
    private static readonly System.Resources.ResourceManager Resources = ResourceHelper.GetCurrentCulture(null);
    private static readonly CultureInfo En = new CultureInfo("en-US");

    [Fact]
    public void CsCodeComesFromTheServerForAKnownServiceId()
    {
        var known = "SID0001".GetServerCsCode(Resources, En);
        Assert.True(known.Item1);
        Assert.Equal("CS8A41F2C907D35B6E", known.Item3.CsCode);
        // A one-space id gets the same message as an empty one, so blank ids count as no id.
        Assert.Equal("Please enter a correct server ID", " ".GetServerCsCode(Resources, En).Item2);
        Assert.Equal("No data for this server ID", "SID9999".GetServerCsCode(Resources, En).Item2);
        // known, but with an empty CsCode
        Assert.False("SID0002".GetServerCsCode(Resources, En).Item1);

        // The MLB variant returns its value in Item3 as a plain string rather than inside an info
        // object.
        Assert.Equal("4D4C42314B45593030303030303031", "SID0001".GetMLBServerCsCode(Resources, En).Item3);
        Assert.Equal("No data for this server ID", "SID9999".GetMLBServerCsCode(Resources, En).Item2);
        Assert.Equal("Please enter a correct server ID", "".GetMLBServerCsCode(Resources, En).Item2);
    }

    [Fact]
    public void CsCodeV2TakesThe32CharactersAfterTheHeadOfA38CharacterValue()
    {
        var v2 = "SID0001".GetMLBServerCsCodeV2(Resources, En);
        // A 38-character stored value yields the 32 characters after its head, with no message.
        // SID0002's value is too short, so the call fails with the no-data message.
        Assert.Equal(new Tuple<bool, string, string>(true, null, "0123456789ABCDEF0123456789ABCDEF"), v2);
        var shortValue = "SID0002".GetMLBServerCsCodeV2(Resources, En);
        Assert.False(shortValue.Item1);
        Assert.Equal("No data for this server ID", shortValue.Item2);
        Assert.False("SID9999".GetMLBServerCsCodeV2(Resources, En).Item1);
    }

    [Fact]
    public void NewestAppIsOfferedOnlyWhenNewer()
    {
        // Version 2 is offered app_v3.bin. The "16" matches the 16-byte body of that file, read at
        // the end of the HTTP test. Version 3 is not older, so nothing is offered.
        Assert.Equal(new Tuple<bool, string, string>(true, Files + "app_v3.bin", "16"), ((byte)2).CheckMaxAppBin());
        Assert.False(((byte)3).CheckMaxAppBin().Item1);
    }

    [Fact]
    public void ImagesAndFilesComeOverHttp()
    {
        Assert.True((Files + "logo.png").CheckImageUrlIsOk());
        Assert.False((Files + "missing.png").CheckImageUrlIsOk());
        // nothing listens on port 1: not OK, and no exception
        Assert.False("http://127.0.0.1:1/logo.png".CheckImageUrlIsOk());
        // each check closes its response, so more checks than a host's two connections all end
        Assert.True(Task.Run(() => Enumerable.Range(0, 4).All(i => (Files + "logo.png").CheckImageUrlIsOk())).Wait(20000));
        // The folder does not exist yet, so SaveImageToLocal must create it. The path ends in a
        // separator because file names are appended to it directly.
        string folder = Path.Combine(Path.GetTempPath(), "weixin" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        (Files + "logo.png").SaveImageToLocal(folder, "qr.png");
        using (var saved = Image.FromFile(folder + "qr.png"))
        {
            Assert.Equal(new Size(24, 16), saved.Size);
        }
        // a failed check leaves no file behind
        (Files + "missing.png").SaveImageToLocal(folder, "qr.png");
        Assert.False(File.Exists(folder + "qr.png"));
        (Files + "logo.png").DownLoadImage(folder + "down.png");
        // The downloaded file is byte-for-byte the logo.png in the files folder next to the test
        // binaries.
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files", "logo.png")), File.ReadAllBytes(folder + "down.png"));
        Directory.Delete(folder, true);
        Assert.Equal(24, (Files + "logo.png").GetImageFromUrl().Width);
        Assert.Equal("MLB-APP-BIN-V3\r\n", System.Text.Encoding.ASCII.GetString((Files + "app_v3.bin").ReadNetFileByte()));
        // Unlike CheckImageUrlIsOk, ReadNetFileByte lets a missing file surface as an exception.
        Assert.ThrowsAny<Exception>(() => (Files + "missing.bin").ReadNetFileByte());
    }

    [Fact]
    public void Ch340IsFoundWithItsComPort()
    {
        // The names written here decide what the driver helpers report. With two CH340 lines, the
        // first port, COM6, is returned.
        string names = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PnPEntityNames.txt");
        File.WriteAllLines(names, new[] { "PCI Express Root Port", "USB-SERIAL CH340 (COM6)", "USB-SERIAL CH340 (COM7)" });
        Assert.Equal(new Tuple<bool, string, string>(true, null, "COM6"), SystemDriverHelper.CheckDriverByCh341(Resources, En));
        Assert.True(SystemDriverHelper.IsExistCheckDriverByCh341());
        Assert.True("".IsExistCheckDriver());

        // too short a name counts for IsExistCheckDriver only
        File.WriteAllLines(names, new[] { "PCI Express Root Port", "CH340 (COM1)" });
        Assert.Equal(new Tuple<bool, string, string>(false, "未安装USB驱动", null),
            SystemDriverHelper.CheckDriverByCh341(Resources, new CultureInfo("zh-CN")));
        Assert.False(SystemDriverHelper.IsExistCheckDriverByCh341());
        Assert.True("".IsExistCheckDriver());
        File.Delete(names);
    }

    [Fact]
    public void DriverInstallerIsStarted()
    {
        string folder = Path.Combine(Path.GetTempPath(), "ch341" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string installer = Path.Combine(folder, "SETUP.sh");
        File.WriteAllText(installer, "#!/bin/sh\necho installed > \"$(dirname \"$0\")/done.txt\"\n");
        // The script must be executable for LoadCh341Driver to start it. When run, it writes
        // done.txt beside itself.
        Process.Start("chmod", "+x " + installer).WaitForExit();
        installer.LoadCh341Driver();
        string done = Path.Combine(folder, "done.txt");
        // The installer runs on its own, so the test polls for its output for up to 50 × 100 ms =
        // 5 s.
        for (int i = 0; i < 50 && !File.Exists(done); i++)
        {
            Thread.Sleep(100);
        }
        Assert.True(File.Exists(done));
        // a missing installer starts nothing
        Path.Combine(folder, "missing.sh").LoadCh341Driver();
        Directory.Delete(folder, true);
    }

    [Fact]
    public void CardReaderGivesTheFirstTwoBytesOfTheDecryptedRandom()
    {
        string key = "2B7E151628AED2A6ABF7158809CF4F3C";
        string random = "3AD77BB40D7A3660A89ECAF32466EF97";
        byte[] expected;
        // The expected value is computed independently: AES with the given key, in ECB mode with
        // no padding, decrypts the 16-byte random block, and its first two bytes are taken as
        // upper-case hex.
        using (var aes = Aes.Create())
        {
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = Enumerable.Range(0, 16).Select(i => Convert.ToByte(key.Substring(i * 2, 2), 16)).ToArray();
            byte[] block = Enumerable.Range(0, 16).Select(i => Convert.ToByte(random.Substring(i * 2, 2), 16)).ToArray();
            expected = aes.CreateDecryptor().TransformFinalBlock(block, 0, 16);
        }
        // The random is passed as four space-separated groups, and the spaces do not change the
        // result.
        Assert.Equal(expected[0].ToString("X2") + expected[1].ToString("X2"), KeyToolAES86Helper.MlbDecryptByRandom(key, "1", "3AD77BB4 0D7A3660 A89ECAF3 2466EF97"));
        // A 31-character key is not a whole number of bytes and yields null.
        Assert.Null(KeyToolAES86Helper.MlbDecryptByRandom(key.Substring(1), "1", random));
    }
}
