/*
 * Hosts a WPF editor for a list of upgrade-package entries shown in the dgPackInfo grid, and
 * writes them to or loads them from .upk files through ParkingSqlHelper.UpgradeFileHelper.
 * lstPackInfo is the single list the grid binds to. Add, delete, read and the cell editors all
 * change it, and btnCreate_Click copies it for the writer. Entries loaded from a file also keep
 * their content stream in dicUPK_MS under the same object, and that dictionary goes to the writer
 * on every save. Double-clicks on the path, memo and date columns open a file dialog, MemoForm or
 * a shared calendar popup, and after an edit the grid is rebound to show the changed row.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace UpgradeFilePackager
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The calendar popup for the release-date column. The popup and calendar are created on
        /// the first date double-click and then reused, so the calendar's handler is attached only
        /// once.
        /// </summary>
        Popup pop;
        Calendar calend;
        /// <summary>升级文件更新类型编号-标题对应字典</summary>
        System.Collections.Generic.Dictionary<byte, String> dicUpgradeType_Title;
        /// <summary>升级文件客户端类型编号-标题对应字典</summary>
        System.Collections.Generic.Dictionary<short, String> dicClientType_Title;
        /// <summary>升级文件信息集合</summary>
        readonly ObservableCollection<ParkingModel.UpgradePackInfo> lstPackInfo;
        /// <summary>升级文件映射到内存对应字典</summary>
        readonly System.Collections.Generic.Dictionary<ParkingModel.UpgradePackInfo, MemoryStream> dicUPK_MS;

        /// <summary>
        /// The readonly collections are created here, before Window_Loaded binds them; they are
        /// only changed afterwards, never replaced.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            lstPackInfo = new ObservableCollection<ParkingModel.UpgradePackInfo>();
            dicUPK_MS = new System.Collections.Generic.Dictionary<ParkingModel.UpgradePackInfo, System.IO.MemoryStream>();
        }
        /// <summary>窗口加载后初始化</summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            #region 初始化升级文件类型下拉列表
            dicUpgradeType_Title = new System.Collections.Generic.Dictionary<byte, String>();
            dicUpgradeType_Title.Add(0, "完整安装包");
            dicUpgradeType_Title.Add(1, "升级包");
            dicUpgradeType_Title.Add(2, "升级程序的升级包");
            //升级类型类型下拉列表内容
            cbbUpgradeType.SelectedValuePath = "Key";
            // The items are KeyValuePair entries, so Key becomes SelectedValue and Value is shown;
            // choosing 升级包, for example, gives SelectedValue 1.
            cbbUpgradeType.DisplayMemberPath = "Value";
            cbbUpgradeType.ItemsSource = dicUpgradeType_Title;
            #endregion
            #region 初始化客户端下拉列表
            dicClientType_Title = new System.Collections.Generic.Dictionary<short, String>();
            dicClientType_Title.Add(0, "PC端");
            dicClientType_Title.Add(1, "安卓端");
            dicClientType_Title.Add(2, "服务端");
            dicClientType_Title.Add(3, "Web端");
            //客户端类型下拉列表内容
            cbbClientType.SelectedValuePath = "Key";
            cbbClientType.DisplayMemberPath = "Value";
            cbbClientType.ItemsSource = dicClientType_Title;
            #endregion
            //表格绑定数据源
            dgPackInfo.ItemsSource = lstPackInfo;
            // Rows come only from btnAdd_Click or btnRead_Click, never from the grid's blank
            // new-item row.
            dgPackInfo.CanUserAddRows = false;
            //升级文件版本下拉列表
            cbbUpkFileVer.Items.Clear();
            cbbUpkFileVer.Items.Add(1);
            cbbUpkFileVer.Items.Add(2);
            // Selects the last version added, so 2 is the default format used by btnCreate_Click.
            cbbUpkFileVer.SelectedIndex = cbbUpkFileVer.Items.Count - 1;
            //点击窗口其它地方收起弹出窗口
            this.MouseDown += (s, er) => { dgPackInfo_CurrentCellChanged(null, null); };
            dgPackInfo.CurrentCellChanged += dgPackInfo_CurrentCellChanged;
        }
        /// <summary>当前选中列变化后关闭弹出窗口</summary>
        void dgPackInfo_CurrentCellChanged(object sender, EventArgs e)
        {
            // pop stays null until the first date-column double-click, so before that there is
            // nothing to close.
            if (pop != null)
            {
                pop.IsOpen = false;
            }
        }
        /// <summary>表格双击响应事件，用于文件路径列、备注列和日期列打开对话框或弹出框编辑单元格内容</summary>
        private void dgPackInfo_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Commits any cell edit in progress so that the values read and rebound below include
            // it.
            dgPackInfo.CommitEdit();
            if (dgPackInfo.CurrentColumn == null)
            {
                return;
            }

            ParkingModel.UpgradePackInfo model = dgPackInfo.SelectedItem as ParkingModel.UpgradePackInfo;
            if (model == null)
            {
                return;
            }
            // txtPath, txtMemo and txtReleaseDate are grid columns; any other column goes straight
            // to the rebind at the end.
            if (dgPackInfo.CurrentColumn == txtPath)
            {
                System.Windows.Forms.OpenFileDialog _dlgOpen = new System.Windows.Forms.OpenFileDialog();
                _dlgOpen.Multiselect = false;
                _dlgOpen.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                // A cancelled dialog returns without rebinding, so the grid stays as it was.
                if (_dlgOpen.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                model.FilePath = _dlgOpen.FileName;
                model.UpgradeFileExists = true;
            }
            else if (dgPackInfo.CurrentColumn == txtMemo)
            {
                MemoForm memo = new MemoForm();
                memo.Memo = model.Memo;
                memo.Owner = this;
                // ShowDialog gives null or false unless MemoForm's OK button set DialogResult, so
                // closing the form any other way keeps the old memo.
                if (!(memo.ShowDialog() ?? false))
                {
                    return;
                }
                model.Memo = memo.Memo;
            }
            else if (dgPackInfo.CurrentColumn == txtReleaseDate)
            {
                //弹出日历
                if (pop == null)
                {
                    pop = new Popup();
                    // StaysOpen false lets a click outside close the popup; Center places it over
                    // the middle of the grid.
                    pop.StaysOpen = false;
                    pop.PlacementTarget = dgPackInfo;
                    pop.Placement = PlacementMode.Center;
                }
                if (calend == null)
                {
                    calend = new Calendar();
                    //日期选中后关闭弹出日历框
                    calend.SelectedDatesChanged += (s, er) =>
                    {
                        // A date set by the code below while the popup is closed is no pick.
                        if (!pop.IsOpen)
                        {
                            return;
                        }
                        pop.IsOpen = false;
                        // The lambda is attached once but outlives this call, so it reads the row
                        // again from SelectedItem instead of relying on the model captured on the
                        // first double-click.
                        model = dgPackInfo.SelectedItem as ParkingModel.UpgradePackInfo;
                        if (model != null)
                        {
                            // Keeps the picked day and adds the current time of day; with no
                            // selected date, today is used, which gives today at the current time.
                            model.ReleaseDate = DateTime.Parse((calend.SelectedDate ?? DateTime.Now).ToString("yyyy-MM-dd") + " " + DateTime.Now.ToString("HH:mm:ss"));
                            dgPackInfo.CommitEdit();
                            // Detaching and reattaching ItemsSource redraws every row so the new
                            // date shows; the selection lost by the reset is restored on the next
                            // line.
                            dgPackInfo.ItemsSource = null;
                            dgPackInfo.ItemsSource = lstPackInfo;
                            dgPackInfo.SelectedItem = model;
                        }
                    };
                    pop.Child = calend;
                }
                // Setting SelectedDate fires SelectedDatesChanged when the date differs; the
                // popup is still closed then, so the handler leaves the date as it is.
                calend.SelectedDate = model.ReleaseDate;
                // DisplayDate makes the calendar open on the month of the current value rather
                // than the month last shown.
                calend.DisplayDate = model.ReleaseDate;
                pop.IsOpen = true;//打开弹出框
            }
            // The same refresh as in the calendar handler. It runs after the path or memo is set
            // and, for the date column, right after the popup opens.
            dgPackInfo.CommitEdit();
            dgPackInfo.ItemsSource = null;
            dgPackInfo.ItemsSource = lstPackInfo;
            dgPackInfo.SelectedItem = model;
        }
        /// <summary>新增升级文件信息按钮点击</summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            lstPackInfo.Add(new ParkingModel.UpgradePackInfo());
            // Selects the new blank row so it can be filled in at once.
            dgPackInfo.SelectedItem = lstPackInfo[lstPackInfo.Count - 1];
        }
        /// <summary>删除升级文件信息按钮点击</summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            ParkingModel.UpgradePackInfo model = dgPackInfo.SelectedItem as ParkingModel.UpgradePackInfo;
            if (model == null)
            {
                return;
            }
            lstPackInfo.Remove(model);
            // If removing the row cleared the selection, the last remaining row is selected so
            // another delete can follow.
            if (dgPackInfo.SelectedItem == null && lstPackInfo.Count > 0)
            {
                dgPackInfo.SelectedItem = lstPackInfo[lstPackInfo.Count - 1];
            }
        }
        /// <summary>生成升级文件按钮点击</summary>
        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            // An empty list produces no file; the method returns before showing any dialog.
            if (!(lstPackInfo.Count > 0))
            {
                return;
            }
            System.Windows.Forms.SaveFileDialog _dlgSave = new System.Windows.Forms.SaveFileDialog();
            _dlgSave.DefaultExt = ".upk";
            _dlgSave.Filter = "升级文件(*.upk)|*.upk";
            if (_dlgSave.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            else
            {
                try
                {
                    // Commits a pending edit so the saved entries match what the grid shows.
                    dgPackInfo.CommitEdit();
                    System.Collections.Generic.List<ParkingModel.UpgradePackInfo> lst = new System.Collections.Generic.List<ParkingModel.UpgradePackInfo>();
                    // Copies the entries into a plain List for the writer. The items are the same
                    // objects, so their keys in dicUPK_MS still match.
                    lst.AddRange(lstPackInfo.ToArray());
                    // SelectedItem holds a boxed int added in Window_Loaded; case 1 and the
                    // default branch both use the version 1 writer.
                    var ver = (int)cbbUpkFileVer.SelectedItem;
                    switch (ver)
                    {
                        case 1:
                        default:
                            ParkingSqlHelper.UpgradeFileHelper.CreateUPKFile_V1(lst, _dlgSave.FileName, dicUPK_MS);
                            break;
                        case 2:
                            ParkingSqlHelper.UpgradeFileHelper.CreateUPKFile_V2(lst, _dlgSave.FileName, dicUPK_MS);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the write is reported in a message box instead of ending the
                    // program.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>选择一个已有的升级文件并读取</summary>
        private void btnRead_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog _dlgOpen = new System.Windows.Forms.OpenFileDialog();
            _dlgOpen.Filter = "升级文件(*.upk)|*.upk";
            if (_dlgOpen.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            try
            {
                System.Collections.Generic.Dictionary<ParkingModel.UpgradePackInfo, System.IO.MemoryStream> dic = ParkingSqlHelper.UpgradeFileHelper.ReadUPKFile(_dlgOpen.FileName);
                // Loaded entries are appended to the current list rather than replacing it. Each
                // one becomes the selected row in turn, so the last entry read ends up selected.
                if (dic != null && dic.Count > 0)
                {
                    foreach (var item in dic)
                    {
                        lstPackInfo.Add(item.Key);
                        dgPackInfo.SelectedItem = item.Key;
                        // Stores the entry's content stream under the same object, so a later save
                        // passes it to the writer together with the list.
                        dicUPK_MS.Add(item.Key, item.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>鼠标松开响应事件，非只读列进入编辑状态</summary>
        private void dgPackInfo_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Read-only columns are skipped; when no column is current, BeginEdit is still
            // attempted.
            if (dgPackInfo.CurrentColumn != null && dgPackInfo.CurrentColumn.IsReadOnly)
            {
                return;
            }

            // Starts editing the current cell on a single click, so a second click is not needed.
            dgPackInfo.BeginEdit();
        }

        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "Zip File|*.rar;*.zip";
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string targetPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(dlg.FileName), "ZipFile");
        }

        private void btnAddFromPrj_Click(object sender, RoutedEventArgs e)
        {
            // Opens UpkProject modally with this window as owner; its result is not used here.
            UpkProject upk = new UpkProject();
            upk.Owner = this;
            upk.ShowDialog();
        }
    }
}
