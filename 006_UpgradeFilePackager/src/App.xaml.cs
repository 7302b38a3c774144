/*
 * Starts the WPF application and, after the base startup has run, loads the shared packager
 * configuration from disk.
 */
using System.Windows;

namespace UpgradeFilePackager
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            
            UpkCfg.LoadCfg();
        }
    }
}
