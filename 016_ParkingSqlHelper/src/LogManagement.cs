using System;
using System.IO;
using System.Text;

/// <summary>
/// 日志管理：按 LoggerEnum 分目录，每天一个文件，写在程序目录的 Log 文件夹下
/// </summary>
public static class LogManagement
{
    private static readonly object locker = new object();
    private static bool started;
    private static bool writeDebug = true;

    /// <summary>
    /// 启动日志；writeDebug 为 false 时不记 Debug 级别
    /// </summary>
    public static void InitLog(bool writeDebug)
    {
        LogManagement.writeDebug = writeDebug;
        started = true;
        WriteToFile(LoggerEnum.MainInfoLog, "日志启动", LogLevel.Info);
    }

    public static void StopLog()
    {
        // started only decides whether the stop message is written. WriteToFile works whether or
        // not InitLog ran.
        if (started) WriteToFile(LoggerEnum.MainInfoLog, "日志停止", LogLevel.Info);
        started = false;
    }

    public static void WriteToFile(string msg)
    {
        WriteToFile(LoggerEnum.MainInfoLog, msg, LogLevel.Info, null);
    }

    public static void WriteToFile(string msg, LogLevel level, Exception ex = null)
    {
        WriteToFile(DefaultLogger(level), msg, level, ex);
    }

    public static void WriteToFile(LoggerEnum logger, string msg, LogLevel level = LogLevel.Info, Exception ex = null)
    {
        // writeDebug starts true, so Debug entries are written until InitLog(false) turns them
        // off. Both spellings of the level are checked.
        if (!writeDebug && (level == LogLevel.Debug || level == LogLevel.DEBUG)) return;
        // Any failure, such as a locked file or missing rights, is swallowed, so logging never
        // throws into the caller.
        try
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", logger.ToString());
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, msg).AppendLine();
            if (ex != null) sb.AppendLine(ex.ToString());
            // The lock keeps appends from threads in this process from interleaving.
            // CreateDirectory does nothing when the folder exists.
            lock (locker)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), sb.ToString(), Encoding.UTF8);
            }
        }
        catch { }
    }

    private static LoggerEnum DefaultLogger(LogLevel level)
    {
        switch (level)
        {
            case LogLevel.Debug: case LogLevel.DEBUG: return LoggerEnum.MainDebugLog;
            case LogLevel.Info: case LogLevel.INFO: return LoggerEnum.MainInfoLog;
            case LogLevel.Warn: case LogLevel.WARN: return LoggerEnum.MainWarnLog;
            case LogLevel.Fatal: case LogLevel.FATAL: return LoggerEnum.MainFatalLog;
            // Error, ERROR and any level not listed above go to MainErrorLog.
            default: return LoggerEnum.MainErrorLog;
        }
    }
}
