using System;
using System.Windows.Forms;
using NetworkIntercomApp.Utils;

namespace NetworkIntercomApp
{
    static class Program
    {
        /// <summary>
        /// 数据库连接字符串（由启动参数传入）
        /// </summary>
        public static string ConnectionString;

        /// <summary>
        /// 参数：服务器IP 用户名 密码 端口 是否视频 编码后的连接字符串（与 FrmMain.Restrart 一致）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // With fewer than six arguments the program logs and exits without opening a window.
            if (args.Length < 6)
            {
                LogManagement.WriteToFile("启动参数不足：" + string.Join(" ", args), LogLevel.Error, null);
                return;
            }
            int iPort;
            // A non-numeric port becomes 0.
            int.TryParse(args[3], out iPort);
            bool isVideo;
            // Accepts "true" or "false" in any case, or "1"; anything else is false.
            isVideo = bool.TryParse(args[4], out isVideo) ? isVideo : args[4] == "1";
            // A value that is not Base64 throws here, before any window opens.
            ConnectionString = new CalleniaSecurity().simple_Decode(args[5]);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain(args[0], args[1], args[2], iPort, isVideo));
        }
    }
}
