/*
 * Works as a settings window for a parking system. It loads database and charging options from
 * config into the controls, tests the SQL Server connection, and writes the values back. It also
 * installs, uninstalls, starts or stops a Windows service built from an executable in the
 * Middleware folder. Upgrade and clear scripts are split into GO batches on a worker thread and
 * run inside one transaction, with progress marshalled to the UI through Invoke. Two
 * BackgroundWorkers copy local records into zh_EnterCar and zh_MthCar using SQL strings whose
 * quotes are escaped. Handlers that query through DbHelper or the ParkingBll classes first copy
 * the connection fields into the static Parkpubvarable settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Security.Cryptography;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ParkingSqlHelper;
using System.Configuration.Install;
using System.Collections;
using System.ServiceProcess;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Threading;
using System.Data.SqlClient;
using ParkingBll;
using System.IO;
using Microsoft.Win32;

namespace registerKey
{
    public partial class frmSystemSet : Form
    {
        /// <summary>
        /// Worker thread that runs an upgrade or clear script. UpdateExecuteSqlFile sets it back to
        /// null in its finally block once the batches finish or fail.
        /// </summary>
        private Thread fThread;
        /// <summary>
        /// Matches UpdateSetTextMessage's parameters, so a worker thread can re-enter that method
        /// on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void SetPos(int ipos, bool isClear);
        private static int Count = 0;
        /// <summary>
        /// Number of GO batches in the script being run. UpdateExeCommand sets it before its loop,
        /// and UpdateSetTextMessage divides by it to get a percentage. Because it is static, every
        /// instance of the form shares it.
        /// </summary>
        private static int UpCount = 0;
        public frmSystemSet()
        {
            // Logging starts before the controls are built and is stopped in
            // frmSystemSet_FormClosing, so the two calls bracket the form's lifetime.
            LogManagement.InitLog(true);
            InitializeComponent();
        } 



        private void frmSystemSet_Load(object sender, EventArgs e)
        {
            try
            {
                // The password is stored encoded and passes through DES.Decode, so the text box
                // holds it in plain form while the PasswordChar mask hides it on screen.
                sPubServer.Text = config.GetConfig("dbServerIP");
                sPubDatabase.Text = config.GetConfig("dbName");
                sPubUID.Text = config.GetConfig("userID");
                sPubPWD.Text =DES.Decode( config.GetConfig("userPw"));
                lblVersion.Text = "Ver:" + Parkpubvarable.MiddlewareVersion;

                // The same four values are mirrored into the static Parkpubvarable settings; the
                // sync handlers overwrite them again from the text boxes before they query.
                Parkpubvarable.sPubServer = sPubServer.Text;
                Parkpubvarable.sPubDatabase = sPubDatabase.Text;
                Parkpubvarable.sPubUID = sPubUID.Text;
                Parkpubvarable.sPubPWD = sPubPWD.Text;

                tb_protocolCode.Text = config.GetConfig("protocolCode");
                // Order matters here. Assigning cbchargeTariff.SelectedIndex raises
                // cbchargeTariff_SelectedIndexChanged, which rebuilds cbxsd with two entries and
                // selects index 0, so cbxsd must be set afterwards. A stored xsd outside 0..1, or
                // a non-numeric value, throws into the catch below and leaves the later fields
                // unset.
                cbchargeTariff.SelectedIndex = Convert.ToInt32(config.GetConfig("chargeTariff"));
                cbxsd.SelectedIndex = Convert.ToInt32(config.GetConfig("xsd"));
                comboxSort.SelectedIndex = Convert.ToInt32(config.GetConfig("RecordSort"));
                // The install button's text serves as the service state flag: btnInston_Click
                // installs when it reads the install label and uninstalls otherwise. That is why
                // the text is set here from whether the service actually exists.
                string servicename = "ParkingClient";
                if (IsServiceIsExisted(servicename))
                {
                    this.btnInston.Text = "卸载服务";
                    btnSwitchServer.Enabled = true;
                    using (ServiceController scKTime = new ServiceController(servicename))
                    {
                        // Only Running and Stopped change the toggle label; a pending state keeps
                        // the designer's default text.
                        if (scKTime.Status == ServiceControllerStatus.Running)
                        {
                            btnSwitchServer.Text = "停止服务";
                        }
                        else if (scKTime.Status == ServiceControllerStatus.Stopped)
                        {
                            btnSwitchServer.Text = "启动服务";
                        }
                    }
                }
                else
                {
                    this.btnInston.Text = "安装服务";
                    btnSwitchServer.Enabled = false;
                }
            }
            catch (Exception ee)
            {
                // Any failure while reading config or querying services is shown with its stack
                // trace. The form still opens, with whatever was filled in before the exception.
                MessageBox.Show(ee.Message + "\r\n" + ee.StackTrace);
            }

        }


        /// <summary>
        /// 获取机器码
        /// </summary>
        /// <returns>机器码</returns>
        public static string GetMNum()
        {
            //mac地址+CPU序列号+硬盘序列号
            string strNumber = WMIGetMACString()[0] + GetCpu()  + GetDiskVolumeSerialNumber();
            // The MAC of the first IP-enabled adapter, the last processor's ProcessorId and the C:
            // volume serial are joined, and only the first 30 characters are hashed, so the joined
            // text must be at least 30 long or Substring throws. Example: a 12-character MAC plus
            // a 16-character processor id gives 28, and the first 2 characters of the volume
            // serial complete the 30.
            string strMNum = strNumber.Substring(0, 30);
            return GetMD5Hash(strMNum);
        }

        /// <summary>
        /// Collects the MAC of every adapter whose IPEnabled flag is true, strips the colons,
        /// appends a pipe to each, then splits on the pipe. Two adapters give "AA|BB|", which
        /// becomes {"AA","BB",""}. With no enabled adapter the result is a single empty string, and
        /// GetMNum then uses that as its MAC part.
        /// </summary>
        public static string[] WMIGetMACString()
        {
            string MacStr = "";
            //获取网卡硬件地址 
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"] == true)
                {
                    MacStr += mo["MacAddress"].ToString().Replace(":", "") + "|";
                }
            }
            moc = null;
            mc = null;

            return MacStr.Split('|');
        }

        /// <summary>
        /// GetMD5Hash加密
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetMD5Hash(string input)
        {
            // The input first gets a fixed prefix from SetShuXuString, so the result differs from
            // a plain MD5 of the input. The UTF-8 bytes hash to 16 bytes, and each byte is written
            // as two lowercase hex digits, giving 32 characters; byte 0x0A, for instance, becomes
            // "0a".
            input = SetShuXuString(input);
            //创建实例
            MD5 md5Hash = System.Security.Cryptography.MD5.Create();
            //转换32位小写的MD5值
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString().ToLower();
        }

        /// <summary>
        /// SetShuXuString
        /// </summary>
        /// <param name="iput"></param>
        /// <returns></returns>
        private static string SetShuXuString(string iput)
        {
             // Prepends a fixed constant to the input. GetMD5Hash is its only caller here, so
             // changing the constant changes every machine code GetMNum produces.
             iput = "www.welrazo.com" + iput;
            return   iput;
        }
        /// <summary>
        /// 获取硬盘信息
        /// </summary>
        /// <returns></returns>
        public static string GetDiskVolumeSerialNumber()
        {
            ManagementClass mc = new ManagementClass("win32_NetworkAdapterConfiguration");
            // Reads VolumeSerialNumber of the WMI logical disk whose device id is c:. Get loads
            // the instance before the property is read, and any WMI exception goes to the caller.
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            disk.Get();
            return disk.GetPropertyValue("VolumeSerialNumber").ToString();
        }
        public static string GetCpu()
        {
            string strCpu = null;
            ManagementClass myCpu = new ManagementClass("win32_Processor");
            ManagementObjectCollection myCpuConnection = myCpu.GetInstances();
            // Walks every Win32_Processor instance and keeps only the last ProcessorId, so a
            // machine with several processors returns the last one. With no instances the result
            // stays null.
            foreach (ManagementObject myObject in myCpuConnection)
            {
                strCpu = myObject.Properties["Processorid"].Value.ToString();
            }
            return strCpu;
        }
        private void btnsave_Click(object sender, EventArgs e)
        {
            // Fields are checked in the order server, database, user. The first one that is empty
            // after trimming gets a message and focus, and nothing is saved. An empty password is
            // accepted.
            if (string.IsNullOrEmpty(sPubServer.Text.Trim()))
            {
                MessageBox.Show("请输入服务器名!!");
                sPubServer.Focus();
            }
            else if (string.IsNullOrEmpty(sPubDatabase.Text.Trim()))
            {
                MessageBox.Show("请输入数据库名!!");
                sPubDatabase.Focus();
            }
            else if (string.IsNullOrEmpty(sPubUID.Text.Trim()))
            {
                MessageBox.Show("请输入用户名!!");
                sPubUID.Focus();
            }
            else 
            {
                try
                {
                    // The connect timeout of 5 seconds makes a wrong server fail quickly. A failed
                    // Open lands in the catch, which shows a message and returns before any config
                    // value is written.
                    StringBuilder strBld = new StringBuilder();
                    strBld.Append("Server=");
                    strBld.Append(sPubServer.Text);
                    strBld.Append(";Database=");
                    strBld.Append(sPubDatabase.Text);
                    strBld.Append(";User ID=");
                    strBld.Append(sPubUID.Text);
                    strBld.Append(";Password=");
                    strBld.Append(sPubPWD.Text);
                    strBld.Append(";Connect Timeout=5");
                    SqlConnection Con = new SqlConnection(strBld.ToString());
                    Con.Open();
                }
                catch
                {
                    MessageBox.Show("数据库连接失败!!");
                    return;
                }
                    // Reached only after Open succeeded. Unlike the install and start paths, this
                    // save writes parkKey and does not write RecordSort. The password goes through
                    // DES.Encode, the counterpart of DES.Decode in frmSystemSet_Load.
                    config.UpdateConfig("dbServerIP", sPubServer.Text);
                    config.UpdateConfig("dbName", sPubDatabase.Text);
                    config.UpdateConfig("userID", sPubUID.Text);
                    config.UpdateConfig("userPw", DES.Encode(sPubPWD.Text));
                    config.UpdateConfig("parkKey", parkKey.Text);
                    config.UpdateConfig("protocolCode", tb_protocolCode.Text);
                    config.UpdateConfig("chargeTariff", cbchargeTariff.SelectedIndex.ToString());
                    config.UpdateConfig("xsd", cbxsd.SelectedIndex.ToString());
                    MessageBox.Show("恭喜你,设置成功!!");
            }
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which stops the logger started in the constructor.
            this.Close();
        }


        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The upgrade script must be in the Middleware folder under the startup path.
                // Checking here gives the user a warning, whereas UpdateExecuteSqlFile would just
                // return silently on a missing file.
                var fdFile = Application.StartupPath + "\\Middleware\\sql.sql";
                if (!System.IO.File.Exists(fdFile))
                {
                    MessageBox.Show("【" + fdFile + "】文件不存在，请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                progressBar2.Maximum = 100;
                this.Cursor = Cursors.WaitCursor;
                // The script runs on its own thread so the window stays responsive. Passing false
                // selects the upgrade script rather than the clear script. The worker's finally
                // block restores the wait cursor through Invoke.
                fThread = new Thread(UpdateExecuteSqlFile);
                fThread.Start(false);
            }
            catch (Exception Err)
            {
                // This catch only covers starting the thread. SQL errors from the script are
                // reported by UpdateExecuteSqlFile on the UI thread.
                this.Cursor = Cursors.Default;
                ParkingSqlHelper.Log.WorkLog(this.Text + "升级数据库", Err.Message + "\r\n" + Err.StackTrace);
                MessageBox.Show(Err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region ==获得是否升级完成
        /// <summary>
        /// 处理文件
        /// </summary>
        /// <param name="isClear"></param>
        public void UpdateExecuteSqlFile(object isClear)
        {
            // Runs on the thread started by button1_Click or btnClearDataBase_Click. isClear
            // arrives as an object because Thread.Start passes one: true selects the clear script,
            // false the upgrade script.
            var filePath = "";
            if (Convert.ToBoolean(isClear))
            {
                filePath = Application.StartupPath + "\\Middleware\\sql_Clear.sql";
            }
            else
            {
                filePath = Application.StartupPath + "\\Middleware\\sql.sql";
            }
            if (!System.IO.File.Exists(filePath))
            {
                return;
            }
            // Read as GBK and split on lines whose trimmed, upper-cased text is GO, because GO is
            // a batch separator for tools, not T-SQL that SqlCommand can run. Lines are joined
            // with CRLF. Lines that are exactly empty are skipped, but lines of spaces are kept. A
            // batch is added only when a GO line closes it, so "A, GO, B, GO" yields two batches.
            var sr = new System.IO.StreamReader(filePath, Encoding.GetEncoding("GBK"));
            ArrayList SqlList = new ArrayList();
            string SqlVar = "";
            string TxtVar = "";
            while (sr.Peek() > -1)
            {
                TxtVar = sr.ReadLine();
                if (TxtVar == "")
                {
                    continue;
                }
                if (TxtVar.Trim().ToUpper() != "GO")
                {
                    SqlVar += TxtVar;
                    SqlVar += "\r\n";
                }
                else if (TxtVar.Trim().ToUpper() == "GO")
                {
                    SqlList.Add(SqlVar);
                    SqlVar = "";
                }
            }
            sr.Close();
            try
            {
                // UpdateExeCommand runs every batch in one transaction and rethrows after rolling
                // back, so the catch below sees the first failing batch's error.
                UpdateExeCommand(SqlList, Convert.ToBoolean(isClear));
            }
            catch (Exception ex)
            {
                // The worker thread may not touch controls, so the cursor reset and the error box
                // are marshalled to the UI thread with Invoke.
                this.Invoke(new EventHandler((s, args) =>
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(this, ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally
            {
                // Runs on success and failure alike. It restores the cursor set by the button
                // handler and clears fThread.
                this.Invoke(new EventHandler((s, args) =>
                {
                    this.Cursor = Cursors.Default;
                }));
                fThread = null;
            }

        }

        /// <summary>
        /// 连接数据库
        /// </summary>
        private static SqlConnection Con;
        /// <summary>
        /// Builds an unopened connection from the current text boxes. The text is read inside
        /// Invoke because this runs on the script thread. Invoke blocks until the UI thread has
        /// appended every part, so the string is complete before the connection is created. No
        /// timeout is added, so the SqlClient default applies. The local Con hides the static field
        /// of the same name.
        /// </summary>
        public SqlConnection Getconn()
        {
            StringBuilder strBld = new StringBuilder();
            this.Invoke(new EventHandler((s, args) =>
            {
                strBld.Append("Server=");
                strBld.Append(sPubServer.Text);
                strBld.Append(";Database=");
                strBld.Append(sPubDatabase.Text);
                strBld.Append(";User ID=");
                strBld.Append(sPubUID.Text);
                strBld.Append(";Password=");
                strBld.Append(sPubPWD.Text);
            }));

            SqlConnection Con = new SqlConnection(strBld.ToString());
            return Con;
        }


        /// <summary>
        /// 执行更新命令
        /// </summary>
        /// <param name="varSqlList"></param>
        private void UpdateExeCommand(ArrayList varSqlList, bool isClear = false)
        {
            // Keeps the connection in the static Con field, opens it, and starts one transaction
            // that cmd shares across every batch, so the script is applied all or nothing.
            Con = this.Getconn();
            Con.Open();
            SqlTransaction tran = Con.BeginTransaction();
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = Con;
            cmd.Transaction = tran;
            try
            {
                // UpCount is set before the loop to give UpdateSetTextMessage its denominator.
                // Progress is reported after each batch; after the 3rd of 12 batches, n is 3.
                UpCount = varSqlList.Count;
                int n = 0;
                foreach (string str in varSqlList)
                {
                    cmd.CommandText = str;
                    cmd.ExecuteNonQuery();
                    n += 1;
                    UpdateSetTextMessage(n,isClear);
                }
                // Commit happens only after every batch has run. On the first failing batch, the
                // catch rolls back all batches already executed in this transaction and rethrows
                // to UpdateExecuteSqlFile.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw ex;
            }
            finally
            {
                // The connection is closed and the static field cleared whether the commit or the
                // rollback happened.
                Con.Close();
                Con = null;
            }
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="ipos"></param>
        private void UpdateSetTextMessage(int ipos,bool isClear=false)
        {
            // Called from the script thread, so InvokeRequired is true and the method re-enters
            // itself on the UI thread through SetPos with the same arguments. Invoke waits, so the
            // next batch does not start until the bar has moved.
            if (this.InvokeRequired)
            {
                SetPos cb = new SetPos(UpdateSetTextMessage);
                this.Invoke(cb, new object[] { ipos ,isClear});
            }
            else
            {
                // Integer percentage: batch 3 of 12 gives 300 / 12 = 25, and the last batch gives
                // exactly 100, matching the Maximum the button handlers set.
                progressBar2.Value = Convert.ToInt32((ipos * 100) / UpCount);
                // The success box appears once, at the last batch. Its text depends on whether the
                // clear or the upgrade script ran.
                if (ipos == UpCount)
                {
                    if (isClear)
                    {
                        MessageBox.Show(this.ActiveControl, "互联网停车数据库清除成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this.ActiveControl, "互联网停车数据库升级成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        #endregion


        #region ======安装服务=====
        /// <summary>
        /// The button text picks the branch: the install label means validate, save and install,
        /// and any other text means uninstall. The outer finally resets the progress bar and cursor
        /// on every path, including the early returns from validation.
        /// </summary>
        private void btnInston_Click(object sender, EventArgs e)
        {
  
            try {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    string NameService = "ParkingClient";
                    // The service executable is expected in the Middleware folder under the
                    // startup path; install and uninstall both use this path.
                    string ServicePath = Application.StartupPath + "\\Middleware\\ParkingClient.exe";
                    if (btnInston.Text == "安装服务")
                    {
                        try
                        {
                            #region 验证数据库名是否存在
                            // Same checks as btnsave_Click, plus a non-empty park key and protocol
                            // code. The first failure focuses the offending box and returns.
                            if (string.IsNullOrEmpty(sPubServer.Text.Trim()))
                            {
                                MessageBox.Show("请输入服务器名!!");
                                sPubServer.Focus();
                                return;
                            }
                            else if (string.IsNullOrEmpty(sPubDatabase.Text.Trim()))
                            {
                                MessageBox.Show("请输入数据库名!!");
                                sPubDatabase.Focus();
                                return;
                            }
                            else if (string.IsNullOrEmpty(sPubUID.Text.Trim()))
                            {
                                MessageBox.Show("请输入用户名!!");
                                sPubUID.Focus();
                                return;
                            }
                            else if (string.IsNullOrEmpty(parkKey.Text.Trim()))
                            {
                                MessageBox.Show("停车场授权编号不正确!!");
                                parkKey.Focus();
                                return;
                            }
                            else if (string.IsNullOrEmpty(tb_protocolCode.Text.Trim()))
                            {
                                MessageBox.Show("协议不正确!!");
                                tb_protocolCode.Focus();
                                return;
                            }
                            // A test connection with a 5-second timeout proves the values work
                            // before anything is written to config or installed.
                            StringBuilder strBld = new StringBuilder();
                            strBld.Append("Server=");
                            strBld.Append(sPubServer.Text);
                            strBld.Append(";Database=");
                            strBld.Append(sPubDatabase.Text);
                            strBld.Append(";User ID=");
                            strBld.Append(sPubUID.Text);
                            strBld.Append(";Password=");
                            strBld.Append(sPubPWD.Text);
                            strBld.Append(";Connection Timeout= 5 ");
                            SqlConnection Con = new SqlConnection(strBld.ToString());
                            try
                            {
                                Con.Open();
                                Con.Close();
                            }
                            catch
                            {
                                MessageBox.Show("数据库连接失败!!");
                                return;
                            }
                            #endregion

                            // Settings are saved before installation. This includes RecordSort,
                            // which btnsave_Click and btnSwitchServer_Click do not write.
                            config.UpdateConfig("dbServerIP", sPubServer.Text);
                            config.UpdateConfig("dbName", sPubDatabase.Text);
                            config.UpdateConfig("userID", sPubUID.Text);
                            config.UpdateConfig("userPw", DES.Encode(sPubPWD.Text));
                            config.UpdateConfig("protocolCode", tb_protocolCode.Text);
                            config.UpdateConfig("chargeTariff", cbchargeTariff.SelectedIndex.ToString());
                            config.UpdateConfig("xsd", cbxsd.SelectedIndex.ToString());
                            config.UpdateConfig("RecordSort", comboxSort.SelectedIndex.ToString());
                            // The bar counts four steps: environment check, install, auto-start
                            // setting and start. Maximum is therefore 4, and each successful step
                            // adds one.
                            progressBar2.Value = 0;
                            progressBar2.Maximum = 4;
                            //调用方法判断当前支持.net4.5框架的系统 WIn7及以上的系统或用户安装了.net4.5以上版本
                            Systemos getSystemos = GetOSystem.OS();                      //获取当前操作系统信息
                            // The OS check and the .NET 4.5 registry check each stop the install
                            // with a message when they fail. A failed ping only warns, and
                            // installation continues.
                            if (getSystemos.isok)
                            {
                                if (GetOSystem.Get45or451FromRegistry())
                                {
                                    if (GetOSystem.PingIpOrDomainName())
                                    { }
                                    else
                                    {
                                        MessageBox.Show("环境检测失败，请连接好互联网!!");
                                    }
                                    progressBar2.Value += 1;
                                    // Each step runs only if the previous one returned true. The
                                    // first failure shows its own message and skips the rest.
                                    if (InstallService(NameService, ServicePath))
                                    {
                                        progressBar2.Value += 1;
                                        if (ChangeServiceStartType(NameService))
                                        {
                                            progressBar2.Value += 1;
                                            if (StartService(NameService))
                                            {
                                                progressBar2.Value += 1;
                                                // After the start step, both button labels are set
                                                // from the service's real state, in the same way as
                                                // in frmSystemSet_Load.
                                                if (IsServiceIsExisted(NameService))
                                                {
                                                    this.btnInston.Text = "卸载服务";
                                                    btnSwitchServer.Enabled = true;
                                                    using (ServiceController scKTime = new ServiceController(NameService))
                                                    {
                                                        if (scKTime.Status == ServiceControllerStatus.Running)
                                                        {
                                                            btnSwitchServer.Text = "停止服务";
                                                        }
                                                        else if (scKTime.Status == ServiceControllerStatus.Stopped)
                                                        {
                                                            btnSwitchServer.Text = "启动服务";
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    this.btnInston.Text = "安装服务";
                                                    btnSwitchServer.Enabled = false;
                                                }
                                                // frmInfo is shown modally only after the start step
                                                // succeeded.
                                                frmInfo f = new frmInfo();
                                                f.ShowDialog();
                                            }
                                            else
                                            {
                                                MessageBox.Show("启动服务器失败,请检查权限!!");
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("设置服务器自动启动失败,请检查权限!!");
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("安装服务失败,检测是否存在已经启动的服务器!!");
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("环境检测失败，请安装.net 4.5以上版本!!");
                                }
                            }
                            else
                            {
                                MessageBox.Show("环境检测失败，请更换win7以上系统，目前支持(Win7 、win10 、windows Server2008 、windows server2012、等)!!");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                        }
                    }
                    else
                    {
                        // After UninstallService, existence is checked again. If removal failed,
                        // the button keeps the uninstall label and the toggle stays enabled.
                        if (IsServiceIsExisted(NameService))
                        {
                            UninstallService(NameService, ServicePath);
                        }
                        if (IsServiceIsExisted(NameService))
                        {
                            this.btnInston.Text = "卸载服务";
                            btnSwitchServer.Enabled = true;
                            using (ServiceController scKTime = new ServiceController(NameService))
                            {
                                if (scKTime.Status == ServiceControllerStatus.Running)
                                {
                                    btnSwitchServer.Text = "停止服务";
                                }
                                else if (scKTime.Status == ServiceControllerStatus.Stopped)
                                {
                                    btnSwitchServer.Text = "启动服务";
                                }
                            }
                        }
                        else
                        {
                            this.btnInston.Text = "安装服务";
                            btnSwitchServer.Enabled = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the uninstall branch, or raised outside the install try, end
                    // here and are only written to the log; the user sees no message.
                    LogManagement.WriteToFile(LoggerEnum.GENERAL_LOGGER, "btnInston_Click执行错误", LogLevel.FATAL, ex);
                }
            }
            finally {
                progressBar2.Value = 0;
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// 更改服务的启动类型
        /// </summary>
        /// <param name="serviceName">服务的名称不是显示名称</param>
        /// <returns>boolean</returns>
        public static bool ChangeServiceStartType(string serviceName)
        {
            try
            {
                // Opens HKLM\SYSTEM\CurrentControlSet\Services\<serviceName> for writing and sets
                // Start to 2, the automatic start type in that registry key. A missing key makes
                // OpenSubKey return null so the next call throws, and writing under HKLM needs
                // administrator rights. Every such exception becomes false.
                RegistryKey myReg = Registry.LocalMachine;
                RegistryKey newSubRegLocalMach = myReg.OpenSubKey("SYSTEM");
                RegistryKey newSubRegCurControlSet = newSubRegLocalMach.OpenSubKey("CurrentControlSet");
                RegistryKey newSubRegServices = newSubRegCurControlSet.OpenSubKey("Services");
                RegistryKey myservice = newSubRegServices.OpenSubKey(serviceName, true);
                myservice.SetValue("Start", 2);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="serviceName"></param>
        private bool StartService(string serviceName)
        {
            // The result starts as true, so a service that does not exist, is already running or
            // is start-pending returns true without any action.
            bool sign = true;
            //判断该服务是否存在
            var SerExist = IsServiceIsExisted(serviceName);
            if (SerExist)
            {
                ServiceController service = new ServiceController(serviceName);
                //如果服务正在运行或启动则直接返回
                if (service.Status == ServiceControllerStatus.Running || service.Status == ServiceControllerStatus.StartPending)
                {
                    return sign;
                }
                //启动服务
                service.Start();
                //等待1分钟直到服务启动
                for (int i = 0; i < 60; i++)
                {
                    // After Start, the status is polled once a second for up to 60 rounds. The
                    // result becomes false only when the poll at i == 59 still is not Running, so
                    // the worst case blocks the UI thread for about a minute.
                    service.Refresh();
                    System.Threading.Thread.Sleep(1000);
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        break;
                    }
                    if (i == 59)
                    {
                        sign = false;
                    }
                }
            }
            return sign;
        }

        /// <summary>
        /// 安装windows服务
        /// </summary>
        /// <param name="NameService">服务名</param>
        /// <param name="ServicePath">服务路径</param>
        private bool InstallService(string NameService, string ServicePath)
        {
            // When the service already exists, it is uninstalled first and this method calls
            // itself, which then takes the install path because the service is gone. If
            // uninstalling fails, the result is false and nothing is installed.
            bool sign = true;
            //判断该服务是否存在
            if (IsServiceIsExisted(NameService))
            {
                //存在先卸载服务,卸载成功后重新安装该服务
                if (!UninstallService(NameService, ServicePath))
                {
                    sign = false;
                }
                else
                {
                    InstallService(NameService, ServicePath);
                }
                return sign;

            }
            try
            {
                string exeFilename = Assembly.GetExecutingAssembly().Location;
                // AssemblyInstaller loads the service executable and runs its installers. Any
                // exception it throws becomes a false result.
                InstallmyService(null, ServicePath);
            }
            catch
            {
                sign = false;
            }
            return sign;
        }

        /// <summary>
        /// 判断服务是否存在
        /// </summary>
        /// <param name="NameService">服务名称</param>
        /// <returns>返回值</returns>
        public static bool IsServiceIsExisted(string NameService)
        {
            // Compares the name with each installed service's ServiceName, ignoring case, so it
            // matches the key name and not the display name. A null NameService throws on ToLower.
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController s in services)
            {
                if (s.ServiceName.ToLower() == NameService.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 安装服务
        /// </summary>
        /// <param name="stateSaver">安装状态</param>
        /// <param name="filepath">服务路径</param>
        public static void InstallmyService(IDictionary stateSaver, string filepath)
        {
            // UseNewContext gives this run a fresh install context. Install and then Commit run in
            // that order against the executable at filepath, with stateSaver passed through (null
            // from InstallService). Exceptions propagate to InstallService.
            AssemblyInstaller myassemblyInstaller = new AssemblyInstaller();
            myassemblyInstaller.UseNewContext = true;

            myassemblyInstaller.Path = filepath;
            myassemblyInstaller.Install(stateSaver);
            myassemblyInstaller.Commit(stateSaver);
            myassemblyInstaller.Dispose();
        }

        /// <summary>
        /// 卸载服务
        /// </summary>
        /// <param name="NameService"></param>
        /// <param name="ServicePath"></param>
        private bool UninstallService(string NameService, string ServicePath)
        {
            // Returns true when the service is absent, since there is nothing to remove. Otherwise
            // it runs the executable's uninstallers and reports false on any exception.
            bool sign = true;
            if (IsServiceIsExisted(NameService))
            {
                try
                {
                    string exeFilename = Assembly.GetExecutingAssembly().Location;
                    UnInstallmyService(ServicePath);
                }
                catch
                {
                    sign = false;
                }
            }
            return sign;
        }


        /// <summary>
        /// 卸载服务
        /// </summary>
        /// <param name="filepath"></param>
        public static void UnInstallmyService(string filepath)
        {
            // Runs the uninstallers of the executable at filepath with a fresh context and no
            // saved state. Exceptions propagate to UninstallService.
            AssemblyInstaller installer = new AssemblyInstaller();
            installer.UseNewContext = true;
            installer.Path = filepath;
            installer.Uninstall(null);
            installer.Dispose();
        }


        /// <summary>
        /// 启动电脑上指定windows服务
        /// </summary>
        /// <param name="windowsServiceName"></param>
        private void StartWindowsService(string windowsServiceName)
        {
            // Acts only from Stopped, and Running only writes to the console. Pending states do
            // nothing, and Start does not wait for Running.
            using (ServiceController sc = new ServiceController(windowsServiceName))
            {
                //判断服务是否已经启动

                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    Console.WriteLine("服务启动......");
                    sc.Start();
                    Console.WriteLine("服务已经启动......");
                }
                else if (sc.Status == ServiceControllerStatus.Running)
                {
                    Console.WriteLine("服务已经启动......");
                }

            }
        }

        /// <summary>
        /// 停止电脑上指定windows服务
        /// </summary>
        /// <param name="windowsServiceName"></param>
        private void StopWindowsService(string windowsServiceName)
        {
            // Mirror of StartWindowsService: only Running is stopped, Stopped only logs, and Stop
            // does not wait for the service to finish stopping.
            using (ServiceController sc = new ServiceController(windowsServiceName))
            {
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    Console.WriteLine("服务停止......");
                    sc.Stop();
                    Console.WriteLine("服务已经停止......");
                }
                else if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    Console.WriteLine("服务已经停止......");
                }
            }
        }




        #endregion

        /// <summary>
        /// Copies the on-screen connection fields into Parkpubvarable, so the DbHelper calls in the
        /// worker use what is typed rather than what was saved. Only the server name is trimmed.
        /// </summary>
        private void btnNotUploadedRecord_Click(object sender, EventArgs e)
        {
            //更新数据库连接
            Parkpubvarable.sPubServer = sPubServer.Text.Trim();
            Parkpubvarable.sPubDatabase = sPubDatabase.Text;
            Parkpubvarable.sPubUID = sPubUID.Text;
            Parkpubvarable.sPubPWD = sPubPWD.Text;

            this.UpdateTcpStateBW = new System.ComponentModel.BackgroundWorker();
            this.UpdateTcpStateBW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateTcpStateBW_DoWork);
            this.UpdateTcpStateBW.WorkerSupportsCancellation = true;
            // A new BackgroundWorker is created on each click, and only DoWork is attached, so
            // nothing runs on completion.
            this.UpdateTcpStateBW.RunWorkerAsync();
           
        }

        /// <summary>
        /// Holds the worker from the most recent click of btnNotUploadedRecord; each click replaces
        /// it.
        /// </summary>
        private BackgroundWorker UpdateTcpStateBW;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted T-SQL literal; a'b
            // becomes a''b. null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private void UpdateTcpStateBW_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reads every entry record whose InTime is not later than now. The comparison uses
                // a yyyy-MM-dd HH:mm:ss literal built from the local clock.
                string strSQL = @"select * from MYCARCOMERECORD where InTime <= '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                DataTable dt = ParkingSqlHelper.DbHelper.GetTable(strSQL);
                if (dt != null && dt.Rows.Count > 0)
                {
                    int j = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string CPH = dt.Rows[i]["CPH"].ToString();
                        string CardNO = dt.Rows[i]["CardNO"].ToString();
                        string CardType = dt.Rows[i]["CardType"].ToString();
                        // A null or unparsable InTime throws, ending the whole run in the catch at
                        // the bottom. Rows inserted before that point remain.
                        DateTime InTime = Convert.ToDateTime(dt.Rows[i]["InTime"].ToString());
                        string InGateName = dt.Rows[i]["InGateName"].ToString();
                        string InOperator = dt.Rows[i]["InOperator"].ToString();
                        string OrderNO = "";
                        string Photo = dt.Rows[i]["InPic"].ToString();
                        int LockStuat = 0;
                        decimal walletTotalMoney = 0;
                        decimal walletUsedMoney = 0;
                        int MoneyFlag = 0;
                        string PaySerialNO = "";

                        #region 编号
                        // Rows with an empty plate or card number are skipped entirely.
                        if (string.IsNullOrEmpty(CPH) || string.IsNullOrEmpty(CardNO))
                        {
                            continue;
                        }
                        // The order number is a 17-digit yyyyMMddHHmmssfff timestamp, a dash, and
                        // six characters starting at index 1 of the plate. The card number is used
                        // instead when the plate is shorter than 7. Plate ABC1234 gives the suffix
                        // -BC1234.
                        if (!string.IsNullOrEmpty(CPH) && CPH.Length >= 7)
                        {
                            OrderNO = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + CPH.Substring(1, 6);
                        }
                        else
                        {
                            OrderNO = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + CardNO.Substring(1, 6);
                        }
                        #endregion

                        // A record counts as already synced when a zh_EnterCar row has the same
                        // enter time and the same plate.
                        strSQL = "select * from zh_EnterCar where enterTime='" + InTime.ToString("yyyy-MM-dd HH:mm:ss") + "'";                        
                        // Plate and enter time together decide whether a row was synced before;
                        // the time is formatted to the second, the same precision the lookup
                        // literal carries.
                        strSQL += " and carNo='" + SqlEscape(CPH) + "'";
                        DataTable InfoDT = ParkingSqlHelper.DbHelper.GetTable(strSQL);
                        if (InfoDT !=null && InfoDT.Rows.Count>0)
                        {
                            continue;
                        }
                        #region 车类型
                        // Maps by the first four characters, case-insensitively: MTHA..MTHD become
                        // 3652..3655, FREA and FREB become 3656 and 3657, and MTHE..MTHH become
                        // 3661..3664. Any other value, or one shorter than four characters,
                        // becomes 3651; MthB01 becomes 3653.
                        if (CardType.Length >= 4)
                        {
                            if (CardType.Substring(0, 4).ToUpper() == "MTHA")
                            {
                                CardType = "3652";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "MTHB")
                            {
                                CardType = "3653";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "MTHC")
                            {
                                CardType = "3654";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "MTHD")
                            {
                                CardType = "3655";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "FREA")
                            {
                                CardType = "3656";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "FREB")
                            {
                                CardType = "3657";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "MTHE")
                            {
                                CardType = "3661";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "MTHF")
                            {
                                CardType = "3662";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "MTHG")
                            {
                                CardType = "3663";
                            }
                            else if (CardType.Substring(0, 4).ToUpper() == "MTHH")
                            {
                                CardType = "3664";
                            }
                            else
                            {
                                CardType = "3651";
                            }
                        }
                        else
                        {
                            CardType = "3651";
                        }
                        #endregion
                        // Text from the row passes through SqlEscape. InTime is concatenated with
                        // DateTime's default, culture-dependent ToString, while the lookup above
                        // uses an explicit format. Lock and wallet values are fixed zeros, and the
                        // reserve order number is empty.
                        strSQL = @"insert into zh_EnterCar(orderNo,carNo,carType,enterTime,gateName,operatorName,imgpath,reserveOrderNo,walletTotalMoney,lockstuat,imgflag,synflag)values ('" + SqlEscape(OrderNO) + "','" + SqlEscape(CPH) + "','" +CardType+ "','" + InTime + "','" + SqlEscape(InGateName) + "','" + SqlEscape(InOperator) + "','" + SqlEscape(Photo) + "','" +PaySerialNO+"','"+walletTotalMoney+"','"+LockStuat+"','"+walletUsedMoney+ "','" + MoneyFlag + "')";
                        j += ParkingSqlHelper.DbHelper.ExecuteNonQuery(CommandType.Text, strSQL);
                    }
                }
                // Shown after the loop whether or not any row was inserted. It is called from the
                // worker thread, not through Invoke.
                MessageBox.Show(this.ActiveControl, "同步成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user gets no message.
                LogManagement.WriteToFile("UpdateTcpStateBW_DoWork", LogLevel.FATAL, ex);

            }
        }

        private void btnClearDataBase_Click(object sender, EventArgs e)
        {
            try
            {
                // The clear script must exist in the Middleware folder before any confirmation is
                // asked.
                var fdFile = Application.StartupPath + "\\Middleware\\sql_Clear.sql";
                if (!System.IO.File.Exists(fdFile))
                {
                    MessageBox.Show("【" + fdFile + "】文件不存在，请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Three identical Yes/No prompts must all be answered Yes. Any No ends the handler
                // without touching the database.
                if (MessageBox.Show("清空数据库将导致数据全部丢失，请慎重选择，确定清空数据库？","提示",MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (MessageBox.Show("清空数据库将导致数据全部丢失，请慎重选择，确定清空数据库？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (MessageBox.Show("清空数据库将导致数据全部丢失，请慎重选择，确定清空数据库？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            this.progressBar2.Value = 0;
                            progressBar2.Maximum = 100;
                            this.Cursor = Cursors.WaitCursor;
                            // Passing true makes UpdateExecuteSqlFile run the clear script and
                            // UpdateSetTextMessage show the cleared message.
                            fThread = new Thread(UpdateExecuteSqlFile);
                            fThread.Start(true);
                        }
                    } 
                }              
            }
            catch (Exception Err)
            {
                this.Cursor = Cursors.Default;
                ParkingSqlHelper.Log.WorkLog(this.Text + "清空数据库", Err.Message + "\r\n" + Err.StackTrace);
                MessageBox.Show(Err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cbchargeTariff_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // cbxsd entries are chosen by the tariff's display text, so a saved xsd index
                // means different precision per tariff. Index 0 is no decimals under the first
                // tariff but one decimal under the second. Any other text leaves cbxsd unchanged.
                // The designer's three-item list is replaced by two items the first time this
                // runs.
                if (cbchargeTariff.Text == "标准收费")
                {
                    this.cbxsd.Items.Clear();
                    this.cbxsd.Items.Add("不带小数点");
                    this.cbxsd.Items.Add("一位小数点");
                    this.cbxsd.SelectedIndex = 0;
                }
                else if (cbchargeTariff.Text == "北京收费")
                {
                    this.cbxsd.Items.Clear();
                    this.cbxsd.Items.Add("一位小数点");
                    this.cbxsd.Items.Add("二位小数点");
                    this.cbxsd.SelectedIndex = 0;
                }
            }
            catch (Exception Err)
            {
               
                MessageBox.Show(Err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSyncTime_Click(object sender, EventArgs e)
        {
            try
            {
                // The connection is refreshed from the text boxes, with every field trimmed, the
                // password included.
                this.Cursor = Cursors.WaitCursor;
                //更新数据库连接
                Parkpubvarable.sPubServer = sPubServer.Text.Trim();
                Parkpubvarable.sPubDatabase = sPubDatabase.Text.Trim();
                Parkpubvarable.sPubUID = sPubUID.Text.Trim();
                Parkpubvarable.sPubPWD = sPubPWD.Text.Trim();

                // Park key and API address come from the database's system parameters. A missing
                // dictionary or entry gives an empty key, or the built-in default address. Both
                // statics are set before GetConfigInfo runs.
                SystemParameterBll systemParameterBll = new SystemParameterBll();
                Dictionary<string, string> systemParameterDict = systemParameterBll.GetSystemParameter();
                //parkKey
                Parkpubvarable.parkKey = systemParameterDict != null ? (systemParameterDict.ContainsKey("ParkKey") ? systemParameterDict["ParkKey"] : "") : "";
                //资源API地址
                Parkpubvarable.urlApi = systemParameterDict != null ? (systemParameterDict.ContainsKey("UrlAPI") ? systemParameterDict["UrlAPI"] : "http://api.obmetix.com/api/") : "http://api.obmetix.com/api/";

                enterCarBll enterCarBll = new enterCarBll();
                string jsonmessage = enterCarBll.GetConfigInfo();

                // A reply that is not a JSON object makes JObject.Parse throw into the catch. A
                // missing dateTime field gives an empty string, which TryParse rejects and which
                // leads to the settings message.
                string serverTimeStr = Convert.ToString(Newtonsoft.Json.Linq.JObject.Parse(jsonmessage)["dateTime"]);
                if (!String.IsNullOrEmpty(jsonmessage) && DateTime.TryParse(serverTimeStr, out DateTime result))
                {
                    // The parsed result only validates the text. The original string is passed to
                    // SetLocalTimeByStr, and its boolean decides which message appears.
                    bool isSet = ParkingSqlHelper.SetSystemDateTime.SetLocalTimeByStr(serverTimeStr);
                    if (isSet)
                    {
                        MessageBox.Show("同步服务器时间成功!");
                    }
                    else
                    {
                        MessageBox.Show("同步服务器时间失败!");
                    }
                }
                else
                {
                    MessageBox.Show("同步服务器时间失败，请先设置云车场相关参数!!!");
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnSwitchServer_Click(object sender, EventArgs e)
        {
            try
            {              
                // Field validation applies only when the button offers to start. Stopping skips it
                // but still needs a successful test connection, and config is rewritten before the
                // toggle.
                if (btnSwitchServer.Text == "启动服务")
                {
                    #region 验证数据库名是否存在
                    if (string.IsNullOrEmpty(sPubServer.Text.Trim()))
                    {
                        MessageBox.Show("请输入服务器名!!");
                        sPubServer.Focus();
                        return;
                    }
                    else if (string.IsNullOrEmpty(sPubDatabase.Text.Trim()))
                    {
                        MessageBox.Show("请输入数据库名!!");
                        sPubDatabase.Focus();
                        return;
                    }
                    else if (string.IsNullOrEmpty(sPubUID.Text.Trim()))
                    {
                        MessageBox.Show("请输入用户名!!");
                        sPubUID.Focus();
                        return;
                    }
                    else if (string.IsNullOrEmpty(parkKey.Text.Trim()))
                    {
                        MessageBox.Show("停车场授权编号不正确!!");
                        parkKey.Focus();
                        return;
                    }
                    else if (string.IsNullOrEmpty(tb_protocolCode.Text.Trim()))
                    {
                        MessageBox.Show("协议不正确!!");
                        tb_protocolCode.Focus();
                        return;
                    }
                    #endregion
                }
                StringBuilder strBld = new StringBuilder();
                strBld.Append("Server=");
                strBld.Append(sPubServer.Text);
                strBld.Append(";Database=");
                strBld.Append(sPubDatabase.Text);
                strBld.Append(";User ID=");
                strBld.Append(sPubUID.Text);
                strBld.Append(";Password=");
                strBld.Append(sPubPWD.Text);
                strBld.Append(";Connection Timeout= 5 ");
                SqlConnection Con = new SqlConnection(strBld.ToString());
                try
                {
                    Con.Open();
                    Con.Close();
                }
                catch
                {
                    MessageBox.Show("数据库连接失败!!");
                    return;
                }

                config.UpdateConfig("dbServerIP", sPubServer.Text);
                config.UpdateConfig("dbName", sPubDatabase.Text);
                config.UpdateConfig("userID", sPubUID.Text);
                config.UpdateConfig("userPw", DES.Encode(sPubPWD.Text));
                config.UpdateConfig("protocolCode", tb_protocolCode.Text);
                config.UpdateConfig("chargeTariff", cbchargeTariff.SelectedIndex.ToString());
                config.UpdateConfig("xsd", cbxsd.SelectedIndex.ToString());


                // Start or Stop is issued without waiting, and the label changes at once. A
                // pending state, or a missing service, leaves the label as it was.
                string servicename = "ParkingClient";

                if (IsServiceIsExisted(servicename))
                {
                    using (ServiceController scKTime = new ServiceController(servicename))
                    {
                        if (scKTime.Status == ServiceControllerStatus.Running)
                        {
                            Console.WriteLine("服务停止......");
                            scKTime.Stop();
                            btnSwitchServer.Text = "启动服务";
                        }
                        else if (scKTime.Status == ServiceControllerStatus.Stopped)
                        {
                            scKTime.Start();
                            btnSwitchServer.Text = "停止服务";
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes Parkpubvarable, then calls two update methods in order.
        /// </summary>
        private void btnMthCarAgainSync_Click(object sender, EventArgs e)
        {
            try
            {
                //更新数据库连接
                Parkpubvarable.sPubServer = sPubServer.Text.Trim();
                Parkpubvarable.sPubDatabase = sPubDatabase.Text;
                Parkpubvarable.sPubUID = sPubUID.Text;
                Parkpubvarable.sPubPWD = sPubPWD.Text;

                mthCarIssuePushBll mthCarIssuePushBll = new mthCarIssuePushBll();
                int result = mthCarIssuePushBll.UpdateMthCarFlag();
                // The count shown comes from UpdateMthCarChargeFlag, the second call; no message
                // appears when it is 0 or less.
                result = mthCarIssuePushBll.UpdateMthCarChargeFlag();
                if (result > 0)
                {
                    MessageBox.Show("本次共处理" + result.ToString() + "条月租车记录！", "提示");
                }               
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 重新推送车辆记录

        /// <summary>
        /// 车辆同步线程
        /// </summary>
        private BackgroundWorker carSyncWorker;

        /// <summary>
        /// 手动推送已发行车辆记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSyncIssue_Click(object sender, EventArgs e)
        {
            //判断是否按下Ctrl键
            var buttons = Control.ModifierKeys;
            // The click acts only while Ctrl is held, read from Control.ModifierKeys at the moment
            // of the click; a plain click does nothing.
            if ((buttons & Keys.Control) != Keys.Control) return;

            //判断是否运行
            if (carSyncWorker != null && carSyncWorker.IsBusy)
            {
                MessageBox.Show(this, "车辆同步线程已运行，请等待...");
                return;
            }

            // Disabling the button, together with the IsBusy check, keeps one sync running at a
            // time. CarSyncWorker_RunWorkerCompleted enables it again once DoWork ends.
            btnSyncIssue.Enabled = false;
            //更新数据库连接
            Parkpubvarable.sPubServer = sPubServer.Text.Trim();
            Parkpubvarable.sPubDatabase = sPubDatabase.Text;
            Parkpubvarable.sPubUID = sPubUID.Text;
            Parkpubvarable.sPubPWD = sPubPWD.Text;

            //启动后台线程
            carSyncWorker = new BackgroundWorker();
            // A new worker is created for each run, and both handlers are attached before
            // RunWorkerAsync so the completion event cannot be missed.
            carSyncWorker.WorkerSupportsCancellation = true;
            carSyncWorker.RunWorkerCompleted += CarSyncWorker_RunWorkerCompleted;
            carSyncWorker.DoWork += CarSyncWorker_DoWork;
            carSyncWorker.RunWorkerAsync();

        }

        private void CarSyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string strSQL;

                #region 更新 zh_MthCar 车辆表中信息
                // Refreshes each zh_MthCar row whose carNo matches an issue record's CPH. It
                // copies validity dates, issue date, owner details and a mapped type, and resets
                // synflag to 0 so the rows are uploaded again. CardState 5 sets stuat to 0 and any
                // other state sets 1. The CASE maps only MthA..MthD, FreA and FreB, and sends
                // everything else to 3651.
                strSQL = @"UPDATE zh_MthCar SET zh_MthCar.beginTime= CONVERT( VARCHAR ( 100), MYFAXINGSSUE.CarValidStartDate, 20 ), zh_MthCar.endTime= CONVERT ( VARCHAR ( 100 ), MYFAXINGSSUE.CarValidEndDate, 20 ), synflag = 0, zh_MthCar.carType= ( CASE MYFAXINGSSUE.CarCardType WHEN 'MthA' THEN '3652' WHEN 'MthB' THEN '3653' WHEN 'MthC' THEN '3654' WHEN 'MthD' THEN '3655' WHEN 'FreA' THEN '3656' WHEN 'FreB' THEN '3657' ELSE '3651' END ) , zh_MthCar.iusseTime=CONVERT(VARCHAR(100),MYFAXINGSSUE.CarIssueDate,20), zh_MthCar.userNo=MYFAXINGSSUE.UserNO, zh_MthCar.userName=MYJIBENZILIAO.UserName, zh_MthCar.homeAddress =MYJIBENZILIAO.homeAddress, zh_MthCar.mobNumber =MYJIBENZILIAO.MobNumber, zh_MthCar.stuat =(CASE MYFAXINGSSUE.CardState WHEN '5' THEN '0' ELSE '1' END ) FROM zh_MthCar, MYFAXINGSSUE, MYJIBENZILIAO WHERE zh_MthCar.carNo= MYFAXINGSSUE.CPH AND MYJIBENZILIAO.UserNO=MYFAXINGSSUE.UserNO;";
                // ExecuteScalar is used only to run the UPDATE; its return value is not read.
                DbHelper.ExecuteScalar(CommandType.Text, strSQL);
                #endregion

                // Reads issue records with CardState 0. The left join keeps rows with no owner
                // record; their owner columns come back as DBNull and become empty strings through
                // ToString.
                strSQL = @"select
                            F.CPH,
                            F.CarCardType,
                            F.CarValidStartDate,
                            F.CarValidEndDate,
                            F.CarIssueDate,
                            F.UserNO,
                            J.UserName,
                            J.HomeAddress,
                            J.MobNumber,
                            J.ZipCode  from MYFAXINGSSUE F  left join MYJIBENZILIAO J on F.UserNO=J.UserNO where F.CardState=0";
                DataTable dt = ParkingSqlHelper.DbHelper.GetTable(strSQL);
                if (dt != null && dt.Rows.Count >0)
                {
                    int j = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string CarNo = dt.Rows[i]["CPH"].ToString();
                        string carType = dt.Rows[i]["CarCardType"].ToString();

                        // Same prefix mapping as in UpdateTcpStateBW_DoWork, except that unknown
                        // or short types fall back to 3652 instead of 3651.
                        if (carType.Length >= 4)
                        {
                            if (carType.Substring(0, 4).ToUpper() == "MTHA")
                            {
                                carType = "3652";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "MTHB")
                            {
                                carType = "3653";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "MTHC")
                            {
                                carType = "3654";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "MTHD")
                            {
                                carType = "3655";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "FREA")
                            {
                                carType = "3656";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "FREB")
                            {
                                carType = "3657";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "MTHE")
                            {
                                carType = "3661";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "MTHF")
                            {
                                carType = "3662";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "MTHG")
                            {
                                carType = "3663";
                            }
                            else if (carType.Substring(0, 4).ToUpper() == "MTHH")
                            {
                                carType = "3664";
                            }
                            else
                            {
                                carType = "3652";
                            }
                        }
                        else
                        {
                            carType = "3652";
                        }
                        // A null or unparsable date throws, ending the run in the catch below;
                        // rows inserted before that point remain.
                        DateTime beginTime = Convert.ToDateTime(dt.Rows[i]["CarValidStartDate"].ToString());
                        DateTime endTime = Convert.ToDateTime(dt.Rows[i]["CarValidEndDate"].ToString());
                        DateTime iusseTime = Convert.ToDateTime(dt.Rows[i]["CarIssueDate"].ToString());
                        string userNo = dt.Rows[i]["UserNO"].ToString();
                        string userName = dt.Rows[i]["UserName"].ToString();
                        string homeAddress = dt.Rows[i]["HomeAddress"].ToString();
                        string mobNumber = dt.Rows[i]["MobNumber"].ToString();
                        // The ZipCode column is what the insert stores as carSpalcesNum.
                        string carSpalcesNum = dt.Rows[i]["ZipCode"].ToString();

                        string stuat = "1";
                        string synflag = "0";
                        // A car counts as present when zh_MthCar has the same plate, stuat 1, and
                        // the same issue time to the second. Only then is the insert skipped, so a
                        // reissue with a new issue time adds another row.
                        strSQL = @"select * from zh_MthCar where carNo='" + SqlEscape(CarNo) + "' and stuat=1 and iusseTime='"+ iusseTime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        DataTable InfoDT = ParkingSqlHelper.DbHelper.GetTable(strSQL);
                        if (InfoDT == null || (InfoDT != null && InfoDT.Rows.Count == 0))
                        {
                            // New rows get stuat 1 and synflag 0. Dates use an explicit yyyy-MM-dd
                            // HH:mm:ss format, and text values go through SqlEscape.
                            strSQL = @"insert into zh_MthCar (carNo,carType,beginTime,endTime,iusseTime,userNo,userName,homeAddress,mobNumber,carSpalcesNum,stuat,synflag)
                                   values ('" + SqlEscape(CarNo) + "','" + carType + "','" + beginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + endTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + iusseTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(userNo) + "','" + SqlEscape(userName) + "','" + SqlEscape(homeAddress) + "','" + SqlEscape(mobNumber) + "','" + SqlEscape(carSpalcesNum) + "','" + stuat + "','" + synflag + "')";
                            j += ParkingSqlHelper.DbHelper.ExecuteNonQuery(CommandType.Text, strSQL);

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // DoWork runs off the UI thread, so the error box is shown through Invoke. The ??
                // operator covers a null message.
                this.Invoke(new MethodInvoker(() =>
                {
                    MessageBox.Show(ex.Message ?? "");
                }));
            }
        }

        private void CarSyncWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted fires after DoWork returns, including after it caught an error,
            // so the button always becomes usable again.
            this.Invoke(new MethodInvoker(() =>
            {
               btnSyncIssue.Enabled = true;
            }));
        }
        #endregion

        private void frmSystemSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the logger started in the constructor. It runs on every close path, including
            // btnclose_Click.
            LogManagement.StopLog();
        }
    }
}
