/*
 * Tests of the resource helper: message lookup in English and Simplified Chinese, the language
 * toggle saved in LocalCulture.txt beside the executable, and relabelling of form controls by
 * their names. The toggle test runs a fixed sequence of calls, each depending on the file content
 * the previous call left, and deletes the file at the end.
 */
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ResourceConfig;
using Xunit;

public class ResourceHelperTests
{
    private static readonly string LocalCulture = Path.Combine(Application.StartupPath, "LocalCulture.txt");

    [Fact]
    public void MessagesComeInBothLanguages()
    {
        var resources = ResourceHelper.GetCurrentCulture(null);
        Assert.Equal("No USB driver is installed", ResourceHelper.getMsg("NoUSBDriveInstalled", resources, new CultureInfo("en-US")));
        Assert.Equal("未安装USB驱动", ResourceHelper.getMsg("NoUSBDriveInstalled", resources, new CultureInfo("zh-CN")));
        // An unknown key returns null rather than throwing.
        Assert.Null(ResourceHelper.getMsg("NoSuchKey", resources, new CultureInfo("en-US")));
    }

    [Fact]
    public void ToggleKeepsTheLanguageInLocalCultureTxt()
    {
        // Passing en-US switches to zh-CN, returns the new culture and writes its name to the
        // file.
        Assert.Equal("zh-CN", ResourceHelper.SetCurrentCulture("en-US").Name);
        Assert.Equal("zh-CN", File.ReadAllText(LocalCulture));
        // With no argument, the language is read back from the file.
        Assert.Equal("zh-CN", ResourceHelper.SetCurrentCulture().Name);
        Assert.Equal("该服务器ID没有数据", ResourceHelper.getMsg("SererIdNotData"));
        Assert.Equal("en-US", ResourceHelper.SetCurrentCulture("zh-CN").Name);
        Assert.Equal("en-US", ResourceHelper.ReadTxtFileContent(LocalCulture));
        Assert.Equal("No data for this server ID", ResourceHelper.getMsg("SererIdNotData"));
        // zh-TW is expected to give zh-CN, and fr-FR to give en-US.
        Assert.Equal("zh-CN", ResourceHelper.SetCurrentCulture(new CultureInfo("zh-TW")).Name);
        Assert.Equal("en-US", ResourceHelper.SetCurrentCulture(new CultureInfo("fr-FR")).Name);
        // A blank value is rejected, and the file keeps its previous content.
        Assert.False(ResourceHelper.WriteTxtFileContent(" ", LocalCulture));
        Assert.Equal("en-US", File.ReadAllText(LocalCulture));
        File.Delete(LocalCulture);
    }

    [Fact]
    public void ControlsTakeTheirTextFromTheirNames()
    {
        Assert.True(new CultureInfo("zh-CN").IsZhCN());
        Assert.False(new CultureInfo("en-US").IsZhCN());
        Assert.Equal(8, new CultureInfo("en-US").LocalTimeByLanguage().Length);
        var form = new Form();
        var panel = new Panel();
        var label = new Label { Name = "EnterCorrenctSererId", Text = "x" };
        var unknown = new Button { Name = "unknownButton", Text = "keep" };
        panel.Controls.Add(label);
        form.Controls.Add(panel);
        form.Controls.Add(unknown);
        // The label sits inside a panel, so this checks that nested controls are relabelled too.
        ResourceHelper.SetControlLanguage(form, ResourceHelper.GetCurrentCulture(null), new CultureInfo("zh-CN"));
        Assert.Equal("请输入正确的服务器ID", label.Text);
        // a name with no text in the resources keeps the control's text
        Assert.Equal("keep", unknown.Text);
    }
}
