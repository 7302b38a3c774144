using System;
using System.IO;
using System.Text;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace NetworkIntercomApp
{
    /// <summary>
    /// Member order is not severity order: Error comes before Warn.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Error,
        Warn,
        Fatal
    }

    /// <summary>
    /// 日志：log4net 按天写到程序目录 Log\NetworkIntercom.log
    /// </summary>
    public static class LogManagement
    {
        private static readonly ILog log;

        static LogManagement()
        {
            // Runs once, before the first WriteToFile.
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository(typeof(LogManagement).Assembly);
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %message%newline%exception");
            layout.ActivateOptions();
            RollingFileAppender appender = new RollingFileAppender
            {
                File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "NetworkIntercom.log"),
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Date,
                DatePattern = "yyyyMMdd",
                Encoding = Encoding.UTF8,
                Layout = layout
            };
            // ActivateOptions must follow the property assignments, or the layout and appender do
            // not use them.
            appender.ActivateOptions();
            hierarchy.Root.AddAppender(appender);
            // Level.All keeps Debug messages as well.
            hierarchy.Root.Level = Level.All;
            hierarchy.Configured = true;
            log = LogManager.GetLogger(typeof(LogManagement));
        }

        public static void WriteToFile(string msg, LogLevel level, Exception ex)
        {
            switch (level)
            {
                case LogLevel.Debug: log.Debug(msg, ex); break;
                case LogLevel.Info: log.Info(msg, ex); break;
                case LogLevel.Warn: log.Warn(msg, ex); break;
                case LogLevel.Fatal: log.Fatal(msg, ex); break;
                // Error and any value outside the enum are logged here.
                default: log.Error(msg, ex); break;
            }
        }
    }
}
