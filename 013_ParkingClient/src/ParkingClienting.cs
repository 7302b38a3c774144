/*
 * Keeps a parking lot's local middleware linked to a cloud platform while running as a Windows
 * service. OnStart queues StartPark, which under LockComplete waits a configured delay, loads
 * settings into the shared static Parkpubvarable fields, checks for upgrades and calls
 * connectPark. connectPark fetches platform settings through SaveConfig, logs in over TCP, and
 * arms the heartbeat sender and a one-shot MQ timer. After a successful connect, StartPark cancels
 * the old tokens and starts polling threads for orders, park space, images and CMB orders. TCP
 * frames and MQ messages are both dispatched by actionName through AssemblyData.HandleKeyPairs,
 * and readtime lets HeartbeatCheck requeue StartPark after 30 silent seconds.
 */
using System;
using System.Linq;
using System.Threading;
using System.Text;
using System.Timers;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

using System.ServiceProcess;
using ServiceController = registerKey.ServiceController;
using System.Net;
using System.Net.Sockets;


using System.Configuration.Install;

using System.Data;
using System.Diagnostics;
using Newtonsoft.Json;
using Aliyun.OSS;
using ParkingModel;
using ParkingBll;
using ParkingClient.HandleDatas;
using ParkingSqlHelper;
using Newtonsoft.Json.Linq;

using System.Data.SqlClient;



namespace ParkingClient
{
    public class ParkingClienting : ServiceBase
    {
        /// <summary>
        /// Boxed object used only as the monitor for StartPark's lock; its bool value is never
        /// read.
        /// </summary>
        private static object LockComplete = true;
        /// <summary>
        /// Set inside the lock while a StartPark attempt runs and cleared in its finally; callers
        /// that see it set return at once instead of queueing behind the lock.
        /// </summary>
        private static bool isStartParking = false;
        /// <summary>
        /// Counts StartPark calls for the log, including the ones that back out, because it is
        /// incremented before the busy check.
        /// </summary>
        private static int iStartCount = 0;
        private static System.Threading.Timer GetHeartTimerCheck;  //主要启动检测心跳线程
        private static System.Threading.Timer GetHeartTimerSend;   //检测心跳线程
        private Thread thrOrderPost;
        private Thread thrOrderParkStatePost;
        private Thread thrOrderImagePost;
        private Thread thrCMBPost;
        private System.Timers.Timer timerMQ;
        private RabbitEventService rabbit;
        private bool isServiceStopped = false;//服务已停止：不再连接、重连

        /// <summary>
        /// Backing field for Instance; the constructor is private, so code outside the class
        /// reaches the service object through Instance, which creates it on first access.
        /// </summary>
        private static ParkingClienting m_ParkingClient;
        public static ParkingClienting Instance { get { return m_ParkingClient ?? (m_ParkingClient = new ParkingClienting()); } }
        /// <summary>
        /// Checked by startReadPullMsg: a new MQ receiver is built only while this is false, and
        /// that method's catch sets it back to false.
        /// </summary>
        public bool mqStatus = false;
        /// <summary>
        /// True only while connectPark runs; its finally resets it.
        /// </summary>
        public bool connectStatus = false;
        /// <summary>
        /// Current TCP link to the platform; connectPark closes and replaces it on each connect,
        /// and OnStop closes it.
        /// </summary>
        private Socket sockClient = null;
        /// <summary>
        /// Running count of heartbeat replies, used only in OnRecievedData's log line.
        /// </summary>
        private int readcount = 0;
        /// <summary>
        /// HeartbeatCheck compares this with the clock each second; connectPark, every receive
        /// callback and HeartbeatCheck itself reset it.
        /// </summary>
        private DateTime readtime = DateTime.Now;//心跳检测时间
        /// <summary>
        /// Busy flag for OrderPost's upload cycle: cleared when a cycle starts and restored in that
        /// cycle's finally.
        /// </summary>
        private bool isorderpost=true;

        /// <summary>
        /// One business object shared by the order, image, park-space and CMB threads;
        /// UploadImageResult and connectPark create their own instances instead.
        /// </summary>
        enterCarBll postbll = new enterCarBll();
        /// <summary>
        /// Busy flag for the image cycle; every exit path of a cycle, including the finally, sets
        /// it back to true.
        /// </summary>
        private bool isorderimgpost = true;
        /// <summary>
        /// Time of the last park-space send; it starts at construction, so the first send comes at
        /// least iSpaceNumSpan minutes after the object is created.
        /// </summary>
        private DateTime spaceTime = DateTime.Now;
        private DateTime devcstauttime = DateTime.Now;


        /// <summary>
        /// Each polling thread has its own token source and a countdown. A countdown of 5 means
        /// four one-second sleeps between runs, and the token is checked on every tick.
        /// </summary>
        private CancellationTokenSource ctsOrderPost = new CancellationTokenSource();
        private int OrderPostCount = 5;

        /// <summary>
        /// Set when OrderPost starts; decides when ETCPayMode is read again.
        /// </summary>
        private DateTime tmLastLoadSysParam = DateTime.MinValue;
        /// <summary>
        /// Number of results that completes an image batch in the per-image UploadImageResult
        /// overload. OrderImagePost sets it to the batch size, and each reset restores MaxCount.
        /// </summary>
        private int CurrentMaxCount = 0;
        CancellationTokenSource ctsOrderImagePost = new CancellationTokenSource();
        private int OrderImagePostCount = 5;
        /// <summary>
        /// Monitor for the per-image UploadImageResult overload, so that results arriving on
        /// several threads update ImageUploadList and the where strings one at a time.
        /// </summary>
        private static object objLock = new object();

        /// <summary>
        /// Results collected by the per-image overload until CurrentMaxCount is reached, then
        /// cleared.
        /// </summary>
        List<ImageUploadModel> ImageUploadList = new List<ImageUploadModel>();
        /// <summary>
        /// Order-number filters passed to UpdateImageFlag, one per order kind; each call of the
        /// per-image overload sets at most one and clears all of them before returning.
        /// </summary>
        String EstCarInWhere = "";
        String EstCarOutWhere = "";
        String CarInWhere = "";
        String CarOutWhere = "";

        /// <summary>
        /// Set by DisposeAll to end CMBOrderPost's loop; reset to false before a new CMB thread
        /// starts.
        /// </summary>
        private bool IsExitCMBOrder = false;
        private int CMBOrderPostCount = 5;

        /// <summary>
        /// Token and countdown for the park-space thread, reset together whenever StartPark starts
        /// that thread again.
        /// </summary>
        CancellationTokenSource ctsOrderParkStatePost = new CancellationTokenSource();
        private int OrderParkStatePostCount = 5;

        /// <summary>
        /// Signals the polling threads to end without waiting for them: the tokens are cancelled
        /// and the CMB flag is set. Each loop exits at its next check, which comes after at most
        /// one second of sleeping or after the current upload cycle. The token sources stay in
        /// place; StartPark and SaveConfig replace them before starting new threads.
        /// </summary>
        public void DisposeAll()
        {

            try
            {
                IsExitCMBOrder = true;
                if (ctsOrderPost != null)
                {
                    ctsOrderPost.Cancel();
                }
   
                if (ctsOrderImagePost != null)
                {
                    ctsOrderImagePost.Cancel();
                }
               
             
                if (ctsOrderParkStatePost != null)
                {
                    ctsOrderParkStatePost.Cancel();
                }
               


            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("释放资源异常", LogLevel.ERROR, ex);
            }
        }
        //启动服务

        private ParkingClienting()
            : base()
        {
            // Only sets the service name, so all connection work waits for OnStart.
            InitializeComponent();
        }
        /// <summary>
        /// Logging starts first so the later steps can log. A failure to load the SuTong settings
        /// is logged, and startup still continues to StartService.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            LogManagement.InitLog(false);  //启动独立日志模块 
            AssemblyData.InitAssemblyData();

            try
            {
                ParkingModel.SuTongConfig.Config = ParkingModel.SuTongConfig.GetSuTongConfig();
                ParkingSqlHelper.Log.WorkLog("加载速通参数: " + ParkingModel.XmlHelper.Serialize(ParkingModel.SuTongConfig.Config), "Work_");
            }
            catch (Exception ex)
            {
                ParkingSqlHelper.Log.WorkLog("加载速通参数异常: " + ex.Message + "\r\n" + ex.StackTrace, "Work_");
            }


            //检测通信
            StartService();

        }

        /// <summary>
        /// Tears down in an order that stops reconnects first. The MQ timer is stopped before
        /// isServiceStopped is set and the receiver is disposed, so no new receiver is built, and
        /// pending StartPark calls return on the flag. connectPark also calls this directly when
        /// the platform refuses the park.
        /// </summary>
        protected override void OnStop()
        {
            try
            {

                if (timerMQ != null)//stop MQ
                {
                    timerMQ.Stop();
                    timerMQ.Close();
                    timerMQ = null;
                }
                isServiceStopped = true;
                if (rabbit != null) rabbit.Dispose();//结束MQ接收，断开后不再重连

                // Closing the socket completes the pending receive; the re-arm in OnRecievedData's
                // finally then finds the socket disconnected and stops receiving.
                if (sockClient != null)
                {
                    sockClient.Close();
                }
                DisposeAll();

                Advert.TimedTaskAdvert.EndAdvert();
                LogManagement.StopLog();
                // Marks all three links as stopped and blanks the middleware version in the system
                // parameters.
                Dictionary<String, String> kpsc = new Dictionary<String, String>();
                kpsc["TcpConn"] = "停止连接";
                kpsc["MQConn"] = "停止连接";
                kpsc["HttpConn"] = "停止连接";
                kpsc["MiddlewareVersion"] = ""; //将中间件版本号，于平台同步中间件版本号同步
                SystemParameterBll pm = new SystemParameterBll();
                pm.SetSystemParameter(kpsc);



                if (GetHeartTimerCheck != null)
                {
                    // A due time of Timeout.Infinite stops further HeartbeatCheck callbacks.
                    GetHeartTimerCheck.Change(Timeout.Infinite, 100);
                }

                GC.Collect();
                ParkingSqlHelper.Log.WorkLog("停止服务", "Work_");

            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("停止服务异常", LogLevel.ERROR, ex);
            }
        }


        /// <summary>
        /// Reads the start delay, which is 80000 ms (80 s) when the key is absent, and hands
        /// StartPark to the thread pool so that OnStart returns without waiting for the delay or
        /// the connection. A non-numeric value throws in Convert.ToInt32 and is logged, and then no
        /// StartPark is queued.
        /// </summary>
        public void StartService()
        {
            try
            {
               
                ParkingSqlHelper.Parkpubvarable.StartServerIntervalTime = Convert.ToInt32(config.GetAppConfig("StartServerIntervalTime") ?? "80000");
                ThreadPool.QueueUserWorkItem(o => StartPark());
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("启动服务异常", LogLevel.ERROR, ex);
            }
        }

