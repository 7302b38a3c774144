using System.IO;
using System.IO.Compression;

namespace ParkingSqlHelper
{
    /// <summary>
    /// 压缩包处理
    /// </summary>
    public static class CompressHelper
    {
        /// <summary>
        /// 把 zip 包解压到目录，overWrite 为 true 时覆盖已有文件
        /// </summary>
        public static void Decompress(string zipFile, string targetDir, bool overWrite)
        {
            Directory.CreateDirectory(targetDir);
            using (ZipArchive zip = ZipFile.OpenRead(zipFile))
                foreach (ZipArchiveEntry e in zip.Entries)
                {
                    string path = Path.Combine(targetDir, e.FullName);
                    // Entries whose name ends in / are directories and have no data to extract.
                    if (e.FullName.EndsWith("/")) { Directory.CreateDirectory(path); continue; }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    // With overWrite false, existing files are skipped. This avoids the
                    // IOException that ExtractToFile(path, false) raises on an existing file.
                    if (overWrite || !File.Exists(path)) e.ExtractToFile(path, overWrite);
                }
        }
    }
}
