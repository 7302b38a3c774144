using System.Configuration;

namespace ParkingClient
{
    /// <summary>
    /// 读取程序配置文件 appSettings
    /// </summary>
    public static class config
    {
        public static string GetAppConfig(string key)
        {
            // Returns null when the key is absent.
            return ConfigurationManager.AppSettings[key];
        }
    }
}
