using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace UI.CR
{
    /// <summary>中间件（Middleware\ParkingClient.exe）的配置文件读写、重启，以及设置本机时间。</summary>
    public partial class CR
    {
        /// <summary>
        /// Opened once and cached. The path is built from Environment.CurrentDirectory, so the file
        /// found depends on the working directory at first use, not on where the exe lives.
        /// </summary>
        static Configuration middlewareConfig;

        static Configuration MiddlewareConfig => middlewareConfig ?? (middlewareConfig = ConfigurationManager.OpenMappedExeConfiguration(
            new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Environment.CurrentDirectory, "Middleware", "ParkingClient.exe.config") }, ConfigurationUserLevel.None));

        /// <summary>
        /// Returns null when the key is absent.
        /// </summary>
        public static string GetMiddlewareConfig(string key) => MiddlewareConfig.AppSettings.Settings[key]?.Value;

        public static void SetMiddlewareConfig(string key, string value)
        {
            var s = MiddlewareConfig.AppSettings.Settings;
            if (s[key] != null) s[key].Value = value; else s.Add(key, value);
            // Every set writes the file at once.
            SaveMiddlewareCofig();
        }

        public static void SaveMiddlewareCofig() => MiddlewareConfig.Save(ConfigurationSaveMode.Modified);

        /// <summary>
        /// Verb "runas" with UseShellExecute raises the elevation prompt. The caller blocks until
        /// the process exits, and a declined prompt throws Win32Exception.
        /// </summary>
        public static void ExecuteCommandAsAdmin(string command) => Process.Start(new ProcessStartInfo(command) { UseShellExecute = true, Verb = "runas" }).WaitForExit();

        /// <summary>设置本机时间；没有权限或系统不支持时返回 false。</summary>
        public static bool SetDate(DateTime t)
        {
            // Milliseconds stay 0.
            var st = new SYSTEMTIME { wYear = (short)t.Year, wMonth = (short)t.Month, wDay = (short)t.Day, wHour = (short)t.Hour, wMinute = (short)t.Minute, wSecond = (short)t.Second };
            try { return SetLocalTime(ref st); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { return false; }
        }
    }
}
