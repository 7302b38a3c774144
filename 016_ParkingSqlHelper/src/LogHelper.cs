/// <summary>
/// Declares two name lists: log levels, several repeated in upper case, and logger names.
/// </summary>
public enum LogLevel
{
    Debug,
    Info,
    Error,
    Warn,
    Fatal,
    DEBUG,
    INFO,
    ERROR,
    WARN,
    FATAL,
    Exception,
    ALL,
    LogToDbAndFile,
    系统错误
}

public enum LoggerEnum
{
    MainInfoLog,
    MainErrorLog,
    MainDebugLog,
    MainWarnLog,
    MainFatalLog,
    WorkLog,
    HeartLog,
    WebApi,
    OnlieServer,
    Start,
    COILRECEIVE,
    GENERAL_LOGGER
}
