/*
 * Stores a shortcut as a text file of name=value lines: CreateShortcut binds a WshShortcut to a
 * path, its constructor reads back only TargetPath, and Save rewrites all six fields.
 */
using System.IO;
using System.Linq;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Stand-in of the Windows Script Host shell (shortcut creation, a COM object). A shortcut file holds its fields as
    /// "name=value" lines.
    /// </summary>
    public class WshShell
    {
        /// <summary>
        /// Returned as object, so callers cast it to WshShortcut before setting fields.
        /// </summary>
        public object CreateShortcut(string pathLink) => new WshShortcut(pathLink);
    }

    public class WshShortcut
    {
        readonly string path;
        public string TargetPath { get; set; } = "";
        public string Arguments { get; set; } = "";
        public string Description { get; set; } = "";
        public string WorkingDirectory { get; set; } = "";
        public string IconLocation { get; set; } = "";
        public int WindowStyle { get; set; } = 1;

        public WshShortcut(string path)
        {
            this.path = path;
            // Substring(11) drops the 11-character "TargetPath=" prefix, and the first such line
            // wins. Other fields stay at their defaults until Save overwrites them.
            if (File.Exists(path))
                TargetPath = File.ReadAllLines(path).Where(l => l.StartsWith("TargetPath=")).Select(l => l.Substring(11)).FirstOrDefault() ?? "";
        }

        public void Save() => File.WriteAllLines(path, new[] { "TargetPath=" + TargetPath, "Arguments=" + Arguments, "Description=" + Description,
            "WorkingDirectory=" + WorkingDirectory, "IconLocation=" + IconLocation, "WindowStyle=" + WindowStyle });
    }
}
