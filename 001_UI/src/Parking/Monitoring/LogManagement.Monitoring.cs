using System;
using log4net;

public static partial class LogManagement
{
    /// <summary>Writes to the named log (payment, robot, charge window …).</summary>
    public static void WriteToFile(LoggerEnum logger, string msg, LogLevel level = LogLevel.Info, Exception ex = null) => WriteToFile("[" + logger + "] " + msg, level, ex);
    public static void WriteToFile(string msg) => WriteToFile(msg, LogLevel.Info);
}
