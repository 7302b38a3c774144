/*
 * A maintenance dialog for one camera, chosen by m_nCamId, whose handlers each make one call into
 * UI.CR.MyClass and report the result in a message box, treating a return of zero as success.
 * Loading the form queries the device's three version strings into the version label. The import,
 * export and upgrade handlers encode the chosen path with the default encoding into a 256-byte
 * array inside a shared setup struct, then pass the struct by reference. The upgrade handler also
 * picks a file type code from the path text. m_nCamId should be set before the form is shown,
 * because Load already uses it.
 */
using MaterialSkin.Controls;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace UI.Video.ZNYKTY14
{
    public partial class SystemMaintence : MaterialForm
    {
        /// <summary>
        /// Backing field for m_nCamId; it is the camera id sent with every device call on this
        /// form.
        /// </summary>
        private int nCamId;
        /// <summary>
        /// These setup and response structs are static, so every open instance of this form shares
        /// them; each handler rewrites the fields it sends before each call.
        /// </summary>
        private static UI.CR.MyClass.T_ImportConfigSetup m_tImportConfigSetup;
        private static UI.CR.MyClass.T_ExportConfigSetup m_tExportConfigSetup;
        private static UI.CR.MyClass.T_UpdateSetup m_tUpdateSetup;
        private static UI.CR.MyClass.T_QueVersionRsp m_tQueVersionRsp;

        public SystemMaintence()
        {
            
            InitializeComponent();
        }

        internal int m_nCamId { get => nCamId; set => nCamId = value; }

        private void SystemMaintence_Load(object sender, EventArgs e)
        {
            // The response struct is filled by reference; on a non-zero result the method returns
            // early and labelVersion stays empty.
            int nRet = UI.CR.MyClass.Net_QuerySysVersion(m_nCamId, ref m_tQueVersionRsp);
            if (nRet != 0)
            {
                MessageBox.Show("查询相机版本失败!", "提示");
                return;
            }

            // Each version field is a fixed-size byte array, so it is decoded with the default
            // encoding and its zero padding is removed before display.
            labelVersion.Text = string.Format("设备内核：{0}\n\n文件系统：{1}\n业务软件：{2}",
                                              System.Text.Encoding.Default.GetString(m_tQueVersionRsp.szKernelVersion).Replace("\0", ""),
                                              System.Text.Encoding.Default.GetString(m_tQueVersionRsp.szFileSystemVersion).Replace("\0", ""),
                                              System.Text.Encoding.Default.GetString(m_tQueVersionRsp.szAppVersion).Replace("\0", ""));
        }

        /// <summary>
        /// Store, restore and factory reset take only the camera id and show one success or failure
        /// message.
        /// </summary>
        private void buttonStoreConfig_Click(object sender, EventArgs e)
        {
            int nRet = UI.CR.MyClass.Net_StoreConfig(m_nCamId);
            if (nRet != 0)
            {
                MessageBox.Show("备份当前配置失败!", "提示");
                return;
            }
            MessageBox.Show("备份当前配置成功!", "提示");
        }

        private void buttonReStoreConfig_Click(object sender, EventArgs e)
        {
            int nRet = UI.CR.MyClass.Net_ReStoreConfig(m_nCamId);
            if (nRet != 0)
            {
                MessageBox.Show("恢复当前配置失败!", "提示");
                return;
            }
            MessageBox.Show("恢复当前配置成功!", "提示");
        }

        private void buttonSetupRestore_Click(object sender, EventArgs e)
        {
            int nRet = UI.CR.MyClass.Net_SetupRestore(m_nCamId);
            if (nRet != 0)
            {
                MessageBox.Show("恢复出厂设置失败!", "提示");
                return;
            }
            MessageBox.Show("恢复出厂设置成功!", "提示");
        }

        private void buttonImportConfig_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog sends nothing to the device.
            OpenFileDialog fFileDialog = new OpenFileDialog();                                     //创建文件对话框对象
            fFileDialog.FileName = "SysConfig";                                                    //设置默认文件名
            fFileDialog.Filter = "INI文件(*.ini)|*.ini";                                           //设置文件对话框的筛选条件
            if (fFileDialog.ShowDialog() == DialogResult.OK)                                       //判断是否选择了文件
            {
                byte[] aFilePath = System.Text.Encoding.Default.GetBytes(fFileDialog.FileName);    //获取文件路径
                // A fresh zeroed 256-byte array is made on each click, so bytes after the path
                // stay zero and no tail of an earlier, longer path remains.
                m_tImportConfigSetup.aucFilePath = new byte[256];
                for (int i = 0; i < aFilePath.Length; i++)
                {
                    m_tImportConfigSetup.aucFilePath[i] = aFilePath[i];
                }
                int nRet = UI.CR.MyClass.Net_ImportConfig(m_nCamId, ref m_tImportConfigSetup);     //调用导入配置函数
                if (nRet != 0)
                {
                    MessageBox.Show("导入配置文件失败!", "提示");
                    return;
                }
                MessageBox.Show("导入配置文件成功!", "提示");
            }
        }

        /// <summary>
        /// Same flow as import, but the path goes into the export struct, where the chosen file is
        /// the target to write to.
        /// </summary>
        private void buttonExportConfig_Click(object sender, EventArgs e)
        {
            SaveFileDialog sFileDialog = new SaveFileDialog();                                     //创建文件对话框对象
            sFileDialog.FileName = "SysConfig";                                                    //设置默认文件名
            sFileDialog.Filter = "INI文件(*.ini)|*.ini";                                           //设置文件对话框的筛选条件
            if (sFileDialog.ShowDialog() == DialogResult.OK)                                       //判断是否选择了文件
            {
                byte[] aFilePath = System.Text.Encoding.Default.GetBytes(sFileDialog.FileName);    //获取文件路径
                m_tExportConfigSetup.aucFilePath = new byte[256];
                for (int i = 0; i < aFilePath.Length; i++)
                {
                    m_tExportConfigSetup.aucFilePath[i] = aFilePath[i];
                }
                int nRet = UI.CR.MyClass.Net_ExportConfig(m_nCamId, ref m_tExportConfigSetup);     //调用导出配置函数
                if (nRet != 0)
                {
                    MessageBox.Show("导出配置文件失败!", "提示");
                    return;
                }
                MessageBox.Show("导出配置文件成功!", "提示");
            }
        }

        private void buttonExportLog_Click(object sender, EventArgs e)
        {
            SaveFileDialog sFileDialog = new SaveFileDialog();                                     //创建文件对话框对象
            sFileDialog.FileName = "znykt";                                                        //设置默认文件名
            sFileDialog.Filter = "log文件(*.log)|*.log";                                           //设置文件对话框的筛选条件
            if (sFileDialog.ShowDialog() == DialogResult.OK)                                       //判断是否选择了文件
            {
                // Unlike import and export, the log export passes the path as a string and builds
                // no byte buffer.
                int nRet = UI.CR.MyClass.Net_ExportLog(m_nCamId, sFileDialog.FileName);     //调用导出日志函数
                if (nRet != 0)
                {
                    MessageBox.Show("导出日志文件失败!", "提示");
                    return;
                }
                MessageBox.Show("导出日志文件成功!", "提示");
            }
        }

        /// <summary>
        /// Browse only fills the text box; nothing is sent until the upgrade button is pressed, and
        /// the path can also be typed in by hand.
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
            OpenFileDialog fFileDialog = new OpenFileDialog();                                     //创建文件对话框对象
            if (fFileDialog.ShowDialog() == DialogResult.OK)                                       //判断是否选择了文件
            {
                textBoxUpdateFile.Text = fFileDialog.FileName;
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Only an exactly empty text is rejected; a path made of spaces still goes on to the
            // upgrade call.
            if (textBoxUpdateFile.Text == "")
            {
                MessageBox.Show("请选择升级文件!", "提示");
            }
            else
            {
                // Matching uses Contains anywhere in the path, not the ending, and the first
                // matching branch wins. For example "fw.tar.gz" gives 0, "k.uImage" gives 2, and
                // "a.bin.uImage" gives 2 because .uImage is tested before .bin.
                if (textBoxUpdateFile.Text.Contains(".jffs2") || textBoxUpdateFile.Text.Contains(".tar.gz"))
                {
                    m_tUpdateSetup.usFileType = 0;
                }
                else if (textBoxUpdateFile.Text.Contains(".uImage"))
                {
                    m_tUpdateSetup.usFileType = 2;
                }
                else if (textBoxUpdateFile.Text.Contains(".cramfs"))
                {
                    m_tUpdateSetup.usFileType = 3;
                }
                else if (textBoxUpdateFile.Text.Contains(".tgz") || textBoxUpdateFile.Text.Contains(".bin"))
                {
                    m_tUpdateSetup.usFileType = 4;
                }
                else
                {
                    // A path that matches no known extension gets the same code, 0, as .jffs2 and
                    // .tar.gz.
                    m_tUpdateSetup.usFileType = 0;
                }

                // The path text is copied into the 256-byte field the same way as in import and
                // export.
                byte[] aFilePath = System.Text.Encoding.Default.GetBytes(textBoxUpdateFile.Text);    //获取文件路径
                m_tUpdateSetup.aucFilePath = new byte[256];
                for (int i = 0; i < aFilePath.Length; i++)
                {
                    m_tUpdateSetup.aucFilePath[i] = aFilePath[i];
                }
                int nRet = UI.CR.MyClass.Net_FileUpdate(m_nCamId, ref m_tUpdateSetup);             //调用程序升级函数
                if (nRet != 0)
                {
                    MessageBox.Show("升级失败!", "提示");
                    return;
                }
                MessageBox.Show("升级成功!", "提示");
            }
        }
    }
}
