using System;
using System.Windows.Forms;

namespace UI
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：启动画面，然后主窗口（它先加载页面、检查数据库并弹出登录）
        /// </summary>
        [STAThread]
        static void Main()
        {
            Environment.CurrentDirectory = Application.StartupPath;   // 语言文件等按程序目录读取
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SplashScreen.ShowSplashScreen();
            new MainForm();                 // 登录成功后显示，关闭时结束进程
            // With no form passed, the loop keeps running after any window closes and stops only
            // when Application.Exit or ExitThread is called.
            Application.Run();
        }
    }
}
