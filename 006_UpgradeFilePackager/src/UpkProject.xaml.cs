/*
 * Window for editing a packaging project, which is a list of files held in lsvSource and shown by
 * lsvFiles. Projects are stored as UpkProjectModel files of full paths. Loading keeps only the
 * paths that still exist, and saving writes every listed path. When the window opens, it reloads
 * the last project named in the shared configuration. After each edit the list is rebound so the
 * view picks up the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using ParkingSqlHelper;

namespace UpgradeFilePackager
{
    public partial class UpkProject : Window
    {
        /// <summary>
        /// 最后一次操作的文件名
        /// </summary>
        private string LastFileName;

        /// <summary>
        /// Backing list for lsvFiles. A plain List raises no change notifications, so every edit is
        /// followed by clearing and resetting ItemsSource.
        /// </summary>
        private readonly List<System.IO.FileInfo> lsvSource;

        public UpkProject()
        {
            InitializeComponent();
            
            lsvSource = new List<System.IO.FileInfo>();
            lsvFiles.ItemsSource = lsvSource;
        }

        /// <summary>
        /// Replaces the list with the project's files and silently drops entries whose file is
        /// gone. For example, a project of three paths where one file was deleted shows two. A read
        /// error is reported, and the current list and LastFileName stay unchanged because both are
        /// only touched after every path has been checked.
        /// </summary>
        private void LoadProjectFromFile(string FileName)
        {
            if(!File.Exists(FileName))
            {
                MessageBox.Show("文件不存在: " + FileName);
            }
            else
            {
                try
                {
                    UpkProjectModel model = XmlHelper.ReadObjectFromFile<UpkProjectModel>(FileName);
                    List<System.IO.FileInfo> files = new List<System.IO.FileInfo>();
                    foreach(string FullFileName in model.FileList)
                    {
                        System.IO.FileInfo file = new System.IO.FileInfo(FullFileName);
                        if (!file.Exists)
                            continue;

                        files.Add(file);
                    }

                    lsvSource.Clear();
                    lsvSource.AddRange(files);
                    LastFileName = FileName;
                    // ItemsSource is set to null first because assigning the same list instance
                    // again would not make the view re-read it.
                    lsvFiles.ItemsSource = null;
                    lsvFiles.ItemsSource = lsvSource;
                }
                catch(Exception ex)
                {
                    MessageBox.Show("加载项目出错: " + ex.Message);
                }
            }
        }

        #region 事件处理程序
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The last project is reloaded only when the configuration exists, names a file, and
            // that file is still on disk.
            if(UpkCfg.upkcfg != null && UpkCfg.upkcfg.LastUpkProject != null
                && File.Exists(UpkCfg.upkcfg.LastUpkProject))
            {
                LoadProjectFromFile(UpkCfg.upkcfg.LastUpkProject);
            }
        }

        #region 文件操作
        private void btnOpenProject_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
            open.Filter = "UPK项目(*.upkprj)|*.upkprj";
            open.Multiselect = false;
            // Cancelling the dialog leaves the current project loaded.
            if (open.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            LoadProjectFromFile(open.FileName);
        }

        private void btnSaveProject_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog save = new System.Windows.Forms.SaveFileDialog();
            save.Filter = "UPK项目(*.upkprj)|*.upkprj";
            // With a known project file, the dialog starts in its folder with its name. Otherwise
            // it proposes a name made from the current year, month, day, hour, minute and second
            // digits.
            if (LastFileName != null && File.Exists(LastFileName))
            {
                save.InitialDirectory = Path.GetDirectoryName(LastFileName);
                save.FileName = Path.GetFileNameWithoutExtension(LastFileName);
            }
            else
            {
                save.FileName = DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            if (save.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Only each file's full path is stored, in list order, with duplicates included.
            UpkProjectModel model = new UpkProjectModel();
            foreach(System.IO.FileInfo item in lsvSource)
            {
                model.FileList.Add(item.FullName);
            }

            XmlHelper.SaveObjectToFile<UpkProjectModel>(model, save.FileName);
        }

        private void btnAddFile_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
            open.Multiselect = true;
            if (open.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;


            // Files are appended without a duplicate check, so choosing a file that is already
            // listed adds it twice.
            foreach (string item in open.FileNames)
            {
                lsvSource.Add(new System.IO.FileInfo(item));
            }

            lsvFiles.ItemsSource = null;
            lsvFiles.ItemsSource = lsvSource;
        }

        

        private void btnDeleteFile_Click(object sender, RoutedEventArgs e)
        {
            if (lsvFiles.SelectedItems == null || lsvFiles.SelectedItems.Count <= 0)
                return;

            // FileInfo compares by reference, so removing the copied selection drops exactly the
            // selected instances, even when the same path is listed twice.
            List<System.IO.FileInfo> lst = new List<System.IO.FileInfo>();
            foreach (var item in lsvFiles.SelectedItems)
            {
                lst.Add(item as System.IO.FileInfo);
            }
            foreach(System.IO.FileInfo item in lst)
            {
                lsvSource.Remove(item);
            }

            // Rebinding makes the removed rows disappear from the view.
            lsvFiles.ItemsSource = null;
            lsvFiles.ItemsSource = lsvSource;
        }

        private void btnAddFoder_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            if (fbd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;


        }
        #endregion

        #endregion

    }
}
