using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace UI.Parking
{
    /// <summary>U盘文件更新：从所选目录（U盘）把更新文件复制到程序目录，复制前列出将被覆盖的文件。</summary>
    public class FrmUsbFiles : ScreenForm
    {
        public readonly TextBox txtSource;
        /// <summary>Where the files go; the program's folder.</summary>
        public string Target = AppDomain.CurrentDomain.BaseDirectory;

        public FrmUsbFiles() : base("U盘文件更新")
        {
            txtSource = Txt("来源目录", "", 300);
            Btn("选择", () => { using (var d = new FolderBrowserDialog()) if (d.ShowDialog(this) == DialogResult.OK) { txtSource.Text = d.SelectedPath; Reload(); } });
            Btn("更新", Copy);
            Btn("退出", Close);
            Reload = () =>
            {
                var t = new DataTable();
                t.Columns.Add("文件"); t.Columns.Add("大小", typeof(long)); t.Columns.Add("修改时间", typeof(DateTime)); t.Columns.Add("覆盖");
                if (Directory.Exists(txtSource.Text))
                    foreach (var f in new DirectoryInfo(txtSource.Text).GetFiles("*", SearchOption.AllDirectories))
                    {
                        string rel = f.FullName.Substring(txtSource.Text.TrimEnd('\\', '/').Length + 1);
                        // 覆盖 is marked when the same relative path already exists under Target.
                        t.Rows.Add(rel, f.Length, f.LastWriteTime, File.Exists(Path.Combine(Target, rel)) ? "是" : "");
                    }
                Bind(t);
            };
        }

        public void Copy()
        {
            // The files copied are the rows last listed, not a fresh scan of the folder.
            if (Data == null || Data.Rows.Count == 0) { Tip("来源目录中没有文件！"); return; }
            if (!Ask("确定把 " + Data.Rows.Count + " 个文件复制到程序目录？同名文件将被覆盖，重启程序后生效。")) return;
            foreach (DataRow r in Data.Rows)
            {
                string dst = Path.Combine(Target, r["文件"].ToString());
                // This creates subfolders that exist only in the source and does nothing when they
                // are already there.
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                // Existing files are overwritten. If a copy throws, the loop stops: the earlier
                // files stay copied, and neither the log nor the tip is reached.
                File.Copy(Path.Combine(txtSource.Text, r["文件"].ToString()), dst, true);
            }
            Log("U盘文件更新", txtSource.Text + " " + Data.Rows.Count + " 个文件");
            Tip("更新完成，请重启程序。");
        }
    }
}
