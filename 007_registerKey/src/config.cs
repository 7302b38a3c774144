using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace registerKey
{
    /// <summary>
    /// Settings of the middleware service: the appSettings of Middleware/ParkingClient.exe.config,
    /// which the service reads when it starts.
    /// </summary>
    public static class config
    {
        static Configuration Open()
        {
            // Resolved against the program's folder, not the current directory.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Application.StartupPath, "Middleware", "ParkingClient.exe.config") };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public static string GetConfig(string key)
        {
            // Returns null when the key is absent.
            return Open().AppSettings.Settings[key]?.Value;
        }

        public static void UpdateConfig(string key, string value)
        {
            Configuration cfg = Open();
            // Remove then Add, so an absent key is created and an existing one is replaced.
            cfg.AppSettings.Settings.Remove(key);
            cfg.AppSettings.Settings.Add(key, value);
            cfg.Save(ConfigurationSaveMode.Modified);
        }
    }
}
