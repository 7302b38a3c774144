using System;
using log4net;

/// <summary>
/// 程序日志（log4net）
/// </summary>
public static partial class LogManagement
{
    /// <summary>
    /// The logger is named after this class, so log4net settings select it by that name.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(LogManagement));

    public static void WriteToFile(string msg, LogLevel level, Exception ex = null)
    {
        switch (level)
        {
            case LogLevel.Debug: log.Debug(msg, ex); break;
            case LogLevel.Info: log.Info(msg, ex); break;
            case LogLevel.Warn: log.Warn(msg, ex); break;
            case LogLevel.Fatal: log.Fatal(msg, ex); break;
            // Error and any other level value are logged as errors.
            default: log.Error(msg, ex); break;
        }
    }
}
