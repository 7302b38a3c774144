using System.Reflection;
using System.Windows.Forms;

namespace UI
{
    /// <summary>关于：程序名称、版本与文件日期。</summary>
    public class SystemAbout : ScreenForm
    {
        public SystemAbout() : base("关于", false)
        {
            // GetEntryAssembly is null without a managed entry point; the executing assembly is
            // used then.
            var a = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            // Location is empty for an assembly loaded from bytes, and the file date is left
            // blank.
            string file = a.Location;
            Bar.Controls.Add(new Label
            {
                AutoSize = true,
                Text = "高清车牌管理系统\r\n\r\n版本：" + a.GetName().Version + "\r\n文件日期：" + (file == "" ? "" : System.IO.File.GetLastWriteTime(file).ToString("yyyy-MM-dd")) + "\r\n"
            });
            Br();
            Btn("确定", Close);
        }
    }
}
