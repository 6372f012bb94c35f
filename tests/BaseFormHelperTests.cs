/*
 * Checks three UI-side helpers: building SendTypeEnum frames, the key-press filter on
 * KeyPressEventArgs, and saving and reading update.config. The config test writes its file in
 * Application.StartupPath and removes it at the end.
 */
using System.IO;
using System.Windows.Forms;
using Common;
using WindowsFormsBaseClass;
using Xunit;

public class BaseFormHelperTests
{
    [Fact]
    public void FramesCarryHeaderTypeDataAndCheckByte()
    {
        // With no data, and likewise with null, the frame is 0xAA 0xBB, the type byte, and a check
        // byte equal to the type alone.
        Assert.Equal(new byte[] { 0xAA, 0xBB, 0x21, 0x21 }, SendTypeEnum.Type21.InitSendData().ToArray());
        Assert.Equal(new byte[] { 0xAA, 0xBB, 0x21, 0x21 }, SendTypeEnum.Type21.InitSendData(null).ToArray());
        // 0x21 + 0xF0 + 0x10 = 0x121: only the low byte is kept
        Assert.Equal(new byte[] { 0xAA, 0xBB, 0x21, 0xF0, 0x10, 0x21 },
            SendTypeEnum.Type21.InitSendData(new byte[] { 0xF0, 0x10 }).ToArray());
    }

    [Fact]
    public void OnlyDigitsAndBackspaceAreTyped()
    {
        var digit = new KeyPressEventArgs('7');
        var letter = new KeyPressEventArgs('a');
        var backspace = new KeyPressEventArgs((char)8);
        digit.CheckInsertIsNumber();
        letter.CheckInsertIsNumber();
        backspace.CheckInsertIsNumber();
        // Handled true swallows the key. The letter sets it, while the digit and backspace (char
        // 8) leave it false.
        Assert.False(digit.Handled);
        Assert.True(letter.Handled);
        Assert.False(backspace.Handled);
    }

    [Fact]
    public void UpdateConfigKeepsVersionAddressSizeAndPort()
    {
        string path = Path.Combine(Application.StartupPath, "update.config");
        // The test starts from a file that holds only Ver=1, so the save must overwrite an
        // existing key as well as add new ones.
        File.WriteAllText(path, "<configuration><appSettings><add key=\"Ver\" value=\"1\" /></appSettings></configuration>");
        ((byte)5).SaveXmlConfig("http://127.0.0.1/app.bin", "", "COM4");
        Assert.Equal("5", path.ReadXmlConfigValue("Ver"));
        Assert.Equal("http://127.0.0.1/app.bin", path.ReadXmlConfigValue("Url"));
        // An empty size string leaves no FileSize entry, so reading it returns null.
        Assert.Null(path.ReadXmlConfigValue("FileSize"));
        "COM9".SaveXmlConfigBycomPort();
        // The port-only save replaces the COM4 given to SaveXmlConfig earlier.
        Assert.Equal("COM9", path.ReadXmlConfigValue("Port"));
        File.Delete(path);
    }
}
