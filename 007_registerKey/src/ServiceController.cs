// Stand-in of the Windows service control manager under Mono. A service is installed when
// HKLM\SYSTEM\CurrentControlSet\Services\<name> holds its ImagePath (Mono keeps that registry in
// files), or, not installed, is <name>.exe in the calling program's folder (the service itself, started
// by mono-service by hand); it runs under mono-service, whose lock file <name>.lock beside it holds the
// process id while it runs. Compiled into registerKey and into the service (ParkingClient).
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.Win32;

namespace registerKey
{
    public class ServiceController : IDisposable
    {
        internal const string Root = @"SYSTEM\CurrentControlSet\Services\";

        public ServiceController(string name) { ServiceName = name; }

        public string ServiceName { get; }

        public static ServiceController[] GetServices()
        {
            // Only subkeys holding an ImagePath count as services; the result is an empty array
            // when the Services key is absent.
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Root))
                return k == null ? new ServiceController[0] : k.GetSubKeyNames().Where(n => ImagePath(n) != null).Select(n => new ServiceController(n)).ToArray();
        }

        static string ImagePath(string name)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Root + name))
                return k?.GetValue("ImagePath") as string;
        }

        /// <summary>
        /// The registry entry wins over the executable beside this program; throws when neither
        /// exists.
        /// </summary>
        string Image => ImagePath(ServiceName) ?? (File.Exists(Beside) ? Beside : throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'."));

        string Beside => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ServiceName + ".exe");

        /// <summary>
        /// For example, /srv/ParkingClient.exe gives /srv/ParkingClient.lock.
        /// </summary>
        string LockFile => Path.ChangeExtension(Image, ".lock");

        int Pid
        {
            get
            {
                // A missing lock file, unparsable text, an unknown pid or an exited process all
                // read as 0, meaning stopped.
                try { Process p = Process.GetProcessById(int.Parse(File.ReadAllText(LockFile).Trim())); return p.HasExited ? 0 : p.Id; }
                catch { return 0; }
            }
        }

        public ServiceControllerStatus Status => Pid > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;

        public void Start()
        {
            string lockFile = LockFile;
            // A lock file left by a process that is gone is removed, so the new run does not start
            // with a stale pid.
            if (Pid == 0 && File.Exists(lockFile)) File.Delete(lockFile);
            // -l names the lock file that Pid reads; -d makes the image's folder the working
            // directory.
            Process.Start(new ProcessStartInfo("mono-service", "-l:" + lockFile + " -d:" + Path.GetDirectoryName(Image) + " " + Image) { UseShellExecute = false }).WaitForExit();
        }

        public void Stop()
        {
            int pid = Pid;
            // Waits only for kill itself, so Status may still read Running briefly afterwards.
            if (pid > 0) Process.Start(new ProcessStartInfo("kill", pid.ToString()) { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>
        /// Nothing to refresh: Status is recomputed from the lock file on every read.
        /// </summary>
        public void Refresh() { }

        public void Dispose() { }
    }

    public class AssemblyInstaller : IDisposable
    {
        public bool UseNewContext { get; set; }

        public string Path { get; set; }

        string Name => System.IO.Path.GetFileNameWithoutExtension(Path);

        public void Install(IDictionary stateSaver)
        {
            // Throws when Path is not a managed assembly, before any registry key is written.
            AssemblyName.GetAssemblyName(Path);
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(ServiceController.Root + Name))
            {
                k.SetValue("ImagePath", System.IO.Path.GetFullPath(Path));
                k.SetValue("Start", 3);
            }
        }

        public void Commit(IDictionary savedState) { }

        public void Uninstall(IDictionary savedState)
        {
            var sc = new ServiceController(Name);
            // Stops the service only when it is registered and running, then removes its key;
            // false means a missing key does not throw.
            if (ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, Name, StringComparison.OrdinalIgnoreCase)) && sc.Status == ServiceControllerStatus.Running) sc.Stop();
            Registry.LocalMachine.DeleteSubKeyTree(ServiceController.Root + Name, false);
        }

        public void Dispose() { }
    }
}
