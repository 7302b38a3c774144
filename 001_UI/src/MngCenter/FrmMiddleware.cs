/*
 * Provides a small WinForms tool window for a parking middleware service. It copies issue records
 * and entry records from local source tables into zh_MthCar and zh_EnterCar, sets the local clock
 * from a cloud platform reply, stores the record upload order setting and restarts the service.
 * Each of the two record syncs runs on its own BackgroundWorker field. A new worker is made per
 * click and refused while the previous one is busy, and the workers touch the form only through
 * Invoke. SQL text is built by string interpolation, with most text values passed through
 * SqlEscape, and results go to lblMsg, a message box or the log.
 */
using DevComponents.DotNetBar;
using log4net.Repository.Hierarchy;
using MaterialSkin.Controls;
using Model;
using Model.mysql_Dapper;
using Newtonsoft.Json.Linq;
using SQLDAL.db;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using UI.CR;
using UI.SystemConfiguration;

namespace UI.MngCenter
{
    /// <summary>
    /// Holds five actions in one group box: four buttons and the sort combo, which report through
    /// lblMsg with the current time as a prefix.
    /// </summary>
    public class FrmMiddleware : MaterialForm
    {
        /// <summary>
        /// Worker for the issue-record sync; a new instance replaces it on each accepted click, so
        /// IsBusy is checked only on the most recent run.
        /// </summary>
        private System.ComponentModel.BackgroundWorker carSyncWorker;
        /// <summary>
        /// Worker for the entry-record sync; it has no completion handler, so its DoWork posts the
        /// success message itself.
        /// </summary>
        private BackgroundWorker UpdateTcpStateBW;
        private MaterialSkin.Controls.ButtonEx btnNotUploadedRecord;
        private MaterialSkin.Controls.ButtonEx btnSyncIssue;
        /// <summary>
        /// Focus sink: the constructor adds it off-screen at (-555, -555), and the handlers focus
        /// it first, so keyboard focus leaves the clicked control.
        /// </summary>
        private Button btnFocus = new Button();
        private System.Windows.Forms.GroupBox grpContent;
        private System.Windows.Forms.ComboBox comboxSort;
        private System.Windows.Forms.Label label13;
        private MaterialSkin.Controls.ButtonEx btnSyncTime;
        private ToolTip toolTip1;
        private DevComponents.DotNetBar.LabelX lblMsg;
        private MaterialSkin.Controls.ButtonEx btnServiceRest;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// True while Load sets comboxSort from the stored setting, so
        /// comboxSort_SelectedIndexChanged does not write the same value back or post a message.
        /// </summary>
        private bool isLoading = false;
        public FrmMiddleware()
        {
            InitializeComponent();
            this.Controls.Add(this.btnFocus);
            this.btnFocus.Location = new System.Drawing.Point(-555, -555);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through and interpolates as an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Starts the issue sync only when Ctrl is held during the click and no earlier run is
        /// still busy; the button stays disabled until CarSyncWorker_RunWorkerCompleted enables it
        /// again.
        /// </summary>
        private void btnSyncIssue_Click(object sender, EventArgs e)
        {
            this.btnFocus.Focus();
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：同步车辆发行记录需按Ctrl操作！";
                return;
            }
            if (carSyncWorker != null && carSyncWorker.IsBusy)
            {
                lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：同步车辆发行记录线程已运行，请等待...";
                return;
            }
            btnSyncIssue.Enabled = false;
            carSyncWorker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };
            carSyncWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CarSyncWorker_RunWorkerCompleted);
            carSyncWorker.DoWork += new DoWorkEventHandler(CarSyncWorker_DoWork);
            carSyncWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a pool thread. It first updates zh_MthCar rows that already match an issue
        /// record, then inserts issue records with CardState 0 that have no matching valid row.
        /// Errors are shown in a message box and swallowed, so the completion handler cannot tell
        /// success from failure.
        /// </summary>
        private void CarSyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            { 
                // Cursor changes go through Invoke because this method runs off the UI thread.
                Invoke(new MethodInvoker(() => { this.Cursor = Cursors.WaitCursor; }));
                String sql;
                DataTable dt = new DataTable();
                SQLHelper sqlHelper = new SQLHelper();
                //1.同步车辆发行记录
                //（1）已经存在则更新zh_MthCar表
                string sqlSyncIssue = $"UPDATE zh_MthCar " +
                        $"SET zh_MthCar.beginTime= CONVERT( VARCHAR ( 100), MYFAXINGSSUE.CarValidStartDate, 20 )," +
                        $" zh_MthCar.endTime= CONVERT ( VARCHAR ( 100 ), MYFAXINGSSUE.CarValidEndDate, 20 )," +
                        $" synflag = 0," +
                        $" zh_MthCar.carType= ( CASE MYFAXINGSSUE.CarCardType WHEN 'MthA' THEN '3652' WHEN 'MthB' THEN '3653' WHEN 'MthC' THEN '3654' WHEN 'MthD' THEN '3655' WHEN 'FreA' THEN '3656' WHEN 'FreB' THEN '3657' WHEN 'MthE' THEN '3661' WHEN 'MthF' THEN '3662' WHEN 'MthG' THEN '3663' WHEN 'MthH' THEN '3664' ELSE '3651' END ) ," +
                        $" zh_MthCar.iusseTime=CONVERT(VARCHAR(100),MYFAXINGSSUE.CarIssueDate,20)," +
                        $" zh_MthCar.userNo=MYFAXINGSSUE.UserNO," +
                        $" zh_MthCar.userName=MYJIBENZILIAO.UserName," +
                        $" zh_MthCar.homeAddress =MYJIBENZILIAO.homeAddress," +
                        $" zh_MthCar.mobNumber =MYJIBENZILIAO.MobNumber," +
                        $" zh_MthCar.stuat =(CASE MYFAXINGSSUE.CardState WHEN '5' THEN '0' ELSE '1' END ) " +
                        $"FROM zh_MthCar, MYFAXINGSSUE, MYJIBENZILIAO " +
                        $"WHERE zh_MthCar.carNo= MYFAXINGSSUE.CPH " +
                        $"AND MYJIBENZILIAO.UserNO=MYFAXINGSSUE.UserNO;";
                // The update joins on plate (carNo = CPH) and user number. It maps the card type
                // text to a numeric code, with any unlisted type becoming 3651, and writes dates
                // with CONVERT style 20 (yyyy-mm-dd hh:mi:ss). It sets stuat to 0 for CardState 5
                // and to 1 for every other state, and resets synflag to 0.
                sqlHelper.ExecuteSql(sqlSyncIssue);
                //（2）不存在则插入数据
                sql = $"select F.CPH,F.CarCardType,F.CarValidStartDate,F.CarValidEndDate,F.CarIssueDate,F.UserNO,J.UserName,J.HomeAddress,J.MobNumber,J.ZipCode from MYFAXINGSSUE F " +
                           $" left join MYJIBENZILIAO J on F.UserNO=J.UserNO where F.CardState=0";
                // The left join keeps issue records without a matching user row; their user fields
                // then read as empty strings.
                dt = sqlHelper.GetTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    Int32 count = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        String carNo = dt.Rows[i]["CPH"].ToString();
                        String carType = dt.Rows[i]["CarCardType"].ToString();
                        carType = CR.CR.CardTypeConvert(carType);
                        // A DBNull date becomes an empty string here, which Convert.ToDateTime
                        // rejects; the exception ends the loop and skips all remaining rows.
                        DateTime beginTime = Convert.ToDateTime(dt.Rows[i]["CarValidStartDate"].ToString());
                        DateTime endTime = Convert.ToDateTime(dt.Rows[i]["CarValidEndDate"].ToString());
                        DateTime iusseTime = Convert.ToDateTime(dt.Rows[i]["CarIssueDate"].ToString());
                        String userNo = dt.Rows[i]["UserNO"].ToString();
                        String userName = dt.Rows[i]["UserName"].ToString();
                        String homeAddress = dt.Rows[i]["HomeAddress"].ToString();
                        String mobNumber = dt.Rows[i]["MobNumber"].ToString();
                        String zipCode = dt.Rows[i]["ZipCode"].ToString();
                        String carSpalcesNum = "1";
                        String stuat = "0";
                        // A row counts as already present only when plate, stuat 1 and issue time
                        // to the second all match; rows that the update above set to stuat 0 do
                        // not block a new insert.
                        sql = $"select * from zh_MthCar where carNo='{SqlEscape(carNo)}' and stuat=1 and iusseTime='{iusseTime.ToString("yyyy-MM-dd HH:mm:ss")}'";
                        DataTable dtIssue = sqlHelper.GetTable(sql);
                        if (dtIssue == null || (dtIssue != null && dtIssue.Rows.Count == 0))
                        {
                            // The owner's ZipCode holds the space count, as elsewhere; the pass
                            // is stored valid (stuat 1) and not yet uploaded (synflag 0).
                            sql = $"insert into zh_MthCar (carNo,carType,beginTime,endTime,iusseTime,userNo,userName,homeAddress,mobNumber,carSpalcesNum,stuat,synflag) " +
                              $"values ('{SqlEscape(carNo)}','{SqlEscape(carType)}','{beginTime.ToString("yyyy-MM-dd HH:mm:ss")}','{endTime.ToString("yyyy-MM-dd HH:mm:ss")}','{iusseTime.ToString("yyyy-MM-dd HH:mm:ss")}','{SqlEscape(userNo)}','{SqlEscape(userName)}','{SqlEscape(homeAddress)}','{SqlEscape(mobNumber)}','{SqlEscape(zipCode)}','{carSpalcesNum}','{stuat}')";
                            count += sqlHelper.ExecuteSql(sql);
                        }
                    }
                }
            }
            catch( Exception ex)
            {
                // Skips the message box once the form has been closed while the worker ran, since
                // Invoke needs a live handle.
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(() => {
                        MessageBox.Show($"{ex.Message}");
                    }));
                }
            }
            finally
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(() => { this.Cursor = Cursors.Default; }));
                }
            }
        }

        /// <summary>
        /// Fires after DoWork returns, whether or not it caught an error, so the button is enabled
        /// again and the same message is posted in both cases.
        /// </summary>
        private void CarSyncWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                Invoke(new MethodInvoker(() => {
                    btnSyncIssue.Enabled = true;
                    lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：同步车辆发行记录";
                }));
            }
        }
 
        /// <summary>
        /// Unlike btnSyncIssue, there is no Ctrl requirement here; a click while the previous
        /// worker is still busy is ignored.
        /// </summary>
        private void btnNotUploadedRecord_Click(object sender, EventArgs e)
        {
            this.btnFocus.Focus();
            if (UpdateTcpStateBW != null && UpdateTcpStateBW.IsBusy)
            {
                return;
            }
            UpdateTcpStateBW = new BackgroundWorker();
            UpdateTcpStateBW.DoWork += new DoWorkEventHandler(UpdateTcpStateBW_DoWork);
            UpdateTcpStateBW.WorkerSupportsCancellation = true;
            UpdateTcpStateBW.RunWorkerAsync();
        }
        /// <summary>
        /// Copies every MYCARCOMERECORD row with InTime up to now into zh_EnterCar, unless a row
        /// with the same plate and entry time already exists. Rows lacking a plate or card number
        /// are skipped. The success message is posted only when the whole loop completes; any
        /// exception is logged and nothing is shown to the user.
        /// </summary>
        private void UpdateTcpStateBW_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Invoke(new MethodInvoker(() => { this.Cursor = Cursors.WaitCursor; }));
                SQLHelper sqlHelper = new SQLHelper();
                String sql = $"select * from MYCARCOMERECORD where InTime <= '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}'";
                DataTable dt = sqlHelper.GetTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    Int32 count = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        String cph = dt.Rows[i]["CPH"].ToString();
                        String cardNo = dt.Rows[i]["CardNO"].ToString();
                        String carType = dt.Rows[i]["CardType"].ToString();
                        DateTime enterTime = Convert.ToDateTime(dt.Rows[i]["InTime"].ToString());
                        String gateName = dt.Rows[i]["InGateName"].ToString();
                        String operatorName = dt.Rows[i]["InOperator"].ToString();
                        String reserveOrderNo = "";
                        String imgpath = dt.Rows[i]["InPic"].ToString();
                        Int32 lockstuat = 0;
                        Decimal walletTotalMoney = 0;
                        Decimal payMoney = 0;
                        Int32 imgflag = 0;
                        String entryId = "";
                        if (!String.IsNullOrEmpty(cph) && !String.IsNullOrEmpty(cardNo))
                        {
                            // Plates of 7 or more characters give the id a yyyyMMddHHmmssfff
                            // timestamp, a hyphen, then characters 1 to 6 of the plate, so
                            // "粤B12345" contributes "B12345". Shorter plates use characters 1 to 6
                            // of the card number instead, or the whole card number when it has
                            // fewer than 7 characters. The timestamp is the current time, not
                            // InTime.
                            if ((!String.IsNullOrEmpty(cph)) && cph.Length >= 7)
                            {
                                //1.1车牌正常
                                entryId = $"{DateTime.Now.ToString("yyyyMMddHHmmssfff")}-{cph.Substring(1, 6)}";
                            }
                            else
                            {
                                //1.2车牌无车牌
                                entryId = $"{DateTime.Now.ToString("yyyyMMddHHmmssfff")}-{(cardNo.Length >= 7 ? cardNo.Substring(1, 6) : cardNo)}";
                            }
                            // The duplicate check matches on plate and entry time, to the second.
                            sql = $"select * from zh_EnterCar where enterTime='{enterTime.ToString("yyyy-MM-dd HH:mm:ss")}' and carNo='{SqlEscape(cph)}'";
                            DataTable dtEnter = sqlHelper.GetTable(sql);
                            if (dtEnter == null || (dtEnter != null && dtEnter.Rows.Count <= 0))
                            {
                                //4操作入库数据库
                                if (carType.Length >= 4)
                                {
                                    // Card type is matched on its first four characters, ignoring
                                    // case: "MthA01" gives MTHA and 3652. A value under four
                                    // characters, such as "Tmp", or any unlisted prefix falls back
                                    // to 3651. The list mirrors the CASE in the issue sync's
                                    // UPDATE.
                                    if (carType.Substring(0, 4).ToUpper() == "MTHA")
                                    {
                                        carType = "3652";//长租
                                    }
                                    else if (carType.Substring(0, 4).ToUpper() == "MTHB")
                                    {
                                        carType = "3653";//长租
                                    }
                                    else if (carType.Substring(0, 4).ToUpper() == "MTHC")
                                    {
                                        carType = "3654";//长租
                                    }
                                    else if (carType.Substring(0, 4).ToUpper() == "MTHD")
                                    {
                                        carType = "3655";//长租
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
                                        carType = "3661";//长租
                                    }
                                    else if (carType.Substring(0, 4).ToUpper() == "MTHF")
                                    {
                                        carType = "3662";//长租
                                    }
                                    else if (carType.Substring(0, 4).ToUpper() == "MTHG")
                                    {
                                        carType = "3663";//长租
                                    }
                                    else if (carType.Substring(0, 4).ToUpper() == "MTHH")
                                    {
                                        carType = "3664";//长租
                                    }
                                    else
                                    {
                                        carType = "3651";//临租
                                    }
                                }
                                else
                                {
                                    carType = "3651";//临租
                                }
                                // The trailing values (empty reserveOrderNo and zero money, lock
                                // and flag values) are the same for every inserted row.
                                sql = $"insert into zh_EnterCar(orderNo,carNo,carType,enterTime,gateName,operatorName,imgpath,reserveOrderNo,walletTotalMoney,lockstuat,imgflag,synflag)" +
                                   $"values" +
                                   $" ('{SqlEscape(entryId)}','{SqlEscape(cph)}','{carType}','{enterTime.ToString("yyyy-MM-dd HH:mm:ss")}','{SqlEscape(gateName)}','{SqlEscape(operatorName)}','{SqlEscape(imgpath)}','{reserveOrderNo}','{walletTotalMoney.ToString()}','{lockstuat.ToString()}','{payMoney.ToString()}','{imgflag.ToString()}')";
                                count += sqlHelper.ExecuteSql(sql);
                            }
                        }
                    }
                }
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new Action(() => {
                        lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：同步未上传云车场记录同步成功";
                    }));
                }
            }
            catch (Exception ex)
            {
                // Errors go only to the log; the finally block still restores the cursor.
                LogManagement.WriteToFile("UpdateTcpStateBW_DoWork", LogLevel.Error, ex);
            }
            finally
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(() => { this.Cursor = Cursors.Default; }));
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the gateway pings and the HTTP post block the form until they
        /// return. It sends the version, park key, host name and LAN IP to the platform. It then
        /// reads data.dateTime from the reply and passes it to CR.CR.SetDate.
        /// </summary>
        private void btnSyncTime_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.btnFocus.Focus();
                dynamic json = new System.Dynamic.ExpandoObject();
                json.version = Model.PubVal.CouldParkVersion;
                json.key = Model.PubVal.ParkKey;
                //获取当前计算机名称
                var hostname = Dns.GetHostName();
                json.computerName = hostname;
                //获取IP地址
                string LANIP = "";
                // An empty gateway splits into a single element, so no address passes the length
                // check below and LANIP stays empty.
                string gateWayIp = GetGateway();
                IPAddress[] ips = Dns.GetHostAddresses(hostname);
                foreach (IPAddress ip in ips)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        if (!String.IsNullOrEmpty(ip.ToString()))
                        {
                            String[] ipAndGate = ip.ToString().Split('.');
                            String[] gateArr = gateWayIp.Split('.');
                            if (ipAndGate.Length >= 3 && gateArr.Length >= 3)
                            {
                                if (ipAndGate[2] == gateArr[2])
                                {
                                    LANIP = ip.ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
                json.LANIP = LANIP;
                //获取云平台版本配置参数
                String result = HttpHelper.HttpPost("OfflineMiddlwareSystemConfig", Newtonsoft.Json.JsonConvert.SerializeObject(json), false, "Park/");
                LogManagement.WriteToFile("请求获取云平台配置参数返回结果：" + result, LogLevel.Info, null);
                // A reply that is empty or not JSON throws here and reaches the catch, which shows
                // the message box. The data value is converted to text and parsed as its own
                // object.
                var jsonRoot = JObject.Parse(result);
                jsonRoot = JObject.Parse(Convert.ToString(jsonRoot["data"]));
                String serverDatetime = Convert.ToString(jsonRoot["dateTime"]);
                DateTime dt;
                //设置时间
                if (!String.IsNullOrEmpty(result) && DateTime.TryParse(serverDatetime, out dt))
                {
                    Boolean ret = CR.CR.SetDate(Convert.ToDateTime(serverDatetime));
                    if (ret)
                    {
                        lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：同步服务器时间成功";
                    }
                    else
                    {
                        lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：同步服务器时间失败";
                    }
                }
                else
                {
                    lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：同步服务器时间失败，请先设置云车场相关参数!!!";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the first gateway address that answers a ping, trying interfaces in
        /// GetAllNetworkInterfaces order. It returns an empty string when none answers or when any
        /// call throws, including a failed ping.
        /// </summary>
        private string GetGateway()
        {
            try
            {
                string gateway = "";
                //获取网卡
                NetworkInterface[] nfs = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface ics in nfs)
                {
                    IPInterfaceProperties IPpro = ics.GetIPProperties();
                    //获取网关地址
                    GatewayIPAddressInformationCollection gateways = IPpro.GatewayAddresses; foreach (GatewayIPAddressInformation gateway1 in gateways)
                    {
                        //ping检测网关是否可达
                        Ping ping = new Ping();
                        if (ping.Send(gateway1.Address.ToString()).Status == IPStatus.Success)
                        {
                            //返回网关
                            gateway = gateway1.Address.ToString();
                            // Stops at this interface's first reachable gateway; the check below
                            // then returns it without trying later interfaces.
                            break;
                        }
                    }
                    if (gateway.Length > 0)
                    {
                        return gateway;
                    }
                }
                return gateway;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Shows the stored RecordSort setting, whose value is used directly as the combo index (0
        /// is 正序, 1 is 倒序). A value that is not a number or is out of range throws, is logged, and
        /// leaves the combo unselected.
        /// </summary>
        private void FrmMiddleware_Load(object sender, EventArgs e)
        {
            try
            {
                this.isLoading = true;
                this.btnFocus.Focus();
                this.comboxSort.SelectedIndex = Convert.ToInt32(CR.CR.GetMiddlewareConfig("RecordSort"));
            }
            catch( Exception ex)
            {
                LogManagement.WriteToFile(LoggerEnum.MainErrorLog, "FrmMiddleware_Load执行异常", LogLevel.Error, ex);
            }
            finally
            {
                this.isLoading = false;
            }
        }

        /// <summary>
        /// Saves the new index as RecordSort; the message tells the user the change takes effect
        /// only after the middleware restarts.
        /// </summary>
        private void comboxSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.isLoading)
                {
                    CR.CR.SetMiddlewareConfig("RecordSort", this.comboxSort.SelectedIndex.ToString());
                    this.lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：进出场记录上传顺序参数更改成功，重启中间件后生效！";
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile(LoggerEnum.MainErrorLog, "comboxSort_SelectedIndexChanged执行异常", LogLevel.Error, ex);
            }
        }

        /// <summary>
        /// Saves the middleware configuration first, then runs Middleware\Restart.bat through
        /// CR.CR.ExecuteCommandAsAdmin. The path is built from Environment.CurrentDirectory, the
        /// process working directory, which need not be the executable's folder. Errors are logged
        /// only, with no message to the user.
        /// </summary>
        private void btnServiceRest_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                CR.CR.SaveMiddlewareCofig();
                CR.CR.ExecuteCommandAsAdmin($"{Environment.CurrentDirectory}\\Middleware\\Restart.bat");
                this.lblMsg.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：重启中间件服务操作成功！";
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile(LoggerEnum.MainErrorLog, "btnServiceRest_Click执行异常", LogLevel.Error, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds toolTip1, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: four buttons and the sort combo sit inside grpContent, with lblMsg as
        /// the status area. The combo's item order defines the RecordSort values, index 0 for 正序
        /// and 1 for 倒序, so reordering the items changes what the stored values mean.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMiddleware));
            this.btnNotUploadedRecord = new MaterialSkin.Controls.ButtonEx();
            this.btnSyncIssue = new MaterialSkin.Controls.ButtonEx();
            this.grpContent = new System.Windows.Forms.GroupBox();
            this.btnServiceRest = new MaterialSkin.Controls.ButtonEx();
            this.lblMsg = new DevComponents.DotNetBar.LabelX();
            this.btnSyncTime = new MaterialSkin.Controls.ButtonEx();
            this.comboxSort = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNotUploadedRecord
            // 
            this.btnNotUploadedRecord.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(187)))), ((int)(((byte)(251)))));
            this.btnNotUploadedRecord.FlatAppearance.BorderSize = 0;
            this.btnNotUploadedRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNotUploadedRecord.Location = new System.Drawing.Point(19, 61);
            this.btnNotUploadedRecord.Name = "btnNotUploadedRecord";
            this.btnNotUploadedRecord.Size = new System.Drawing.Size(299, 23);
            this.btnNotUploadedRecord.TabIndex = 8;
            this.btnNotUploadedRecord.TabStop = false;
            this.btnNotUploadedRecord.Text = "同步未上传云车场记录";
            this.toolTip1.SetToolTip(this.btnNotUploadedRecord, "  * 将当前已入场和已发行的未上传平台车辆记录上传  ");
            this.btnNotUploadedRecord.UseVisualStyleBackColor = true;
            this.btnNotUploadedRecord.Click += new System.EventHandler(this.btnNotUploadedRecord_Click);
            // 
            // btnSyncIssue
            // 
            this.btnSyncIssue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(187)))), ((int)(((byte)(251)))));
            this.btnSyncIssue.FlatAppearance.BorderSize = 0;
            this.btnSyncIssue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSyncIssue.Location = new System.Drawing.Point(19, 27);
            this.btnSyncIssue.Name = "btnSyncIssue";
            this.btnSyncIssue.Size = new System.Drawing.Size(299, 23);
            this.btnSyncIssue.TabIndex = 12;
            this.btnSyncIssue.TabStop = false;
            this.btnSyncIssue.Text = "同步车辆发行记录";
            this.toolTip1.SetToolTip(this.btnSyncIssue, "* 将当前发行记录上传到平台(按下Ctrl键才能触发)");
            this.btnSyncIssue.UseVisualStyleBackColor = true;
            this.btnSyncIssue.Click += new System.EventHandler(this.btnSyncIssue_Click);
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.btnServiceRest);
            this.grpContent.Controls.Add(this.lblMsg);
            this.grpContent.Controls.Add(this.btnSyncTime);
            this.grpContent.Controls.Add(this.comboxSort);
            this.grpContent.Controls.Add(this.label13);
            this.grpContent.Controls.Add(this.btnSyncIssue);
            this.grpContent.Controls.Add(this.btnNotUploadedRecord);
            this.grpContent.Font = new System.Drawing.Font("宋体", 10F);
            this.grpContent.Location = new System.Drawing.Point(5, 33);
            this.grpContent.Name = "grpContent";
            this.grpContent.Size = new System.Drawing.Size(338, 290);
            this.grpContent.TabIndex = 13;
            this.grpContent.TabStop = false;
            this.grpContent.Text = "操作选项";
            // 
            // btnServiceRest
            // 
            this.btnServiceRest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(187)))), ((int)(((byte)(251)))));
            this.btnServiceRest.FlatAppearance.BorderSize = 0;
            this.btnServiceRest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServiceRest.Location = new System.Drawing.Point(20, 131);
            this.btnServiceRest.Name = "btnServiceRest";
            this.btnServiceRest.Size = new System.Drawing.Size(299, 23);
            this.btnServiceRest.TabIndex = 23;
            this.btnServiceRest.TabStop = false;
            this.btnServiceRest.Text = "重启中间件服务";
            this.toolTip1.SetToolTip(this.btnServiceRest, "重启中间件服务");
            this.btnServiceRest.UseVisualStyleBackColor = true;
            this.btnServiceRest.Click += new System.EventHandler(this.btnServiceRest_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackgroundStyle.Class = "";
            this.lblMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblMsg.Location = new System.Drawing.Point(18, 204);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.SingleLineColor = System.Drawing.Color.Blue;
            this.lblMsg.Size = new System.Drawing.Size(300, 76);
            this.lblMsg.TabIndex = 22;
            this.lblMsg.Text = "暂无信息";
            this.lblMsg.WordWrap = true;
            // 
            // btnSyncTime
            // 
            this.btnSyncTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(187)))), ((int)(((byte)(251)))));
            this.btnSyncTime.FlatAppearance.BorderSize = 0;
            this.btnSyncTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSyncTime.Location = new System.Drawing.Point(19, 95);
            this.btnSyncTime.Name = "btnSyncTime";
            this.btnSyncTime.Size = new System.Drawing.Size(299, 23);
            this.btnSyncTime.TabIndex = 20;
            this.btnSyncTime.TabStop = false;
            this.btnSyncTime.Text = "同步服务器时间";
            this.toolTip1.SetToolTip(this.btnSyncTime, "同步远程服务器的时间到本地");
            this.btnSyncTime.UseVisualStyleBackColor = true;
            this.btnSyncTime.Click += new System.EventHandler(this.btnSyncTime_Click);
            // 
            // comboxSort
            // 
            this.comboxSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxSort.FormattingEnabled = true;
            this.comboxSort.Items.AddRange(new object[] {
            "[0]正序",
            "[1]倒序"});
            this.comboxSort.Location = new System.Drawing.Point(157, 166);
            this.comboxSort.Name = "comboxSort";
            this.comboxSort.Size = new System.Drawing.Size(81, 21);
            this.comboxSort.TabIndex = 18;
            this.comboxSort.TabStop = false;
            this.comboxSort.SelectedIndexChanged += new System.EventHandler(this.comboxSort_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 169);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(140, 14);
            this.label13.TabIndex = 17;
            this.label13.Text = "进出场记录上传顺序:";
            // 
            // FrmMiddleware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(351, 327);
            this.Controls.Add(this.grpContent);
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMiddleware";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中间件服务助手";
            this.Load += new System.EventHandler(this.FrmMiddleware_Load);
            this.grpContent.ResumeLayout(false);
            this.grpContent.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
