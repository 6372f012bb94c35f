/*
 * Translates the text of a Windows Forms control tree from an embedded resource table, and keeps
 * the chosen culture in LocalCulture.txt next to the executable. The parameterless path reads that
 * file on each lookup and falls back to the thread culture when the file is missing or blank. It
 * forces the thread culture to zh-CN or en-US and builds a fresh ResourceManager for every string.
 * The overloads that take a ResourceManager and CultureInfo use what the caller passes and leave
 * the thread alone. The SetCurrentCulture overloads with an argument pick zh-CN or en-US and write
 * the choice to the file, so later reads see it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace ResourceConfig
{
    /// <summary>
    /// Every member is static and there are no fields; all state lives in the thread culture and in
    /// the culture file.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// 设置所有控件的语言
        /// </summary>
        /// <param name="control"></param>
        public static void SetControlLanguage(Control control)
        {
            // formName is set only when this control is itself a form; inside containers it stays
            // null.
            string formName = null;

            // Only a direct Form subclass matches, because the check reads the immediate base
            // type's name; a form deriving from another custom form, or a plain Form instance,
            // keeps its title.
            if (control.GetType().BaseType.Name == "Form")
            {
                formName = control.Name;
                // A lookup exception makes getMsg return the key, so the title becomes the form's
                // Name; only a null result keeps the old title.
                control.Text = getMsg(control.Name) ?? control.Text;
            }

            for (int i = 0; i < control.Controls.Count; i++)
            {
                // Matching is on the exact runtime type name, so a class derived from Button or
                // Panel falls through the switch and is left untouched, its children included.
                string controlType = control.Controls[i].GetType().Name;

                switch (controlType)
                {
                    case "Label":
                    case "Button":
                    case "CheckBox":
                    case "LinkLabel":
                        // The key is the child's own Name, so a control named lblTitle reads the
                        // same entry whatever form it sits on.
                        control.Controls[i].Text = getMsg(formName, control.Controls[i]);
                        break;

                    case "Panel":
                        SetControlLanguage(control.Controls[i]);
                        break;
                    case "SplitContainer":
                        // A SplitContainer is not a Panel by type name, so its two SplitterPanels
                        // are walked explicitly.
                        SplitContainer spl = (SplitContainer)control.Controls[i];
                        SetControlLanguage(spl.Panel1);
                        SetControlLanguage(spl.Panel2);
                        break;
                    case "GroupBox":
                        GroupBox gb = (GroupBox)control.Controls[i];
                        // The group caption is translated before its children are walked.
                        gb.Text = getMsg(formName, gb);
                        SetControlLanguage(gb);
                        break;

                    case "TabControl":
                        TabControl tbc = (TabControl)control.Controls[i];
                        for (int j = 0; j < tbc.TabCount; j++)
                        {
                            // Tab page keys join form and page name: on form Form1 a page tabMain
                            // looks up Form1tabMain, but a tab control nested in a panel has a
                            // null formName, so the key is just tabMain.
                            tbc.TabPages[j].Text = getMsg(formName + tbc.TabPages[j].Name) ?? tbc.TabPages[j].Text;
                            SetControlLanguage(tbc.TabPages[j]);
                        }
                        break;
                }
            }
        }
        #region 获取字符串
        /// <summary>
        /// 获取当前语言环境帮助方法
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public static string getMsg(string strId)
        {
            string strValue = null;
            // GetCurrentCulture runs before its argument GetCultureInfo. With no culture file and
            // an OS culture of zh-TW, the thread is first switched to en-US, and the lookup then
            // also uses en-US.
            try
            {
                // GetString returns null for a missing key rather than throwing, so the fallback
                // below applies only when the lookup itself fails; the callers that set control
                // text keep the text for a null.
                strValue = GetCurrentCulture().GetString(strId, GetCultureInfo());//取指定语言环境的string
            }
            catch
            {
                // Any failure returns the key itself. Examples are a culture name in the file that
                // .NET does not recognise, or resources that cannot be found.
                strValue = strId;
            }
            return strValue;
        }

        /// <summary>
        /// 根据需要返回指定语言环境
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="formName"></param>
        /// <returns></returns>
        private static string getMsg(string formName, Control ctl)
        {
            string strValue = null;
            try
            {
                // Both the missing-key and the failure path keep the control's current text.
                strValue = GetCurrentCulture().GetString(ctl.Name, GetCultureInfo()) ?? ctl.Text;
            }
            catch
            {
                // When the lookup fails or the name has no entry, the control keeps its current text.
                strValue = ctl.Text;
            }
            return strValue;
        }
        #endregion
        /// <summary>
        /// 获取资源文件
        /// </summary>
        /// <returns></returns>
        public static ResourceManager GetCurrentCulture()
        {

            // Every lookup through this method overwrites the thread's CurrentCulture, which
            // drives number and date formatting, not CurrentUICulture.
            Thread.CurrentThread.CurrentCulture = SetCurrentCulture();
            // The base name must match the embedded resource's qualified name in the executing
            // assembly; otherwise GetString throws MissingManifestResourceException, which the
            // getMsg callers catch.
            return new ResourceManager("ResourceConfig.Resource.Resource1"
                                , Assembly.GetExecutingAssembly());
        }
        /// <summary>
        /// 设置当前资源文件的语言环境
        /// </summary>
        /// <returns></returns>
        public static CultureInfo SetCurrentCulture()
        {
            CultureInfo cultureInfo = null;
            // Any culture other than exactly zh-CN, including zh-TW, maps to en-US here; the
            // app-setting list used by IsZhCN plays no part.
            if ("zh-CN".Equals(GetOSCurrentCultureName()))
            {
                cultureInfo = new CultureInfo("zh-CN");
            }
            else {
                cultureInfo = new CultureInfo("en-US");
            }

            return cultureInfo;
        }
        /// <summary>
        /// 获取操作系统区域语言
        /// </summary>
        /// <returns></returns>
        public static string GetOSCurrentCultureName()
        {
            // This returns the culture saved in the local file when one exists, and the thread
            // culture otherwise.
            return GetCultureInfo().Name;
        }

        /// <summary>
        /// 获取CultureInfo
        /// </summary>
        /// <returns></returns>
        public static CultureInfo GetCultureInfo()
        {
            return GetCultureInfoFromLocal();//返回本地文件存储最近一次更换的区域语言，程序初始化为操作系统区域语言
        }
        /// <summary>
        /// 获取存储最新语言信息的本地Txt文件地址
        /// </summary>
        /// <returns></returns>
        private static string GetLocalCultureFileAddress()
        {
            // The file sits in the executable's folder, so the saving overloads need write access
            // there.
            return Application.StartupPath + "\\LocalCulture.txt";
        }

        private static CultureInfo GetCultureInfoFromLocal()
        {
            CultureInfo cultureInfo = null;
            string path = GetLocalCultureFileAddress();
            if (!string.IsNullOrWhiteSpace(path))
            {
                string cultureTxt = ReadTxtFileContent(path);
                if (!string.IsNullOrWhiteSpace(cultureTxt))
                {
                    // The file text is used verbatim as a culture name; a name .NET does not
                    // recognise makes the constructor throw, and callers outside getMsg see that
                    // exception.
                    cultureInfo = new CultureInfo(cultureTxt);
                }
                else
                {
                    // An empty or missing file falls back to the thread culture, which earlier
                    // GetCurrentCulture calls may already have set to zh-CN or en-US.
                    cultureInfo = Thread.CurrentThread.CurrentCulture;
                }
            }
            else
            {
                cultureInfo = Thread.CurrentThread.CurrentCulture;
            }
            return cultureInfo;
        }

        /// <summary>
        /// 读取TXT文件
        /// </summary>
        /// <param name="path"> 文件名+地址</param>
        /// <returns></returns>
        public static string ReadTxtFileContent(string path)
        {
            string strContent = null;
            if (string.IsNullOrWhiteSpace(path))
            {
                // A blank path or a missing file yields null, which GetCultureInfoFromLocal treats
                // like an empty file.
                return strContent;
            }
            if (!File.Exists(path))
            {
                return strContent;
            }
            // The whole file is returned untrimmed, so a trailing line break added by hand becomes
            // part of the culture name.
            using (var stream = new StreamReader(path, System.Text.Encoding.UTF8))
            {
                strContent = stream.ReadToEnd();
            }
            return strContent;
        }

        #region 设置所有控件的语言
        /// <summary>
        /// 设置所有控件的语言
        /// </summary>
        /// <param name="control"></param>
        public static void SetControlLanguage(Control control, ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            // This overload walks the tree like the parameterless one, but uses the caller's
            // manager and culture, never changes the thread culture, and also handles
            // DataGridView.
            string formName = null;

            if (control.GetType().BaseType.Name == "Form")
            {
                formName = control.Name;
                control.Text = getMsg(control.Name, resourceManager, cultureInfo) ?? control.Text;
            }

            for (int i = 0; i < control.Controls.Count; i++)
            {
                string controlType = control.Controls[i].GetType().Name;

                switch (controlType)
                {
                    case "Label":
                    case "Button":
                    case "CheckBox":
                    case "LinkLabel":
                        control.Controls[i].Text = getMsg(formName, control.Controls[i], resourceManager, cultureInfo);
                        break;

                    case "Panel":
                        SetControlLanguage(control.Controls[i], resourceManager, cultureInfo);
                        break;
                    case "SplitContainer":
                        SplitContainer spl = (SplitContainer)control.Controls[i];
                        SetControlLanguage(spl.Panel1, resourceManager, cultureInfo);
                        SetControlLanguage(spl.Panel2, resourceManager, cultureInfo);
                        break;
                    case "GroupBox":
                        GroupBox gb = (GroupBox)control.Controls[i];
                        gb.Text = getMsg(formName, gb, resourceManager, cultureInfo);
                        SetControlLanguage(gb, resourceManager, cultureInfo);
                        break;

                    case "TabControl":
                        TabControl tbc = (TabControl)control.Controls[i];
                        for (int j = 0; j < tbc.TabCount; j++)
                        {
                            tbc.TabPages[j].Text = getMsg(formName + tbc.TabPages[j].Name, resourceManager, cultureInfo) ?? tbc.TabPages[j].Text;
                            SetControlLanguage(tbc.TabPages[j], resourceManager, cultureInfo);
                        }
                        break;
                    case "DataGridView":
                        // Only column header texts change, keyed by column Name with no form
                        // prefix; the grid's own child controls are not walked.
                        DataGridView dataGridView = (DataGridView)control.Controls[i];
                        for (int j = 0; j < dataGridView.Columns.Count; j++)
                        {
                            // A failed lookup returns the column Name, which then becomes the
                            // header; only a null result keeps the old header.
                            dataGridView.Columns[j].HeaderText = getMsg(dataGridView.Columns[j].Name, resourceManager, cultureInfo) ?? dataGridView.Columns[j].HeaderText;
                        }
                        break;
                }
            }
        }
        #endregion

        #region 获取字符串
        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <param name="strId">对象名称</param>
        /// <param name="resourceManager"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static string getMsg(string strId, ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            string strValue = null;
            try
            {
                // GetString gives null when the key is absent, and throws for a null key, which
                // ends in the catch.
                strValue = resourceManager.GetString(strId, cultureInfo);
            }
            catch
            {
                // A null manager or missing resources end here and return strId; a null key
                // therefore returns null.
                strValue = strId;
            }
            return strValue;
        }

        /// <summary>
        /// 根据控件名称获取资源字典中的字符串
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="formName"></param>
        /// <returns></returns>
        private static string getMsg(string formName, Control ctl, ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            string strValue = null;
            try
            {
                strValue = resourceManager.GetString(ctl.Name, cultureInfo) ?? ctl.Text;
            }
            catch
            {
                strValue = ctl.Text;
            }
            return strValue;
        }
        #endregion
        /// <summary>
        /// 获取资源字典
        /// </summary>
        /// <returns></returns>
        public static ResourceManager GetCurrentCulture(CultureInfo cultureInfo)
        {
            // A new manager is built on every call; the culture takes effect only when it is
            // passed to GetString.
            return new ResourceManager("ResourceConfig.Resource.Resource1"
                                , Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// 根据当前语言信息，自动切换指定语言
        /// </summary>
        /// <returns></returns>
        public static CultureInfo SetCurrentCulture(CultureInfo cultureInfo)
        {
            CultureInfo cultureInfoNew = null;
            // With DefaultCultureInfoNames set to zh-CN;zh-TW, a zh-TW culture resolves to zh-CN
            // here.
            if (IsZhCN(cultureInfo))//如果是中文环境，则保持中文
            {
                cultureInfoNew = new CultureInfo("zh-CN");
                // Saving makes the choice stick: later GetCultureInfo calls read it back from the
                // file instead of the thread culture.
                SaveLocalCulture("zh-CN");
            }
            else//否则使用英文
            {
                cultureInfoNew = new CultureInfo("en-US");
                SaveLocalCulture("en-US");
            }
            return cultureInfoNew;
        }

        /// <summary>
        /// 根据指定语言名称，切换到指定的语言
        /// </summary>
        /// <param name="cultureInfoName">切换的指定语言</param>
        /// <returns></returns>
        public static CultureInfo SetCurrentCulture(string cultureInfoName)
        {
            CultureInfo cultureInfoNew = null;
            // This overload toggles: zh-CN switches to en-US, and any other name, including en-US,
            // fr-FR or null, switches to zh-CN.
            if ("zh-CN".Equals(cultureInfoName))//如果是中文环境，则把区域语言切换为英文
            {
                cultureInfoNew = new CultureInfo("en-US");
                SaveLocalCulture("en-US");
            }
            else//如果是英文环境，则把区域语言切换为中文
            {
                cultureInfoNew = new CultureInfo("zh-CN");
                SaveLocalCulture("zh-CN");
            }
            return cultureInfoNew;
        }

        /// <summary>
        /// 把最新的区域语言存储到本地
        /// </summary>
        /// <param name="cultureInfoName"></param>
        private static void SaveLocalCulture(string cultureInfoName)
        {
            string localFileAddress = ResourceHelper.GetLocalCultureFileAddress();
            WriteTxtFileContent(cultureInfoName, localFileAddress);
        }

        /// <summary>
        /// 输出内容到Txt文件中
        /// </summary>
        /// <param name="param">输出的内容</param>
        /// <param name="path">输出的文件地址及文件名</param>
        public static bool WriteTxtFileContent(string param, string path)
        {
            bool flg = false;
            // A blank value returns false without touching the file, so a previously saved culture
            // survives.
            if (string.IsNullOrWhiteSpace(param))
            {
                return flg;
            }
            if (File.Exists(path))
            {
                // The old file is removed first because FileMode.CreateNew throws IOException when
                // the file exists.
                File.Delete(path);
            }

            // I/O errors, such as a folder without write access, propagate to the caller; nothing
            // here catches them.
            using (FileStream fs = new FileStream(path, FileMode.CreateNew, FileAccess.Write))
            {
                // Encoding.UTF8 writes a byte-order mark, which the UTF-8 StreamReader in
                // ReadTxtFileContent detects and drops, so the saved name reads back unchanged.
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    sw.Write(param);
                    sw.Flush();
                    flg = true;
                    return flg;
                }
            }
        }

        /// <summary>
        /// 方法重载，按照CultureInfo 获取语言信息
        /// </summary>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        private static string GetOSCurrentCultureName(CultureInfo cultureInfo)
        {
            return cultureInfo.Name;
        }

        /// <summary>
        /// 是为区域语言
        /// </summary>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static bool IsZhCN(this CultureInfo cultureInfo)
        {
            bool flg = false;
            // The indexer returns null when the setting is absent, and Split then throws
            // NullReferenceException. Matching is exact and case-sensitive, so zh-cn in the config
            // does not match zh-CN.
            if (ConfigurationManager.AppSettings["DefaultCultureInfoNames"].Split(';').Contains(GetOSCurrentCultureName(cultureInfo)))
            {
                flg = true;
            }
            return flg;
        }

        /// <summary>
        /// 返回本地时间
        /// </summary>
        /// <returns></returns>
        public static string LocalTimeByLanguage(this CultureInfo cultureInfo)
        {
            string date = null;
            // Either branch formats DateTime.Now as 24-hour HH:mm:ss, for example 14:05:09 at five
            // past two in the afternoon.
            if (IsZhCN(cultureInfo))
            {
                date = DateTime.Now.ToString("HH:mm:ss");
            }
            else
            {
                date = DateTime.Now.ToString("HH:mm:ss");
            }
            return date;
        }
    }
}