        /// <summary>
        /// 连接服务过程，连接异常启动一次timer连接一次直到启动
        /// </summary>
        private void StartPark()
        {

            try
            {
                // Checked on entry and again after the delay, because OnStop may run in between.
                if (isServiceStopped) return;
                LogManagement.WriteToFile(LoggerEnum.WebApi, string.Format("第{0}次连接服务!!!", ++iStartCount), LogLevel.INFO, null);

                // This check is outside the lock. A caller that arrives while another attempt
                // holds the lock returns here; one that arrives just before the flag is set waits
                // on the lock and then runs a full attempt of its own.
                if (isStartParking)
                {

                    LogManagement.WriteToFile(LoggerEnum.WebApi, string.Format("第{0}次连接服务回退，其他线程已经在启动服务中了...", iStartCount), LogLevel.WARN, null);
                    return;
                }


                // Serializes attempts. The flag is set and cleared inside the lock, so the check
                // above sees it only while an attempt is in progress.
                lock (LockComplete)
                {
                    try
                    {
                        isStartParking = true;
                        LogManagement.WriteToFile(LoggerEnum.WebApi, string.Format("连接服务执行中将在{0}毫秒后启动...", ParkingSqlHelper.Parkpubvarable.StartServerIntervalTime), LogLevel.INFO, null);
                        // Every attempt, including each retry, waits StartServerIntervalTime
                        // first, so failed connects repeat about every 80 s by default. Meanwhile
                        // HeartbeatCheck may queue more attempts every 30 s; those return at the
                        // busy check.
                        Thread.Sleep(ParkingSqlHelper.Parkpubvarable.StartServerIntervalTime);
                        if (isServiceStopped) return;

                        ParkingSqlHelper.Log.WorkLog("连接服务线程开始正式执行...", "Work_");
                        // Reset so that HeartbeatCheck does not count the delay just spent as
                        // silence on the link.
                        readtime = DateTime.Now;
                        // Settings come from the application config, and each ?? supplies the
                        // default when a key is missing, for example HttpPostIntervalTime 500,
                        // maxCount 50 and timeOut 30. A value that is present but not numeric
                        // throws, and the catch below queues another attempt.
                        ParkingSqlHelper.Parkpubvarable.HttpPostIntervalTime = Convert.ToInt32(config.GetAppConfig("HttpPostIntervalTime") ?? "500");
                        ParkingSqlHelper.Parkpubvarable.MaxCount = Convert.ToInt32(config.GetAppConfig("maxCount") ?? "50");
                        ParkingSqlHelper.Parkpubvarable.timeOut = Convert.ToInt32(config.GetAppConfig("timeOut") ?? "30");
                        ParkingSqlHelper.Parkpubvarable.sPubServer = config.GetAppConfig("dbServerIP") ?? "127.0.0.1";
                        ParkingSqlHelper.Parkpubvarable.sPubDatabase = config.GetAppConfig("dbName") ?? "zalnerel";
                        ParkingSqlHelper.Parkpubvarable.sPubUID = config.GetAppConfig("userID") ?? "sa";
                        // The stored userPw value is passed through DES.Decode before use.
                        ParkingSqlHelper.Parkpubvarable.sPubPWD = ParkingSqlHelper.DES.Decode(config.GetAppConfig("userPw") ?? "");
                        // Convert.ToInt16 limits the park-space interval to the short range;
                        // OrderParkStatePost uses it as minutes.
                        ParkingSqlHelper.Parkpubvarable.iSpaceNumSpan = Convert.ToInt16(config.GetAppConfig("iSpaceNumSpan") ?? "5");
                        ParkingSqlHelper.Parkpubvarable.devcLocalPort = Convert.ToInt32(config.GetAppConfig("devcLocalPort") ?? "1005");
                        ParkingSqlHelper.Parkpubvarable.devcServerPort = Convert.ToInt32(config.GetAppConfig("devcServerPort") ?? "1007");

                        SystemParameterBll pm = new SystemParameterBll();
                        // System parameters held in the database. A null result or a missing key
                        // leaves parkKey empty and urlApi at its built-in default.
                        Dictionary<String, String> dic = pm.GetSystemParameter();

                        ParkingSqlHelper.Parkpubvarable.parkKey = dic != null ? (dic.ContainsKey("ParkKey") ? dic["ParkKey"] : "") : "";
                        ParkingSqlHelper.Parkpubvarable.urlApi = dic != null ? (dic.ContainsKey("UrlAPI") ? dic["UrlAPI"] : "http://api.parkplatform.example/api/") : "http://api.parkplatform.example/api/";

                        ParkingSqlHelper.Parkpubvarable.protocolCode = Convert.ToInt32(config.GetAppConfig("protocolCode") ?? "0");
                        ParkingSqlHelper.Parkpubvarable.chargeTariff = Convert.ToInt32(config.GetAppConfig("chargeTariff") ?? "0");
                        ParkingSqlHelper.Parkpubvarable.RecordSort = Convert.ToInt32(config.GetAppConfig("RecordSort") ?? "0");
                        ParkingSqlHelper.Parkpubvarable.xsd = Convert.ToInt32(config.GetAppConfig("xsd") ?? "0");


                        // Free-minute limits and the total number of spaces come from the database
                        // through readConfigBll and are only logged here.
                        readConfigBll readconfig = new readConfigBll();
                        ParkingSqlHelper.Parkpubvarable.JFreeMinTime = readconfig.getFreeMinJTime();
                        ParkingSqlHelper.Parkpubvarable.FreeMinTime = readconfig.getFreeMinTime();
                        ParkingSqlHelper.Parkpubvarable.TotalCarSpace = readconfig.getTotalCarSpace();
                        ParkingSqlHelper.Log.WorkLog("读取数据库连接配置信息...sPubServer:->" + ParkingSqlHelper.Parkpubvarable.sPubServer + "sPubDatabase:->" + ParkingSqlHelper.Parkpubvarable.sPubDatabase + "sPubUID:->" + ParkingSqlHelper.Parkpubvarable.sPubUID, "Work_");
                        ParkingSqlHelper.Log.WorkLog("临时卡免费分钟:->" + ParkingSqlHelper.Parkpubvarable.FreeMinTime.ToString() + "超时免费分钟:->" + ParkingSqlHelper.Parkpubvarable.JFreeMinTime.ToString() + "总车位:->" + ParkingSqlHelper.Parkpubvarable.TotalCarSpace.ToString() + "urlApi:->" + ParkingSqlHelper.Parkpubvarable.urlApi + "parkKey:->" + ParkingSqlHelper.Parkpubvarable.parkKey, "Work_");
                        // An upgrade problem is logged and never stops the connection attempt that
                        // follows.
                        try
                        {
                            UpgradeInfoBll upgradeinfobll = new UpgradeInfoBll();
                            // A row for the current version and sub-version means a pending
                            // upgrade; its fields are copied into an UpgradeInfo for
                            // UpgradeFileProcess.
                            System.Data.DataTable tableInfo = upgradeinfobll.GetUpgradeInfoByCurrentVersion(ParkingSqlHelper.Parkpubvarable.MiddlewareVersion, ParkingSqlHelper.Parkpubvarable.SubVersion.ToString());
                            if (tableInfo != null && tableInfo.Rows.Count > 0)
                            {
                                ParkingSqlHelper.Log.WorkLog("获取升级信息成功..." + ParkingSqlHelper.Parkpubvarable.MiddlewareVersion + " " + ParkingSqlHelper.Parkpubvarable.SubVersion.ToString(), "Work_");
                                UpgradeInfo model = new UpgradeInfo();
                                model.UpgradeVersion = tableInfo.Rows[0]["UpgradeVersion"].ToString();
                                model.UpgradeSubVersion = tableInfo.Rows[0]["UpgradeSubVersion"].ToString();
                                // Convert.ToDateTime and the Convert.ToInt32 calls below throw on
                                // malformed columns, which lands in the catch and skips the
                                // upgrade.
                                model.DownTime = Convert.ToDateTime(tableInfo.Rows[0]["DownTime"].ToString());
                                model.CurrentVersion = ParkingSqlHelper.Parkpubvarable.GetVersion();
                                model.CurrentSubVersion = ParkingSqlHelper.Parkpubvarable.GetSubVersion().ToString();
                                model.Synflag = Convert.ToInt32(tableInfo.Rows[0]["Synflag"].ToString());
                                model.UpgradeStatus = Convert.ToInt32(tableInfo.Rows[0]["UpgradeStatus"].ToString());
                                model.UpgradeFileDownUrl = tableInfo.Rows[0]["UpgradeFileDownUrl"].ToString();
                                UpgradeFileProcess(model);
                            }
                            else
                            {
                                // When there is no pending row, the record for the current version
                                // is updated with the values 2 and 1.
                                upgradeinfobll.UpdateUpgradeInfoByVersion(ParkingSqlHelper.Parkpubvarable.MiddlewareVersion, ParkingSqlHelper.Parkpubvarable.SubVersion.ToString(), 2, 1);
                                ParkingSqlHelper.Log.WorkLog("未检测到升级版本...当前版本：" + ParkingSqlHelper.Parkpubvarable.MiddlewareVersion + " " + ParkingSqlHelper.Parkpubvarable.SubVersion.ToString(), "Work_");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("检测升级程序失败", LogLevel.ERROR, ex);
                        }

                        // connectPark sets isStop when the platform refuses the park, and that
                        // case must not retry.
                        bool isStop = false;
                        // isServiceStopped is checked again because connectPark can run OnStop.
                        if (connectPark(ref isStop) && !isServiceStopped)
                        {

                            // The previous generation of threads is cancelled before new token
                            // sources replace these references; after that, the old tokens can no
                            // longer be reached.
                            if (ctsOrderPost != null)
                            {
                                ctsOrderPost.Cancel();


                            }
                            if (ctsOrderParkStatePost != null)
                            {
                                ctsOrderParkStatePost.Cancel();
                            }
                            if (ctsOrderImagePost != null)
                            {
                                ctsOrderImagePost.Cancel();
                            }
                            // One second lets the old threads, which sleep one second between
                            // checks, see the cancellation before the new ones start.
                            Thread.Sleep(1000);

                            // The old check timer is halted before being replaced. The new one
                            // below is created with an infinite due time and started by Change, so
                            // HeartbeatCheck cannot fire before the field is assigned.
                            if (GetHeartTimerCheck != null)
                            {
                                GetHeartTimerCheck.Change(Timeout.Infinite, 100);
                            }

                            GetHeartTimerCheck = new System.Threading.Timer(o => HeartbeatCheck(), null, Timeout.Infinite, 1000);
                            GetHeartTimerCheck.Change(0, 1000);

                            // Each countdown starts at 5, so the first upload cycle runs about
                            // four seconds after its thread starts.
                            OrderPostCount = 5;
                            ctsOrderPost = new CancellationTokenSource();
                            thrOrderPost = new Thread(OrderPost);
                            thrOrderPost.Start(ctsOrderPost.Token);       

                            OrderParkStatePostCount = 5;
                            ctsOrderParkStatePost = new CancellationTokenSource();
                            thrOrderParkStatePost = new Thread(OrderParkStatePost);
                            thrOrderParkStatePost.Start(ctsOrderParkStatePost.Token);
                            // picUpload is set by SaveConfig during connectPark. The batch state
                            // is cleared so that results from an earlier thread do not count
                            // toward the new batch. If SaveConfig already started an image thread,
                            // its token was cancelled above and that thread exits.
                            if (ParkingSqlHelper.Parkpubvarable.picUpload)
                            {
                                isorderimgpost = true;
                                CurrentMaxCount = ParkingSqlHelper.Parkpubvarable.MaxCount;
                                EstCarInWhere = "";
                                EstCarOutWhere = "";
                                CarInWhere = "";
                                CarOutWhere = "";
                                ImageUploadList = new List<ImageUploadModel>();
                                OrderImagePostCount = 5;
                                ctsOrderImagePost = new CancellationTokenSource();

                                thrOrderImagePost = new Thread(OrderImagePost);
                                thrOrderImagePost.Start(ctsOrderImagePost.Token);
                            }

                            // Assigning thrCMBPost retires any older CMB thread, because
                            // CMBOrderPost loops only while it is the thread stored there.
                            if (ParkingSqlHelper.Parkpubvarable.CMBPayNoPwd == 1)
                            {
                                CMBOrderPostCount = 5;
                                IsExitCMBOrder = false;
                                thrCMBPost = new Thread(CMBOrderPost);
                                thrCMBPost.Start();
                            }

                        }
                        else
                        {
                            // isStop true means OnStop already ran for a refused park, so no retry
                            // is queued. Otherwise the flag is cleared before queueing so that the
                            // new attempt is not turned away at the busy check; it waits on the
                            // lock until this attempt leaves.
                            if (!isStop)
                            {
                                LogManagement.WriteToFile("连接服务器异常,请检查网络配置..", LogLevel.ERROR, null);
                                isStartParking = false;
                                ThreadPool.QueueUserWorkItem(o => StartPark()); //启动自身

                                Dictionary<string, string> kv = new Dictionary<string, string>();
                                kv["TcpConn"] = "异常";
                                pm.SetSystemParameter(kv);
                            }

                        }

                        //广告更新
                        Advert.TimedTaskAdvert.InitAdvert();
                      


                    }
                    catch (Exception ex)
                    {
                        //重启服务
                        isStartParking = false;
                        // Any exception inside the lock also queues a retry; the finally clears
                        // the busy flag either way.
                        ThreadPool.QueueUserWorkItem(o => StartPark());
                        LogManagement.WriteToFile("启动服务过程异常", LogLevel.ERROR, ex);
                    }
                    finally
                    {
                        isStartParking = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the lock retry by calling StartPark directly on this thread
                // rather than through the pool.
                StartPark();//重启服务
                LogManagement.WriteToFile("读取配置信息失败", LogLevel.ERROR, ex);
            }
        }

        /// <summary>
        /// 进出场订单上传入口
        /// </summary>
        private void OrderPost(object token)
        {
            try
            {
                // controlCode holds ETCPayMode. int.TryParse leaves 0 for a non-numeric value, and
                // 0 turns the ETC uploads off.
                int controlCode = 0;
                SystemParameterBll SystemParameterBll = new SystemParameterBll();
                // A null dictionary throws on ContainsKey, and the outer catch ends the thread
                // after logging.
                Dictionary<string, string> dic = SystemParameterBll.GetSystemParameter();

                tmLastLoadSysParam = DateTime.Now;
                if (dic.ContainsKey("ETCPayMode")) { int.TryParse(dic["ETCPayMode"], out controlCode); }

                // The token is checked once per tick, so cancellation ends the thread after the
                // current one-second sleep or after the current upload cycle.
                while (!((CancellationToken)token).IsCancellationRequested)
                {
                    // Countdown from 5: ticks one to four leave 4, 3, 2 and 1 and sleep; the fifth
                    // leaves 0, resets the count to 5 and runs a cycle. Cycles therefore start
                    // about 4 s plus their own run time apart.
                    OrderPostCount--;
                    if (OrderPostCount > 0)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                    OrderPostCount = 5;
                    if (!isorderpost)
                    {
                        continue;
                    }
                    try
                    {
                        // The busy flag is cleared, and then the uploads below run in a fixed
                        // order. An exception in any step skips the remaining steps, including the
                        // ETC sync, until the next cycle.
                        isorderpost = false;
                        /****2.支付记录上传********/

                        postbll.PayOrder();


                        /****3.入场记录上传********/

                        postbll.EnterCar();

                        /****4.入场更新********/

                        postbll.UpdateCar();

                        /****5.离场记录********/
                        postbll.OutCar();


                        /****6.异常离场********/
                        postbll.OutAbnorCar();


                        /****7.月租卡********/
                        postbll.MonthCarSend();



                        /****8.月租车充值记录********/
                        postbll.MonthCarChargeSend();


                        /****9.岗亭信息********/
                        postbll.SentryBoxSend();
                        /**10去除预约*/
                        postbll.DelReserveCarInfoSend();
                        postbll.SendReserveCarBeoverdue();

                        //同步交接班信息
                        postbll.SendWorkHandoverRecord();

                        //更新更新图片路径
                        postbll.SendUpdateImageUrl();


                        // ETCPayMode is read again from the database once five or more minutes
                        // have passed since tmLastLoadSysParam.
                        if ((DateTime.Now - tmLastLoadSysParam).TotalMinutes >= 5)
                        {
                            dic = SystemParameterBll.GetSystemParameter();
                            if (dic.ContainsKey("ETCPayMode")) { int.TryParse(dic["ETCPayMode"], out controlCode); }
                        }

                        // The ETC sync runs only for a positive ETCPayMode: first
                        // UploadToQianTong, then the three UploadToSuTong calls for entry, exit
                        // and transactions.
                        if (controlCode > 0)
                        {
                            EtcTransactionBLL.Instance.UploadToQianTong();//etc订单同步 钱通

                            zh_EnterCarBLL.Instance.UploadToSuTong();//入场订单同步 速通
                            zh_OutCarBLL.Instance.UploadToSuTong();//出场订单同步 速通
                            EtcTransactionBLL.Instance.UploadToSuTong();//入场订单同步 速通 

                        }


                        isorderpost = true;

                    }
                    catch (System.Net.WebException ex)
                    {
                        // A WebException is stored, with its message, as the HttpConn status;
                        // other exceptions are only logged. Either way the loop continues.
                        Dictionary<string, string> kv = new Dictionary<string, string>();
                        kv["HttpConn"] = "异常：" + ex.Message;
                        SystemParameterBll pm = new SystemParameterBll();
                        pm.SetSystemParameter(kv);
                    }
                    catch (Exception ex)
                    {

                        LogManagement.WriteToFile("发送订单错误", LogLevel.ERROR, ex);
                    }
                    finally
                    {
                        isorderpost = true;
                    }

                }
            }
            catch (Exception ex)
            {

                // Reached only when the setup before the loop or the loop check itself throws. The
                // thread then ends, and it is not started again until StartPark runs.
                LogManagement.WriteToFile("OrderPost执行过程异常", LogLevel.ERROR, ex);
            }
        }


        /// <summary>
        /// 图片上传
        /// </summary>
        private void OrderImagePost(object token)
        {
            try
            {

                // The loop also ends when SaveConfig turns picUpload off; SaveConfig starts a new
                // thread when picUpload is turned back on and no image thread is alive.
                while (ParkingSqlHelper.Parkpubvarable.picUpload && !((CancellationToken)token).IsCancellationRequested)
                {
                    // Same five-step countdown as OrderPost.
                    OrderImagePostCount--;
                    if (OrderImagePostCount > 0)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                    OrderImagePostCount = 5;

                    try
                    {
                        if (!isorderimgpost)
                        {
                            continue;
                        }

                        isorderimgpost = false;
                       

                        // Fetches at most MaxCount pending images; a null or empty list simply
                        // ends the cycle.
                        List<ImageUploadModel> imgupllist = postbll.GetUploadImageList(ParkingSqlHelper.Parkpubvarable.MaxCount);

                        List<PicInfo> picInfoList = new List<PicInfo>();
                        if (imgupllist != null && imgupllist.Count > 0)
                        {
                            // CurrentMaxCount becomes the batch size, which is the completion
                            // count used by the per-image UploadImageResult overload.
                            CurrentMaxCount = imgupllist.Count;
                            ParkingSqlHelper.Log.WorkLog("开始上传图片文件，文件个数:" + CurrentMaxCount.ToString(), "Image_");
                            for (int j = 0; j < imgupllist.Count; j++)
                            {
                                PicInfo tmpPicInfo = new PicInfo();
                                // A missing path or file produces an entry with Flag 2 and no URL,
                                // which UploadImageResult writes back to the order.
                                if (!string.IsNullOrEmpty(imgupllist[j].ImagePath) && System.IO.File.Exists(imgupllist[j].ImagePath))
                                {
                                    //存储图片缩略图
                                    String ThumbnailPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "123.jpg");
                                    // All thumbnails share one file path in the application
                                    // directory; each image overwrites the previous thumbnail
                                    // before it is uploaded.
                                    ImageHepler imghepler = new ImageHepler();
                                    bool isthumbnaile = false;

                                    try
                                    {
                                        // GetPicThumbnail gets the source path, the target path
                                        // and the values 432, 768 and 30. A false result without
                                        // an exception skips the upload and leaves tmpPicInfo as
                                        // constructed.
                                        isthumbnaile = imghepler.GetPicThumbnail(imgupllist[j].ImagePath, ThumbnailPath, 432, 768, 30);
                                    }
                                    catch (Exception ex1)
                                    {
                                        // A thumbnail exception removes the image from
                                        // CurrentMaxCount and records Flag 2 with the exception
                                        // text.
                                        CurrentMaxCount = CurrentMaxCount - 1;
                                        tmpPicInfo.Flag = 2;
                                        tmpPicInfo.InOut = imgupllist[j].SyncState;
                                        tmpPicInfo.OrderNo = imgupllist[j].OrderNo;
                                        tmpPicInfo.imgUrl = "";
                                        tmpPicInfo.Msg = ex1.Message + "  " + ex1.StackTrace;
                                    }
                                    if (isthumbnaile)
                                    {


                                        // The object key is the source file name without its
                                        // extension, so two images with the same name map to the
                                        // same key.
                                        string aliKeyName = Path.GetFileNameWithoutExtension(imgupllist[j].ImagePath);


                                        // A new OssClient is created, and the bucket is checked,
                                        // for every image, using the endpoint and keys saved by
                                        // SaveConfig; a missing bucket is created.
                                        OssClient aliClient = new OssClient(ParkingSqlHelper.Parkpubvarable.endpoint, ParkingSqlHelper.Parkpubvarable.accessKeyId, ParkingSqlHelper.Parkpubvarable.accessKeySecret);
                                        if (!(FileServerHelper.AliyunDoesBucketExist(aliClient, ParkingSqlHelper.Parkpubvarable.bucketName)))
                                        {
                                            FileServerHelper.AliyunCreateBucket(aliClient, ParkingSqlHelper.Parkpubvarable.bucketName);
                                        }
                                        bool isUploaded = false;

                                        try
                                        {
                                            // Uploads the thumbnail, not the original image.
                                            isUploaded = FileServerHelper.AliyunUpload(aliClient, ParkingSqlHelper.Parkpubvarable.bucketName, aliKeyName, ThumbnailPath);
                                            if (isUploaded)
                                            {
                                                // The URL from AliyunFileUrl has an expiry thirty
                                                // years ahead; it is stored on the list entry and
                                                // reported with Flag 1.
                                                string imageAliUrl = FileServerHelper.AliyunFileUrl(aliClient, ParkingSqlHelper.Parkpubvarable.bucketName, aliKeyName, DateTime.Now.AddYears(30));
                                                imgupllist[j].ImageUrl = imageAliUrl;
                                                tmpPicInfo.Flag = 1;
                                                tmpPicInfo.InOut = imgupllist[j].SyncState;
                                                tmpPicInfo.OrderNo = imgupllist[j].OrderNo;
                                                tmpPicInfo.imgUrl = imageAliUrl;
                                                tmpPicInfo.Msg = "上传成功";


                                            }
                                            else
                                            {
                                                tmpPicInfo.Flag = 2;
                                                tmpPicInfo.InOut = imgupllist[j].SyncState;
                                                tmpPicInfo.OrderNo = imgupllist[j].OrderNo;
                                                tmpPicInfo.imgUrl = "";
                                                tmpPicInfo.Msg = "上传失败";
                                            }
                                        }
                                        catch (Exception ex1)
                                        {
                                            // An upload exception is logged and the entry stays as
                                            // constructed; UploadImageResult writes an entry back
                                            // only if its Flag is above zero.
                                            LogManagement.WriteToFile("图片上传失败", LogLevel.ERROR, ex1);
                                        }
                                    }
                                }
                                else
                                {
                                    tmpPicInfo.Flag = 2;
                                    tmpPicInfo.InOut = imgupllist[j].SyncState;
                                    tmpPicInfo.OrderNo = imgupllist[j].OrderNo;
                                    tmpPicInfo.imgUrl = "";
                                    tmpPicInfo.Msg = "图片不存在";
                                }
                                // Every fetched image yields exactly one entry, successful or not,
                                // so the result list matches the fetched list in length.
                                picInfoList.Add(tmpPicInfo);
                            }
                            // Results are written back in one pass after the batch, and then the
                            // busy flag is released.
                            UploadImageResult(picInfoList);

                            isorderimgpost = true;

                        }
                        else
                            isorderimgpost = true;




                    }
                    catch (Exception ex)
                    {
                        // An exception outside the inner catches ends the batch before
                        // UploadImageResult, so none of that batch's results are written back.
                        LogManagement.WriteToFile("tmrIamgeUpload_Elapsed", LogLevel.ERROR, ex);
                        isorderimgpost = true;
                    }
                    finally
                    {
                        isorderimgpost = true;
                    }

                }

            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("OrderImagePost方法执行异常", LogLevel.ERROR, ex);
            }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each quote; null
        /// becomes empty. Example: O'12 becomes O''12, which gives orderNo='O''12'.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Writes back each result of an OrderImagePost batch. Each result is logged under its
        /// order kind (InOut 0 pre-entry, 1 pre-exit, 3 entry, anything else exit). When Flag is
        /// above zero, UpdateImageFlag is called with InOut unchanged, a where clause on orderNo
        /// and the URL. An exception stops the remaining entries and only releases the image busy
        /// flag.
        /// </summary>
        public void UploadImageResult(List<PicInfo> picInfoList)
        {
            if (picInfoList == null || picInfoList.Count <= 0)
            {
                return;
            }
            try
            {
                for (int i =0;i< picInfoList.Count;i++) {
                    string ptTxt = "";
                    if (picInfoList[i].InOut == 0)
                    {
                        ptTxt += "预入场订单:";
                    }
                    else if (picInfoList[i].InOut == 1)
                    {

                        ptTxt += "预出场订单:";
                    }
                    else if (picInfoList[i].InOut == 3)
                    {
                        ptTxt += "入场订单:";
                    }
                    else
                    {
                        ptTxt += "出场订单:";
                    }
                    // i is the zero-based position in the batch, so the first result logs 0.
                    ParkingSqlHelper.Log.WorkLog(ptTxt + picInfoList[i].OrderNo + "  " + picInfoList[i].Msg +"  图片URL：" + picInfoList[i].imgUrl + "  处理图片数：" + i.ToString(), "Image_");
                    if (picInfoList[i].Flag > 0)
                    {
                        enterCarBll postbll = new enterCarBll();
                        // InOut is passed through unmapped, unlike the per-image overload, which
                        // sends 4 for every kind other than 0, 1 and 3.
                        postbll.UpdateImageFlag(picInfoList[i].InOut, " orderNo='" + SqlText(picInfoList[i].OrderNo) + "'", picInfoList[i].Flag, picInfoList[i].imgUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("UploadImageResult", LogLevel.ERROR, ex);
                isorderimgpost = true;
            }
        }

        /// <summary>
        /// Records one image result from a caller on any thread. The lock is tried for up to 5 s;
        /// on timeout the result is dropped without being recorded or written. Failures are added
        /// to ImageUploadList and written back as Flag 2 only when picInfo.Flag is already 2;
        /// successes are written back as Flag 1 with the URL. When the list reaches CurrentMaxCount
        /// the batch counts as complete and the state is reset.
        /// </summary>
        public void UploadImageResult(bool success, string msg, PicInfo picInfo)
        {

            if (!Monitor.TryEnter(objLock, 5000))
            {
                return; //如果给定的时间内获得了锁，那么在调用重载方法 Monitor.TryEnter(Object, Int32) 时为 Boolean 参数指定 true，如果超时，那么指定 false。即便无法获得锁，该方法仍将返回。
            }
            // The return above comes before this try, so the finally only releases a lock that was
            // actually taken.
            try
            {
                if (success == false)
                {
                    ImageUploadList.Add(new ImageUploadModel()
                    {
                        OrderNo = picInfo.OrderNo,
                        SyncState = picInfo.InOut,
                        IsSuccess = false,
                    });
                    if (picInfo.InOut == 0)
                    {
                        ParkingSqlHelper.Log.WorkLog("预入场订单:" + picInfo.OrderNo + "\t" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片个数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    else if (picInfo.InOut == 1)
                    {
                        ParkingSqlHelper.Log.WorkLog("预出场订单:" + picInfo.OrderNo + "\t" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片个数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    else if (picInfo.InOut == 3)
                    {
                        ParkingSqlHelper.Log.WorkLog("入场订单:" + picInfo.OrderNo + "\t" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片个数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    else
                    {
                        ParkingSqlHelper.Log.WorkLog("出场订单:" + picInfo.OrderNo + "\t" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    // Only a result already flagged 2 updates the order; other failures are
                    // counted but leave the record alone.
                    if (picInfo.Flag == 2)
                    {
                        enterCarBll postbll = new enterCarBll();
                        postbll.UpdateImageFlag(picInfo.InOut, "orderNo ='" + SqlText(picInfo.OrderNo) + "'", 2, "");


                    }
                }
                else
                {

                    ImageUploadList.Add(new ImageUploadModel()
                    {
                        OrderNo = picInfo.OrderNo,
                        SyncState = picInfo.InOut,
                        IsSuccess = true,
                        ImageUrl = picInfo.imgUrl,

                    });
                    if (picInfo.InOut == 0)
                    {
                        ParkingSqlHelper.Log.WorkLog("预入场订单:" + picInfo.OrderNo + "\t" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片个数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    else if (picInfo.InOut == 1)
                    {
                        ParkingSqlHelper.Log.WorkLog("预出场订单:" + picInfo.OrderNo + "\t，" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片个数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    else if (picInfo.InOut == 3)
                    {
                        ParkingSqlHelper.Log.WorkLog("入场订单:" + picInfo.OrderNo + "\t" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片个数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    else
                    {
                        ParkingSqlHelper.Log.WorkLog("出场订单:" + picInfo.OrderNo + "\t" + msg + "\t图片编号:" + picInfo.Number.ToString() + "\t图片URL：" + picInfo.imgUrl + "\t当前已处理图片个数:" + ImageUploadList.Count.ToString(), "Image_");
                    }
                    // Exactly one where string is set for the order kind; InOut values other than
                    // 0, 1 and 3 fall to the exit kind.
                    if (picInfo.InOut == 0)
                    {
                        EstCarInWhere = " orderNo ='" + SqlText(picInfo.OrderNo) + "'";
                    }
                    else if (picInfo.InOut == 1)
                    {
                        EstCarOutWhere = " orderNo ='" + SqlText(picInfo.OrderNo) + "'";
                    }
                    else if (picInfo.InOut == 3)
                    {
                        CarInWhere = " orderNo ='" + SqlText(picInfo.OrderNo) + "'";
                    }
                    else
                    {
                        CarOutWhere = " orderNo ='" + SqlText(picInfo.OrderNo) + "'";

                    }
                    // The where strings were cleared at the end of the previous call, so only the
                    // one just set is non-empty and exactly one update runs. Example: InOut 2 sets
                    // CarOutWhere and calls UpdateImageFlag(4, ..., 1, url).
                    if (EstCarInWhere.Length > 0)
                    {
                        enterCarBll postbll = new enterCarBll();
                        postbll.UpdateImageFlag(0, EstCarInWhere, 1, picInfo.imgUrl);
                    }

                    if (EstCarOutWhere.Length > 0)
                    {
                        enterCarBll postbll = new enterCarBll();
                        postbll.UpdateImageFlag(1, EstCarOutWhere, 1, picInfo.imgUrl);

                    }

                    if (CarInWhere.Length > 0)
                    {
                        enterCarBll postbll = new enterCarBll();
                        postbll.UpdateImageFlag(3, CarInWhere, 1, picInfo.imgUrl);
                    }

                    if (CarOutWhere.Length > 0)
                    {
                        enterCarBll postbll = new enterCarBll();
                        postbll.UpdateImageFlag(4, CarOutWhere, 1, picInfo.imgUrl);

                    }

                }


                // Cleared on every call, whether the batch is complete or not, which keeps each
                // call to a single update.
                EstCarInWhere = "";
                EstCarOutWhere = "";
                CarInWhere = "";
                CarOutWhere = "";
                // Completion check. With a batch of 3 and no thumbnail failures, the third
                // recorded result reaches CurrentMaxCount 3, clears the list and restores MaxCount
                // for the next batch. Each thumbnail failure in OrderImagePost lowers the target
                // by one.
                if (ImageUploadList.Count >= CurrentMaxCount)
                {
                    ParkingSqlHelper.Log.WorkLog("图片上传完成", "Image_");
                    CurrentMaxCount = ParkingSqlHelper.Parkpubvarable.MaxCount;
                    ImageUploadList.Clear();

                    EstCarInWhere = "";
                    EstCarOutWhere = "";
                    CarInWhere = "";
                    CarOutWhere = "";
                    isorderimgpost = true;
                }



            }
            catch (Exception ex)
            {
                // On any exception the batch state is discarded and the image busy flag released,
                // so the next batch starts from an empty list.
                LogManagement.WriteToFile("UploadImageResult", LogLevel.ERROR, ex);
                CurrentMaxCount = ParkingSqlHelper.Parkpubvarable.MaxCount;
                ImageUploadList.Clear();

                EstCarInWhere = "";
                EstCarOutWhere = "";
                CarInWhere = "";
                CarOutWhere = "";
                isorderimgpost = true;
            }
            finally
            {
                Monitor.Exit(objLock);
            }
        }


        /// <summary>
        /// Calls PullInOutCarToCMB on the same five-step countdown. The loop runs while three
        /// conditions hold: DisposeAll has not set IsExitCMBOrder, this thread is still the one
        /// stored in thrCMBPost, and CMBPayNoPwd is still 1. Replacing thrCMBPost, or SaveConfig
        /// switching CMB off, ends the loop at the next tick.
        /// </summary>
        private void CMBOrderPost()
        {
            try
            {
                while (!IsExitCMBOrder && thrCMBPost == Thread.CurrentThread && ParkingSqlHelper.Parkpubvarable.CMBPayNoPwd == 1)
                {
                    try
                    {
                        // Exceptions from the pull are logged once per cycle, and the loop keeps
                        // going.
                        CMBOrderPostCount--;
                        if (CMBOrderPostCount > 0)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        CMBOrderPostCount = 5;
                        /****0.入场记录上传********/
                        postbll.PullInOutCarToCMB();
               
                    }
                    catch (Exception ex)
                    {

                        LogManagement.WriteToFile("发送订单到招行错误", LogLevel.ERROR, ex);
                    }

                }
            }
            catch (Exception ex)
            {

                LogManagement.WriteToFile("发送订单到招行错误", LogLevel.ERROR, ex);
            }
        }
        /// <summary>
        /// Every cycle, about 4 s apart, checks whether iSpaceNumSpan minutes have passed since
        /// spaceTime and, if so, sends the space count. spaceTime is updated before the send, so a
        /// failed send waits the full span again. Example: with the default of 5, sends are at
        /// least five minutes apart.
        /// </summary>
        private void OrderParkStatePost(object token)
        {
            try
            {
                while (!((CancellationToken)token).IsCancellationRequested)
                {
                    OrderParkStatePostCount--;
                    if (OrderParkStatePostCount > 0)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                    OrderParkStatePostCount = 5;
                    try
                    {
                        //  每隔几分钟更新车位

                        if (DateTime.Now.Subtract(spaceTime).TotalMinutes >= ParkingSqlHelper.Parkpubvarable.iSpaceNumSpan)
                        {
                            spaceTime = DateTime.Now;
                            postbll.sendParkSpace();


                        }
                    }

                    catch (Exception ex)
                    {
                        LogManagement.WriteToFile("发送车位数", LogLevel.ERROR, ex);
                    }
                }

            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("执行更新车位数据上传异常", LogLevel.ERROR, ex);
            }


        }

        /// <summary>
        /// Fires once, 5 s after a successful connect, because connectPark sets AutoReset to false;
        /// nothing here starts the timer again.
        /// </summary>
        public void timerMQ_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {

                startReadPullMsg();

            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("启动异步通知服务", LogLevel.ERROR, ex);
            }
        }



        // 启动mq
        private void startReadPullMsg()
        {
            // Builds the receiver settings from values saved by SaveConfig: the park key is both
            // the queue name and the routing key, the queue is durable, messages are not, and
            // automatic recovery is off. Messages go to HandleTextMessage. On failure mqStatus is
            // cleared, a full StartPark reconnect is queued, and the error is stored as MQConn.
            try
            {
                if (!mqStatus)
                {
                    RabbitMqConfigModel mqModel = new RabbitMqConfigModel();
                    mqModel.IP = ParkingSqlHelper.Parkpubvarable.MqIp;
                    mqModel.UserName = ParkingSqlHelper.Parkpubvarable.parkUser;
                    mqModel.Password = ParkingSqlHelper.Parkpubvarable.parkPassword;
                    mqModel.Port = ParkingSqlHelper.Parkpubvarable.MqPort;
                    mqModel.VirtualHost = "/";
                    mqModel.DurableQueue = true;
                    mqModel.QueueName = ParkingSqlHelper.Parkpubvarable.parkKey;
                    mqModel.ExchangeName = "AMQP default";
                    mqModel.ExchangeType = ExchangeTypeEnum.direct;
                    mqModel.DurableMessage = false;
                    mqModel.RoutingKey = ParkingSqlHelper.Parkpubvarable.parkKey;
                    mqModel.AutomaticRecoveryEnabled = false;
                    rabbit = ConfigHelper.CreateDefaultInstance(mqModel);
                    rabbit.Receive(HandleTextMessage);
                }
            }
            catch (Exception ex)
            {
                mqStatus = false;
                ThreadPool.QueueUserWorkItem(o => StartPark()); //启动自身
                LogManagement.WriteToFile("启动MQ接收服务异常,重启服务", LogLevel.ERROR, ex);

                Dictionary<String, String> kpsc = new Dictionary<String, String>();
                kpsc["MQConn"] = "异常" + ex.Message;
                SystemParameterBll pm = new SystemParameterBll();
                pm.SetSystemParameter(kpsc);


            }
        }



        public delegate ulong AddHandler(string textMessage, ulong DeliveryTag);


        /// <summary>
        /// Handles one MQ message: logs it, parses it as a JSON object and runs the handler
        /// registered for its actionName. It passes null where the TCP path passes its receive
        /// state, and the Sendsession the handler fills is not sent anywhere. Unknown actions and
        /// messages without actionName still return true; only an exception returns false.
        /// </summary>
        public bool HandleTextMessage(string recvString)
        {
            try
            {
                ParkingSqlHelper.Log.SendReviceLog("MQ接收" + recvString.ToString(), "SendReice_");
                // The cast throws when the text parses to an array or a scalar, which ends in the
                // catch and returns false.
                JObject jo = (JObject)JsonConvert.DeserializeObject(recvString.ToString());
                if (jo != null)
                {
                    if (jo["actionName"] != null)
                    {
                        HandleBase kd;
                        if (AssemblyData.HandleKeyPairs.TryGetValue(Convert.ToString(jo["actionName"]), out kd))
                        {
                            if (kd != null)
                            {
                                LogManagement.WriteToFile("处理实例： " + kd.InstructionName + "&" + recvString.ToString(), LogLevel.INFO);
                                Sendsession sendsession = new Sendsession();

                                kd.Execute(this, null, recvString.ToString(), ref sendsession);
                            }
                            else
                            {
                                LogManagement.WriteToFile(LoggerEnum.WebApi, "MQ服务接收指令未定义-" + Convert.ToString(jo["actionName"]), LogLevel.INFO);
                            }
                        }
                        else
                        {
                            LogManagement.WriteToFile(LoggerEnum.WebApi, "MQ服务接收指令未定义-" + Convert.ToString(jo["actionName"]), LogLevel.INFO);
                        }
                    }
                   


                }




                return true;
            }
            catch (Exception ex)
            {

                LogManagement.WriteToFile("MQ接收数据异常", LogLevel.ERROR, ex);
                return false;
            }
        }



        /// <summary>
        /// 保存配置信息。
        /// </summary>
        /// <param name="jo">参数列表</param>
        /// <returns>是否需要更新软件中配置信息</returns>
        public int SaveConfig(JObject jo)
        {
            // picUpload is true only for the value 1; a missing key counts as 0. Turning it on
            // starts an image thread, with batch state cleared, when no image thread is alive.
            ParkingSqlHelper.Parkpubvarable.picUpload = Convert.ToBoolean((jo["picUpload"] ?? "0").ToString() == "1" ? "true" : "false");
            if (ParkingSqlHelper.Parkpubvarable.picUpload && (thrOrderImagePost == null || !thrOrderImagePost.IsAlive))
            {
                isorderimgpost = true;
                CurrentMaxCount = ParkingSqlHelper.Parkpubvarable.MaxCount;
                EstCarInWhere = "";
                EstCarOutWhere = "";
                CarInWhere = "";
                CarOutWhere = "";
                ImageUploadList = new List<ImageUploadModel>();
                OrderImagePostCount = 5;
                ctsOrderImagePost = new CancellationTokenSource();

                // The OSS settings this thread uses are assigned further down in this method; the
                // thread first sleeps through its countdown before any upload.
                thrOrderImagePost = new Thread(OrderImagePost);
                thrOrderImagePost.Start(ctsOrderImagePost.Token);
            }

            // TryParse writes 0 into CMBPayNoPwd for a missing or non-numeric value, which also
            // stops a running CMB thread at its next tick.
            int.TryParse(Convert.ToString(jo["CMBPayNoPwd"]), out ParkingSqlHelper.Parkpubvarable.CMBPayNoPwd);
            ParkingSqlHelper.Parkpubvarable.CMBParkCode = Convert.ToString(jo["CMBParkCode"]);
            ParkingSqlHelper.Parkpubvarable.CMBAppId = Convert.ToString(jo["CMBAppId"]);
            ParkingSqlHelper.Parkpubvarable.CMBAppSecret = Convert.ToString(jo["CMBAppSecret"]);
            ParkingSqlHelper.Parkpubvarable.CMBApiUrl = Convert.ToString(jo["CMBPayApiUrl"]);




            // Maps platform field names to local system-parameter names. Flags sent as 1 are
            // stored as the text true and anything else as false, while IsInvoiceQRCode uses True
            // and False. Fields read through Convert.ToString become empty strings when absent.
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                { "MERCHANTID", (jo["CCBMerchantID"] ?? "").ToString() },
                { "POSID", (jo["CCBPosID"] ?? "").ToString() },
                { "BRANCHID", (jo["CCBBranchID"] ?? "").ToString() },
                { "PubicKey", (jo["CCBSecret"] ?? "").ToString() },
                { "IsEnableCCBNoSensePayment", (jo["CCBPayNoPwd"] ?? "false").ToString() == "1" ? "true" : "false" },
                { "IsNoSenseOfUnionPay", (jo["UnionPayNoPwd"] ?? "false").ToString() == "1" ? "true" : "false" },
                { "WeChatWithhold", (jo["WXPayNoPwd"] ?? "false").ToString() == "1" ? "true" : "false" },
                { "AlipayWithhold", (jo["AliPayNoPwd"] ?? "false").ToString() == "1" ? "true" : "false" },
                { "sAliPayParkingID", (jo["AliPayParkingID"] ?? "").ToString() },
                { "sAliPayCityCode", (jo["AliPayCityCode"] ?? "").ToString() },
                { "sParkName", (jo["ParkingName"] ?? "").ToString() },
                { "sServicePID", (jo["AliServerPID"] ?? "").ToString() },
                { "IsEnableCMBNoSensePayment",ParkingSqlHelper.Parkpubvarable.CMBPayNoPwd.ToString()},
                { "sCMBAppId",ParkingSqlHelper.Parkpubvarable.CMBAppId},
                { "sCMBAppSecret",ParkingSqlHelper.Parkpubvarable.CMBAppSecret},
                { "sCMBParkCode",ParkingSqlHelper.Parkpubvarable.CMBParkCode},
                { "sCMBApiUrl",ParkingSqlHelper.Parkpubvarable.CMBApiUrl},
                { "SiteDomain_Weixin", (jo["SiteDomain_Weixin"] ?? "" ).ToString()},
                { "ICBCPayNoPwd", (jo["ICBCPayNoPwd"] ?? "" ).ToString()},
                { "ICBCAppID", (jo["ICBCAppID"] ?? "" ).ToString()},
                { "ICBCMerchatID", (jo["ICBCMerchatID"] ?? "" ).ToString()},
                { "ICBCMerchantAcct", (jo["ICBCMerchantAcct"] ?? "" ).ToString()},
                { "ICBCApigwPublicKey", (jo["ICBCApigwPublicKey"] ?? "" ).ToString()},
                { "ICBCMyPrivateKey", (jo["ICBCMyPrivateKey"] ?? "" ).ToString()},
                { "ICBCMashupMode", (jo["ICBCMashupMode"] ?? "" ).ToString()},
                { "ICBCMMAppID", (jo["ICBCMMAppID"] ?? "" ).ToString()},
                { "ICBCMMMerchatID", (jo["ICBCMMMerchatID"] ?? "" ).ToString()},
                { "ICBCMMMerchantAcct", (jo["ICBCMMMerchantAcct"] ?? "" ).ToString()},
                { "ICBCMMApigwPublicKey", (jo["ICBCMMApigwPublicKey"] ?? "" ).ToString()},
                { "ICBCMMMyPrivateKey", (jo["ICBCMMMyPrivateKey"] ?? "" ).ToString()},

                { "ABCPayNoPwd", (jo["ABCPayNoPwd"] ?? "" ).ToString()},
                { "ABCCertificatePwd", (jo["ABCCertificatePwd"] ?? "" ).ToString()},
                { "ABCMerchantAcct", (jo["ABCMerchantAcct"] ?? "" ).ToString()},
                { "ABCMerchantID", (jo["ABCMerchantID"] ?? "" ).ToString()},
                { "MiddlewareVersion", ParkingSqlHelper.Parkpubvarable.MiddlewareVersion},
                { "AliPayEcoStatus", Convert.ToString(jo["AliPayEcoStatus"]) },
                { "IsInvoiceQRCode", Convert.ToString(jo["FpEnable"]) == "1" ? "True" : "False"},

                { "ETCPayMode", Convert.ToString(jo["ETCPayMode"])},
                { "ETCPayID", Convert.ToString(jo["ETCPayID"])},
                { "ETCPayPwd", Convert.ToString(jo["ETCPayPwd"])},
                { "ETCPayParkID", Convert.ToString(jo["ETCPayParkID"])},

                { "BOCPayNoPwd", Convert.ToString(jo["BOCPayNoPwd"])},
                { "BOCPayNoMerchantID", Convert.ToString(jo["BOCPayNoMerchantID"])},
                { "BOCPayNoCategory", Convert.ToString(jo["BOCPayNoCategory"])},
                { "BOCPayNoMerCounterID", Convert.ToString(jo["BOCPayNoMerCounterID"])},
                { "BOCPayNoZkey", Convert.ToString(jo["BOCPayNoZkey"])},
                { "BOCPayNoDkey", Convert.ToString(jo["BOCPayNoDkey"])}
            };

            // Starts the CMB thread when CMB is enabled and no CMB thread is alive. If StartPark
            // starts another one afterwards, this one retires through the thrCMBPost check.
            if (ParkingSqlHelper.Parkpubvarable.CMBPayNoPwd == 1 && (thrCMBPost == null || !thrCMBPost.IsAlive))
            {

                CMBOrderPostCount = 5;
                IsExitCMBOrder = false;
                thrCMBPost = new Thread(CMBOrderPost);
                thrCMBPost.Start();
            }

            SystemParameterBll pm = new SystemParameterBll();
            // rows, the result of SetSystemParameter for this dictionary, is what the method
            // returns.
            int rows = pm.SetSystemParameter(dic);

            MyScanCodePay model = new MyScanCodePay();
            model.WXAppID = (jo["wxAppID"] ?? "").ToString();
            model.WXMCHID = (jo["wxServerMchID"] ?? "").ToString();
            model.WXKEY = (jo["wxServerMchKey"] ?? "").ToString();
            model.StrTemp1 = (jo["wxSubMchID"] ?? "").ToString();
            model.ZFBAppID = (jo["AliAppID"] ?? "").ToString();
            model.ZFBPID = (jo["AliAppAuthToken"] ?? "").ToString();
            // A WXAppID of 0 is stored as empty.
            if (model.WXAppID == "0")
            {
                model.WXAppID = "";
            }

            ScanCodePayBll codepay = new ScanCodePayBll();
            codepay.AddScanCodePay(model);



            // Connection settings that are read later: tcpIp and tcpPort by connectPark right
            // after this returns, the MQ fields by startReadPullMsg, and the OSS fields by
            // OrderImagePost and UpgradeFileProcess. They are assigned after the parameter writes,
            // so an exception above leaves the previous values in place.
            ParkingSqlHelper.Parkpubvarable.tcpIp = Convert.ToString(jo["tcpIp"]);
            ParkingSqlHelper.Parkpubvarable.tcpPort = Convert.ToString(jo["tcpPort"]);
            ParkingSqlHelper.Parkpubvarable.MqIp = Convert.ToString(jo["mqIp"]);
            int.TryParse(Convert.ToString(jo["mqPort"]), out ParkingSqlHelper.Parkpubvarable.MqPort);
            ParkingSqlHelper.Parkpubvarable.parkUser = Convert.ToString(jo["parkUser"]);
            ParkingSqlHelper.Parkpubvarable.parkPassword = Convert.ToString(jo["parkPassword"]);


            ParkingSqlHelper.Parkpubvarable.serverUrl = Convert.ToString(jo["fileUrl"]);
            ParkingSqlHelper.Parkpubvarable.serverUser = Convert.ToString(jo["fileUser"]);
            ParkingSqlHelper.Parkpubvarable.serverPwd = Convert.ToString(jo["filePwd"]);

            ParkingSqlHelper.Parkpubvarable.accessKeyId = Convert.ToString(jo["accessKeyId"]);
            ParkingSqlHelper.Parkpubvarable.accessKeySecret = Convert.ToString(jo["AccessKeySecret"]);
            ParkingSqlHelper.Parkpubvarable.endpoint = Convert.ToString(jo["endpoint"]);
            ParkingSqlHelper.Parkpubvarable.bucketName = Convert.ToString(jo["bucketName"]);




            return rows;
        }

        /// <summary>
        /// Runs every second from GetHeartTimerCheck. If more than 30 s pass without readtime being
        /// refreshed, it logs, resets readtime so that the next trigger is another 30 s away rather
        /// than one second, queues StartPark and marks TcpConn as abnormal.
        /// </summary>
        private void HeartbeatCheck()
        {

            try
            {
                if (DateTime.Now.Subtract(readtime).TotalSeconds > 30)
                {
                    ParkingSqlHelper.Log.WorkLog("系统时间" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "心跳时间:" + readtime.ToString("yyyy-MM-dd HH:mm:ss") + " 时间差s:" + DateTime.Now.Subtract(readtime).TotalSeconds.ToString(), "Work_");
                    readtime = DateTime.Now;
                    ThreadPool.QueueUserWorkItem(o => StartPark()); //启动自身

                    Dictionary<string, string> kv = new Dictionary<string, string>();
                    kv["TcpConn"] = "异常";

                    SystemParameterBll pm = new SystemParameterBll();
                    pm.SetSystemParameter(kv);

                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("心跳重启异常:", LogLevel.ERROR, ex);
            }

        }

        /// <summary>
        /// Number of consecutive Heartbeat ticks that found the socket disconnected.
        /// </summary>
        private int iMaxHeartbeat = 0;
        /// <summary>
        /// Counter of heartbeats sent; starts at 1 and wraps back to 1.
        /// </summary>
        int iSendHeatbeat = 1;
        //心跳
        public void Heartbeat(object onlinesc)   //侦测连接ping
        {
            // Runs every 10 s from GetHeartTimerSend with the SkClient built in connectPark. A
            // connected socket gets a 3-byte type-1 frame with an empty body, and every second
            // send (an even counter) writes an empty parameter set to the database. A state that
            // is null or not an SkClient throws on skc.sc and is logged by the catch.
            try
            {
                SkClient skc = onlinesc as SkClient;
                if (skc.sc.Connected)
                {
                    sendmsg(skc.sc, 1, "");
                    if (iSendHeatbeat % 2 == 0)
                    {
                        SystemParameterBll sp = new SystemParameterBll();
                        sp.SetSystemParameter(new Dictionary<string, string>());//更新数据库心跳时间
                    }
                    LogManagement.WriteToFile(LoggerEnum.OnlieServer, string.Format("发送心跳{0}", iSendHeatbeat++), LogLevel.INFO, null);
                    // The counter is compared with int.MaxValue after its post-increment and set
                    // back to 1 there.
                    if (iSendHeatbeat == 0x7fffffff)
                    {
                        LogManagement.WriteToFile(LoggerEnum.OnlieServer, "发送心跳记数次达最大值，重置为0", LogLevel.INFO, null);
                        iSendHeatbeat = 1;
                    }
                    iMaxHeartbeat = 0;
                }
                else
                {
                    // The post-increment compares the old value: ticks 1 to 11 see 0 to 10 and
                    // pass, and the 12th sees 11 and queues StartPark, about 110 s after the first
                    // failed tick. The counter is not reset in this branch, so each later
                    // disconnected tick queues again; those calls back out while an attempt is in
                    // progress.
                    if (iMaxHeartbeat++ > 10)
                    {
                        ThreadPool.QueueUserWorkItem(o => StartPark()); //启动自身
                        Dictionary<string, string> kv = new Dictionary<string, string>();
                        kv["TcpConn"] = "异常";
                        SystemParameterBll pm = new SystemParameterBll();
                        pm.SetSystemParameter(kv);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("心跳异常", LogLevel.ERROR, ex);
            }


        }




        //连接异步线程
        private bool connectPark(ref bool isStop)
        {

            // Fetches the platform configuration and applies it with SaveConfig, then opens the
            // TCP link, logs in with the park key, and starts the heartbeat sender, the receive
            // loop and the one-shot MQ timer. It returns true only when the socket reports
            // connected. An empty reply or any exception returns false so that StartPark retries;
            // the replies -1 and -2 instead run OnStop and set isStop, so no retry happens.
            try
            {
                readtime = DateTime.Now;

                connectStatus = true;

                //获取服务器参数配置
                enterCarBll postbll = new enterCarBll();
                String strInfo = postbll.GetConfigInfo();

                if (!string.IsNullOrEmpty(strInfo))
                {
                    // -1 and -2 are the refusal replies named in the log lines below; bCloudPark
                    // is stored as false before the cleanup.
                    if (strInfo == "-1" || strInfo == "-2")
                    {
                        Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
                        keyValuePairs["bCloudPark"] = "false";
                        SystemParameterBll pm = new SystemParameterBll();
                        pm.SetSystemParameter(keyValuePairs);
                        if (strInfo == "-1") { LogManagement.WriteToFile("请求获取平台配置参数，返回操作标识为0，将不再请求连接平台，除非再次设置后再请求平台。", LogLevel.WARN); }
                        else if (strInfo == "-2") { LogManagement.WriteToFile("停车场KEY值为空，将不再请求连接平台，除非再次设置后再请求平台。", LogLevel.WARN); }
                        // Runs the stop cleanup directly while StartPark still holds its lock; the
                        // isServiceStopped flag set there makes later StartPark calls return at
                        // once.
                        OnStop();//释放中间件
                        isStop = true;
                        return false;
                    }
                    else
                    {
                        // JObject.Parse throws on text that is not a JSON object, and the catch
                        // turns that into a false return.
                        JObject js = JObject.Parse(strInfo);
                        SaveConfig(js);
                    }
                }
                else
                {
                    ParkingSqlHelper.Log.WorkLog("读取云平台系统配置失败...", "Work_");
                    return false;
                }

                Thread.Sleep(500);
                // Any previous socket is closed before a new one replaces it; its pending receive
                // then completes and is not re-armed.
                if (sockClient != null)
                {
                    sockClient.Close();
                }

                //AddressFamily.InterNetwork表示此套接字将跟踪Internet协议(IP)地址 InterNetworkV6 IPv6  
                sockClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // IPAddress.Parse needs a literal IP address and int.Parse a numeric port; a host
                // name or a bad port throws, and the method returns false.
                IPAddress ip = IPAddress.Parse(ParkingSqlHelper.Parkpubvarable.tcpIp);
                IPEndPoint point = new IPEndPoint(ip, int.Parse(ParkingSqlHelper.Parkpubvarable.tcpPort));
                ParkingSqlHelper.Log.WorkLog("与TCP服务器连接中……", "Work_");
                // Connect blocks until the connection succeeds or fails.
                sockClient.Connect(point);

                if (sockClient.Connected)
                {

                    //向服务器端发送一条消息
                    sendmsg(sockClient, 0, ParkingSqlHelper.Parkpubvarable.parkKey);//登录
                    // The login frame, type 0 with the park key as its body, has just been sent;
                    // this state object pairs the key with the socket for Heartbeat.
                    SkClient skc = new SkClient();
                    skc.id = ParkingSqlHelper.Parkpubvarable.parkKey;
                    skc.sc = sockClient;
                    // The previous send timer is halted and replaced; the new one sends the first
                    // heartbeat immediately and then one every 10 s.
                    if (GetHeartTimerSend != null)
                    {
                        GetHeartTimerSend.Change(Timeout.Infinite, 10000);
                    }
                    GetHeartTimerSend = new System.Threading.Timer(o => Heartbeat(o), skc, Timeout.Infinite, 10000);
                    GetHeartTimerSend.Change(0, 10000);
                    // A 1 MiB buffer receives the first frame; each later receive gets a fresh
                    // buffer from SetupRecieveCallback.
                    byte[] recveData = new byte[1048576];
                    RecviceModel rec = new RecviceModel();
                    rec.workSocket = sockClient;
                    rec.recveData = recveData;
                    sockClient.BeginReceive(recveData, 0, recveData.Length, SocketFlags.None, new AsyncCallback(OnRecievedData), rec);
                    ParkingSqlHelper.Log.WorkLog("TCP服务器连接成功!!", "Work_");

                    Dictionary<string, string> kv = new Dictionary<string, string>();
                    kv["TcpConn"] = "正常";
                    SystemParameterBll pm = new SystemParameterBll();
                    pm.SetSystemParameter(kv);
                    readtime = DateTime.Now;//心跳检测时间
                    // The MQ receiver starts 5 s later on a one-shot timer; any earlier timer is
                    // stopped and closed first.
                    if (timerMQ != null)
                    {
                        timerMQ.Stop();
                        timerMQ.Close();
                    }
                    timerMQ = new System.Timers.Timer(5000);//MQ消息接收
                    timerMQ.AutoReset = false;
                    timerMQ.Elapsed += new ElapsedEventHandler(timerMQ_Elapsed);
                    timerMQ.Enabled = true;
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("连接异常", LogLevel.ERROR, ex);
                return false;
            }
            finally
            {
                // Whatever the outcome, readtime is refreshed so that HeartbeatCheck gives the new
                // connection a full 30 s.
                connectStatus = false;
                readtime = DateTime.Now;//心跳检测时间
            }

        }


        //设置接收服务
        public void SetupRecieveCallback(Socket sock)
        {

            // Re-arms an asynchronous receive with a new 1 MiB buffer, but only while the socket
            // is connected. Once the socket is closed or dropped, nothing is re-armed, and
            // recovery is left to HeartbeatCheck and Heartbeat, which queue StartPark.
            try
            {

                if (sock != null && sock.Connected)
                {
                    AsyncCallback recieveData = new AsyncCallback(OnRecievedData);
                    byte[] recveData = new byte[1048576];
                    RecviceModel rec = new RecviceModel();
                    rec.workSocket = sock;
                    rec.recveData = recveData;
                    sock.BeginReceive(recveData, 0, recveData.Length, SocketFlags.None, recieveData, rec);

                }

            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("TCP服务连接已经断开了," + ex.Message, LogLevel.WARN);
            }
        }




        //异步接收数据
        public void OnRecievedData(IAsyncResult ar)
        {
            // Completes one asynchronous receive and dispatches it by shape. Frames start with a
            // two-byte length read through bytesToInt, followed by a type byte. A 3-byte frame 00
            // 01 02 is a heartbeat reply, 00 01 03 stops the service named ParkingClient, and
            // longer frames are decoded as UTF-8 JSON sessions. The finally re-arms the next
            // receive and refreshes readtime, so any callback, even a failed one, counts as
            // activity.
            RecviceModel rc = (RecviceModel)ar.AsyncState;

            try
            {
                // The length prefix is read from the buffer before EndReceive; the received bytes
                // are already in the buffer when the callback runs.
                byte[] len = new byte[2];
                len[0] = rc.recveData[0];
                len[1] = rc.recveData[1];

                System.Int32 intLendata = ParkingSqlHelper.toolHelper.bytesToInt(len);
                System.Int32 bytesLength = rc.workSocket.EndReceive(ar);
                // Zero bytes means the peer closed the connection. After the close, the re-arm in
                // the finally finds the socket disconnected, and receiving stops.
                if (bytesLength == 0)
                {
                    rc.workSocket.Close();//服务器已断开连接：关闭本端，不再接收，由心跳检测重连
                }
                // Only an exact 3-byte frame counts as a heartbeat reply; such a frame refreshes
                // readtime here and again in the finally.
                if (bytesLength == 3 && len[0] == 0x00 && len[1] == 0x01 && rc.recveData[2] == 0x02)
                {
                    readtime = DateTime.Now;//心跳检测时间
                    readcount++;

                    LogManagement.WriteToFile(LoggerEnum.OnlieServer, "接收心跳" + readcount.ToString(), LogLevel.INFO);


                }

                // Another login for this device elsewhere: if the aliased ServiceController
                // reports the ParkingClient service as Running, it is asked to stop.
                if (bytesLength == 3 && len[0] == 0x00 && len[1] == 0x01 && rc.recveData[2] == 0x03)    //表示PDA已经在其它地方登录,服务将退出
                {

                    LogManagement.WriteToFile(LoggerEnum.WebApi, "该设备已经在别的地方已经登录,请先关闭其他电脑的中间件再启用", LogLevel.INFO, null);
                    using (ServiceController sc = new ServiceController("ParkingClient"))
                    {
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            //停止
                            Console.WriteLine("服务停止......");
                            sc.Stop();
                        }

                    }



                }
                else if (bytesLength > 3 && intLendata > 1)
                {
                    // Decodes intLendata bytes starting at offset 2 of the buffer. The text is
                    // parsed only when the length prefix is above 10, and it is treated as a
                    // session only if its terminalId equals the park key and it carries a
                    // sessionPullMsg.
                    readtime = DateTime.Now;//心跳检测时间

                    string recvString = Encoding.UTF8.GetString(rc.recveData, 2, intLendata); //以UTF-8格式进行解码

                    ParkingSqlHelper.Log.SendReviceLog("接收数据:" + recvString, "SendReice_");

                    if (!string.IsNullOrEmpty(recvString) && intLendata > 10)
                    {
                        try
                        {

                            session psession = JsonConvert.DeserializeObject<session>(recvString); //反系列化JSON字符串

                            try
                            {
                                if (psession != null && psession.terminalId == ParkingSqlHelper.Parkpubvarable.parkKey)
                                {
                                    if (!string.IsNullOrEmpty(psession.sessionPullMsg))
                                    {
                                        Sendsession sendsession = new Sendsession();
                                        sendsession.sessionId = psession.sessionId;
                                        sendsession.terminalId = psession.terminalId;
                                        // The inner message's actionName selects the handler; a
                                        // missing actionName throws on ToString, and the catch
                                        // below answers with the exception message.
                                        JObject jo = (JObject)JsonConvert.DeserializeObject(psession.sessionPullMsg);
                                        String actionName = jo["actionName"].ToString();
                                        HandleBase kd;
                                        if (AssemblyData.HandleKeyPairs.TryGetValue(actionName, out kd))
                                        {
                                            if (kd != null)
                                            {
                                                kd.Execute(this, rc, psession.sessionPullMsg, ref sendsession);
                                            }
                                            else
                                            {
                                                sendsession.sessionMsg = "未知命令";
                                                LogManagement.WriteToFile(LoggerEnum.WebApi, "TCP服务接收指令未定义-" + actionName, LogLevel.INFO, null);
                                            }
                                        }
                                        else
                                        {
                                            sendsession.sessionMsg = "未知命令";
                                            LogManagement.WriteToFile(LoggerEnum.WebApi, "TCP服务接收指令未定义-" + actionName, LogLevel.INFO, null);
                                        }
                                        // Every handled or unknown command gets a reply: a type-4
                                        // frame with the serialized Sendsession, which the handler
                                        // fills through ref, followed by CRLF.
                                        sendmsg(rc.workSocket, 4, JsonConvert.SerializeObject(sendsession) + "\r\n");
                                        ParkingSqlHelper.Log.SendReviceLog("发送数据：" + JsonConvert.SerializeObject(sendsession), "SendReice_");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Handler failures are answered on the same session, with the
                                // exception message as sessionMsg.
                                Sendsession sendsession = new Sendsession();
                                sendsession.sessionId = psession.sessionId;
                                sendsession.terminalId = psession.terminalId;
                                sendsession.sessionMsg = ex.Message;
                                sendmsg(rc.workSocket, 4, JsonConvert.SerializeObject(sendsession) + "\r\n");
                                ParkingSqlHelper.Log.SendReviceLog("发送数据：" + JsonConvert.SerializeObject(sendsession), "SendReice_");
                            }


                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("接收数据异常", LogLevel.ERROR, ex);
                        }

                    }
                }



            }
            catch (Exception ex)
            {
                readtime = DateTime.Now;//心跳检测时间
                LogManagement.WriteToFile("接收数据异常", LogLevel.ERROR, ex);
            }
            finally
            {
                // 重新设置背景接收数据,这步很朣要,不然只能接一次数据就收不到了
                SetupRecieveCallback(rc.workSocket);
                readtime = DateTime.Now;//心跳检测时间
            }
        }

        /// <summary>
        /// Named mutex, so other processes that open the same name share it. UpgradeFileProcess
        /// creates it already owned, and it is closed when the upgrade ends or fails.
        /// </summary>
        protected static Mutex mu;
        /// <summary>
        /// 更新升级内容
        /// </summary>
        /// <param name="model">数据源</param>
        /// <returns></returns>
        public string UpgradeFileProcess(UpgradeInfo model)
        {
            // Returns early when a mutex from an earlier call is still open and WaitOne(0)
            // succeeds; otherwise a new mutex named objUpdaterLock is created, initially owned. It
            // stays open while a download runs and is closed by WaitCall's finally or by a failure
            // path.
            if (mu != null && !mu.SafeWaitHandle.IsClosed && mu.WaitOne(0, false))//上次升级结束时已关闭
            {
                return "相同数据不处理,升级正在进行中...";
            }
            mu = new Mutex(true, "objUpdaterLock");
            try
            {
                if (model == null)
                {
                    if (mu != null)
                    {
                        mu.Close();
                        mu.Dispose();
                    }
                    return "升级必要参数不能为空!!!";
                }
                UpgradeInfoBll UpgradeInfoBll = new UpgradeInfoBll();
                //处理升级域名
                string downUrl = model.UpgradeFileDownUrl;
                string endpoint = downUrl.Substring(downUrl.IndexOf("http://") + "http://".Length, downUrl.IndexOf(".oss") - downUrl.IndexOf("http://") - "http://".Length);
                string bucketName = downUrl.Substring(downUrl.IndexOf(".com/") + ".com/".Length, downUrl.IndexOf("?Expires=") - downUrl.IndexOf(".com/") - ".com/".Length);
                string localFileName = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, bucketName + ".zip");


                // Status 1 hands the zip to AutoUpdater.exe: running copies are killed, a new one
                // starts with the zip path as its argument, and the mutex is closed. Any other
                // status records the upgrade info and downloads the package.
                if (model.UpgradeStatus == 1)
                {
                    //停止在运行的升级程序 
                    string PareName = "AutoUpdater.exe";
                    {
                        Process[] jcs = Process.GetProcessesByName(PareName);
                        foreach (Process jc in jcs)
                        {
                            jc.Kill();
                        }

                    }
                    ProcessStartInfo StartInfo = new ProcessStartInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "AutoUpdater.exe"));
                    StartInfo.UseShellExecute = true;
                    StartInfo.WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                    //仅支持以下文件扩展名 .zip
                    StartInfo.Arguments = localFileName;
                    Process.Start(StartInfo);
                    if (mu != null)
                    {
                        mu.Close();
                        mu.Dispose();
                    }

                }
                else
                {
                    UpgradeInfoBll.AddUpgradeInfo(model);
                    // The client uses the OSS settings saved by SaveConfig, not the host parsed
                    // from the URL.
                    OssClient client = new OssClient(ParkingSqlHelper.Parkpubvarable.endpoint, ParkingSqlHelper.Parkpubvarable.accessKeyId, ParkingSqlHelper.Parkpubvarable.accessKeySecret);
                    try
                    {
                        // DownloadObjectRequest takes a bucket, an object key and a local file, so
                        // the parsed endpoint text is used as the bucket and bucketName as the
                        // key. Parts are 8 MiB on 3 threads, the checkpoint directory is set to
                        // the zip path, and progress reports drive streamProgressCallback.
                        var request = new Aliyun.OSS.DownloadObjectRequest(endpoint, bucketName, localFileName)
                        {
                            PartSize = 8 * 1024 * 1024, //8M
                            ParallelThreadCount = 3,
                            CheckpointDir = localFileName,
                            StreamTransferProgress = streamProgressCallback
                        };

                        // On success the mutex stays open; WaitCall, queued from the progress
                        // callback at 100%, closes it.
                        var result = client.ResumableDownloadObject(request);

                        Console.WriteLine("Resumable download object:{0} succeeded", bucketName);
                    }
                    catch (Aliyun.OSS.Common.OssException ex)
                    {
                        Console.WriteLine("Failed with error code: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
                            ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId);
                        ParkingSqlHelper.Log.WorkLog(String.Format("Failed with error code: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
         ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId), "UpgradeInfo_");
                        if (mu != null)
                        {
                            mu.Close();
                            mu.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        ParkingSqlHelper.Log.WorkLog(String.Format("Failed with error info: {0}", ex.Message), "UpgradeInfo_");
                        Console.WriteLine("Failed with error info: {0}", ex.Message);
                        if (mu != null)
                        {
                            mu.Close();
                            mu.Dispose();
                        }
                    }


                }
                // This message is also returned after a handled download failure, because those
                // catches do not rethrow.
                return "升级处理成功！！";
            }
            catch (Exception ex)
            {
                if (mu != null)
                {
                    mu.Close();
                    mu.Dispose();
                }
                return ex.Message;
            }
        }

        private void streamProgressCallback(object sender, StreamTransferProgressArgs args)
        {
            // Logs progress as an integer percentage, so 5,000,000 of 10,000,000 bytes gives 50.
            // When the integer result is exactly 100, it queues WaitCall to unpack and apply the
            // package. A TotalBytes of zero throws on the division and lands in the catch, which
            // closes the mutex.
            try
            {
                ParkingSqlHelper.Log.WorkLog(string.Format("ProgressCallback - Progress: {0}%, TotalBytes:{1}, TransferredBytes:{2} ",
             args.TransferredBytes * 100 / args.TotalBytes, args.TotalBytes, args.TransferredBytes), "UpgradeInfo_");
                if ((args.TransferredBytes * 100 / args.TotalBytes) == 100)
                {
                    ThreadPool.QueueUserWorkItem(s => WaitCall(s));
                }
            }
            catch (Exception ex)
            {
                if (mu != null)
                {
                    mu.Close();
                    mu.Dispose();
                }
                LogManagement.WriteToFile("数据异常", LogLevel.ERROR, ex);
            }
        }
        private void WaitCall(object obj)
        {
            // Applies a downloaded package. It reads the upgrade row again, derives the same paths
            // as UpgradeFileProcess, deletes old .upk files, unpacks the zip into the application
            // directory and reads the first .upk found. Type-2 entries are written out and
            // unpacked in place; any other entry is either refused as not newer than SubVersion or
            // starts AutoUpdater.exe and returns. The finally always closes the mutex.
            try
            {
                //通知中台下载成功
                UpgradeInfoBll UpgradeInfoBll = new UpgradeInfoBll();
                System.Data.DataTable tableInfo = UpgradeInfoBll.GetUpgradeInfoByCurrentVersion(ParkingSqlHelper.Parkpubvarable.MiddlewareVersion, ParkingSqlHelper.Parkpubvarable.SubVersion.ToString());
                //判断升级任务
                if (tableInfo != null && tableInfo.Rows.Count > 0)
                {
                    //处理升级域名
                    string downUrl = tableInfo.Rows[0]["UpgradeFileDownUrl"].ToString();
                    string endpoint = downUrl.Substring(downUrl.IndexOf("http://") + "http://".Length, downUrl.IndexOf(".oss") - downUrl.IndexOf("http://") - "http://".Length);
                    string bucketName = downUrl.Substring(downUrl.IndexOf(".com/") + ".com/".Length, downUrl.IndexOf("?Expires=") - downUrl.IndexOf(".com/") - ".com/".Length);
                    string localFileName = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, bucketName + ".zip");
                    string localFilePath = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);

                    //清空原有的升级包
                    ParkingSqlHelper.Log.WorkLog("删除之前的UPK文件", "UpgradeInfo_");
                    // Old .upk files are removed first so that the .upk found after unzipping
                    // comes from this package.
                    string[] orifiles = Directory.GetFiles(System.AppDomain.CurrentDomain.BaseDirectory, "*.upk");
                    foreach (var filei in orifiles)
                    {
                        if (File.Exists(filei))
                        {
                            File.Delete(filei);
                        }
                    }


                    ParkingSqlHelper.Log.WorkLog("文件升级包下载成功，开始升级文件压缩包:" + localFileName + "到 " + localFilePath, "UpgradeInfo_");
                    if (!Directory.Exists(localFilePath))
                    {
                        Directory.CreateDirectory(localFilePath);
                    }
                    System.Threading.Thread.Sleep(3000);
                    ParkingSqlHelper.CompressHelper.Decompress(localFileName, localFilePath, true);

                    ParkingSqlHelper.Log.WorkLog("解压升级包成功,开始删除升级文件压缩包", "UpgradeInfo_");

                    ParkingSqlHelper.Log.WorkLog("开始解析当前升级数据包...", "UpgradeInfo_");
                    string[] path = Directory.GetFiles(System.AppDomain.CurrentDomain.BaseDirectory, "*.upk");
                    if (Directory.GetFiles(System.AppDomain.CurrentDomain.BaseDirectory, "*.upk").Length == 0)
                    {
                        ParkingSqlHelper.Log.WorkLog("未检测到有效升级数据包...", "UpgradeInfo_");
                        return;
                    }
                    // Only path[0] is read when several .upk files exist.
                    Dictionary<UpgradePackInfo, MemoryStream> dictioanry = UpgradeFileHelper.ReadUPKFile(path[0]);
                    foreach (KeyValuePair<UpgradePackInfo, MemoryStream> itmek in dictioanry)
                    {
                        if (itmek.Key != null)
                        {
                            //如果升级类型是2 地升级程序包
                            if (itmek.Key.UpgradeType == 2)
                            {
                                //判断文件是否存在 
                                string zipPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UpgradePackage");
                                if (!Directory.Exists(zipPath))
                                {
                                    Directory.CreateDirectory(zipPath);
                                }
                                // Version and FilePath are joined directly to form the file name
                                // under UpgradePackage; the file is deleted after it is unpacked.
                                zipPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UpgradePackage\\" + itmek.Key.Version + itmek.Key.FilePath);
                                //获取压缩包
                                using (FileStream fs1 = new FileStream(zipPath, FileMode.Create))
                                {
                                    //将byte数组写入文件中
                                    fs1.Write(itmek.Key.memoryStream.ToArray(), 0, (int)itmek.Key.memoryStream.Length);
                                    fs1.Close();
                                }

                                ParkingSqlHelper.Log.WorkLog("生成ZIP文件:" + itmek.Key.FilePath, "UpgradeInfo_");
                                //执行解压
                                ParkingSqlHelper.CompressHelper.Decompress(zipPath, localFilePath, true);

                                ParkingSqlHelper.Log.WorkLog("解压升级包【升级程序包】成功,开始删除升级包", "UpgradeInfo_");
                                if (File.Exists(zipPath))
                                {
                                    File.Delete(zipPath);
                                }
                                // The upgrade row is marked with 2 and this entry's upgrade type.
                                UpgradeInfoBll.UpdateUpgradeInfoByID(Convert.ToInt32(tableInfo.Rows[0]["ID"].ToString()), 2, (int)itmek.Key.UpgradeType);
                            }
                            else
                            {
                                // Example: VersionNO 5 with SubVersion 5 is refused; the zip is
                                // deleted and the row for the current version is marked 2.
                                if (itmek.Key.VersionNO <= ParkingSqlHelper.Parkpubvarable.SubVersion)
                                {
                                    if (File.Exists(localFileName))
                                    {
                                        File.Delete(localFileName);
                                    }
                                    if (File.Exists(localFilePath))
                                    {
                                        File.Delete(localFilePath);
                                    }
                                    ParkingSqlHelper.Log.WorkLog("升级包版本不大于当前版本,无法升级...升级版本号：" + (itmek.Key.VersionNO).ToString() + "  当前版本号：" + (ParkingSqlHelper.Parkpubvarable.SubVersion).ToString(), "UpgradeInfo_");
                                    UpgradeInfoBll.UpdateUpgradeInfoByVersion(ParkingSqlHelper.Parkpubvarable.MiddlewareVersion, ParkingSqlHelper.Parkpubvarable.SubVersion.ToString(), 2, (int)itmek.Key.UpgradeType);
                                }
                                else
                                {
                                    // A newer package marks the row with 1 and its version, then
                                    // restarts AutoUpdater.exe without arguments and stops
                                    // processing further entries.
                                    UpgradeInfoBll.UpdateUpgradeInfoByID(Convert.ToInt32(tableInfo.Rows[0]["ID"].ToString()), 1, itmek.Key.Version, (itmek.Key.VersionNO).ToString(), (int)itmek.Key.UpgradeType);
                                    //停止在运行的升级程序 
                                    string PareName = "AutoUpdater.exe";
                                    Process[] jcs = Process.GetProcessesByName(PareName);
                                    foreach (Process jc in jcs)
                                    {
                                        jc.Kill();
                                    }

                                    ProcessStartInfo StartInfo = new ProcessStartInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "AutoUpdater.exe"));
                                    StartInfo.UseShellExecute = true;
                                    StartInfo.WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                                    Process.Start(StartInfo);
                                    return;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("数据回调异常", LogLevel.ERROR, ex);
            }
            finally
            {
                if (mu != null)
                {
                    mu.Close();
                    mu.Dispose();
                }
            }
        }


        //发送信息记录
        public void sendmsg(Socket sk, byte type, string strmsg)
        {

            // Frames a message as a two-byte length, a type byte and the UTF-8 body, where the
            // length counts the type byte plus the body bytes. Example: body ABC with type 0 gives
            // length 4 and a 6-byte frame, and the heartbeat's empty body gives length 1 and 3
            // bytes. Send is synchronous, and its exceptions reach the caller.
            byte[] len = new byte[2];
            byte[] body = System.Text.Encoding.UTF8.GetBytes(strmsg);
            int length = 1 + body.Length;
            len = ParkingSqlHelper.toolHelper.intTo2Bytes(length);

            byte[] frame = new byte[3 + body.Length];
            frame[0] = len[0];
            frame[1] = len[1];
            frame[2] = type;//[2-n]用于表示命令类型.

            for (int i = 0; i < body.Length; ++i)
            {
                frame[3 + i] = body[i]; //[3-...].用于表示具体的命令内容,json格式
            }

            sk.Send(frame);

        }


        private string StopWindowsService(string windowsServiceName)
        {

            // Waits 3 s and then stops the named service when it reports Running; any other status
            // just returns the stopped text.
            using (ServiceController sc = new ServiceController(windowsServiceName))
            {

                if (sc.Status == ServiceControllerStatus.Running)
                {
                    Thread.Sleep(3000);

                    //停止
                    Console.WriteLine("服务停止......");
                    sc.Stop();
                    Console.WriteLine("服务已经停止......");

                    return "服务停止......";
                }
                else if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    Console.WriteLine("服务已经停止......");

                    return "服务已经停止......";
                }
                return "服务已经停止......";
            }

        }

        private string StartWindowsService(string windowsServiceName)
        {

            // Starts the named service only when it reports Stopped; every path returns the same
            // started text.
            using (ServiceController sc = new ServiceController(windowsServiceName))
            {

                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    //启动
                    Console.WriteLine("服务启动......");

                    sc.Start();
                    return "服务已经启动......";

                }
                else if (sc.Status == ServiceControllerStatus.Running)
                {
                    return "服务已经启动......";

                }
                return "服务已经启动......";


            }


        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "IxreTo";
        }


        #endregion

    }
}
