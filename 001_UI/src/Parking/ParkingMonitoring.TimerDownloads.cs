/*
 * RunTimer3 is a polling routine. Each call advances a set of private counters, and a block of
 * work runs only when its counter passes its threshold. In this way one repeated call relays
 * monitoring-centre events to per-lane charge windows, refreshes cloud middleware status and
 * rolling announcements, and polls robot printers and cash machines. It also prunes records,
 * forces garbage collection, restarts the monitor once a night, pushes plate and blacklist changes
 * to lane controllers, syncs clocks and re-checks the dongle. The download helpers share the bExit
 * flag with RunTimer3 so a close can stop them between rows or channels. They also share a
 * per-workstation flag string in each database row: the character at position iWorkstationNo
 * records whether this workstation has handled that row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Data;
using UI.CR;
using System.Data.SqlClient;
using UI.Quene;
using Model;
using Axznykt;
using System.Drawing.Imaging;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        #region 私有变量
        #endregion

        #region 定时器3,用于处理队列,加载车辆

        /// <summary>
        /// Passed by ref to SedBll.SetUsbType in DownCPHCard before deletes on protocol 1 or 3
        /// channels.
        /// </summary>
        private SYBEVAN.Hid usbHid;
        private BLL.ParkingSetBLL bll;//读写数据库
        private BLL.OptLogBLL log;//日志
        private BLL.EventRecordBLL eventBLL;//读写数据库
        /// <summary>
        /// Set when the form is closing or the application is exiting. RunTimer3 stops before the
        /// download stages when it is set, and each download loop checks it on every row and every
        /// channel so a long loop ends promptly.
        /// </summary>
        private bool bExit = false;//线程退出标志
        /// <summary>
        /// Set together with bExit just before the scheduled nightly Close.
        /// </summary>
        private bool bThreadReadTimer3ExitOK = false;//线程退出标志
        /// <summary>
        /// Consecutive failed dongle checks. Any success resets it to 0, and passing 10 ends the
        /// application.
        /// </summary>
        private int readkeyfailcount = 0;

        /// <summary>
        /// Set to true just before Close when the nightly restart fires.
        /// </summary>
        private bool bAutoRestart = false;
        /// <summary>
        /// Counts calls between nightly-restart checks; a check runs once it exceeds 300.
        /// </summary>
        private int iAutoRestartDelay = 0;
        /// <summary>
        /// Set only when a SqlException cannot even be written to the log, which is treated as the
        /// database being unreachable.
        /// </summary>
        private bool bDBConnectError = false;

        private int[] iAutoColor;

        /// <summary>
        /// Gates the camera clock update in AutoAddDate. It starts true and nothing in this file
        /// changes it.
        /// </summary>
        private bool bVZTime = true;
        /// <summary>
        /// Counts calls between temporary downloads; TempDownLoad is considered on every 21st call.
        /// </summary>
        private int iDownloadTmp;
        private int iUpdateMiddlewareCount = 0;
        private int iRobotSelectStateCount = 0;
        /// <summary>
        /// Cleared and rebuilt on every middleware cycle, then handed to rollingBoard1.
        /// </summary>
        private List<CR.Rolling> RollingList;
        private int iDeleteRecordCount = 0;
        private int iReadEventCount = 0;
        /// <summary>
        /// Source of the plate and blacklist download lists and target of the download-flag
        /// updates.
        /// </summary>
        private BLL.IssueCardBLL Ibll;
        /// <summary>
        /// 车牌识别定时器2
        /// </summary>
        private void RunTimer3()
        {
            // Every section below runs in order within one call. A thrown exception skips every
            // later section for this call and lands in the catch blocks at the end.
            try
            {
                if (Model.PubVal.IsMonitoringCenterEnable)
                {
                    #region 事件处理
                    // The counter increments on every call. For example, with SelectEventRecrdTime
                    // = 5 the event table is read on the 6th call and the counter returns to 0.
                    iReadEventCount++;
                    if (iReadEventCount > Model.PubVal.SelectEventRecrdTime)
                    {
                        iReadEventCount = 0;
                        // Builds an OR filter over every channel's controller ID. Channels 1 and 2
                        // give " eventLaneNo='1' or eventLaneNo='2'", which is then wrapped in
                        // parentheses with eventDirection=1. With zero channels the string stays
                        // empty and no query is made.
                        string strLaneNo = "";
                        for (int k = 0; k < Model.PubVal.iChannelCount; k++)
                        {
                            if (string.IsNullOrEmpty(strLaneNo))
                            {
                                strLaneNo += string.Format(" eventLaneNo='{0}'", Model.PubVal.Channels[k].iCtrlID);
                            }
                            else
                            {
                                strLaneNo += string.Format(" or eventLaneNo='{0}'", Model.PubVal.Channels[k].iCtrlID);
                            }
                        }
                        if (!string.IsNullOrEmpty(strLaneNo))
                        {
                            strLaneNo = string.Format("({0}) and eventDirection={1}", strLaneNo, 1);
                            // Only row 0 of the result is handled and then deleted, so each poll
                            // processes at most one event.
                            DataTable model = eventBLL.GetEventRecord(strLaneNo, 1);
                            if (model != null && model.Rows.Count > 0)
                            {
                                // If the row's lane matches no channel, index stays 0 and the
                                // event is applied to the first channel.
                                int index = 0;


                                for (int c = 0; c < Model.PubVal.iChannelCount; c++)
                                {
                                    if (model.Rows[0]["eventLaneNo"].ToString() == Model.PubVal.Channels[c].iCtrlID.ToString())
                                    {
                                        index = c;
                                        break;
                                    }
                                }




                                // A zero handle means that lane has no charge window to notify.
                                // The window messages are then skipped, but the capture branch
                                // below still runs.
                                IntPtr chargeHandle = UI.CR.PubVal.GetCacheChargeHandle[index];
                                #region 没有收为空的，已收费则不需要调
                                if (chargeHandle != IntPtr.Zero)
                                {
                                    // Each event type maps to its own window message code: 1319
                                    // add car, 1320 delete park-in, 1321 modify plate, 1328 modify
                                    // money.
                                    if (model.Rows[0]["eventType"].ToString() == EventType.ADDCAR.ToString())
                                    {
                                        SendMessage(chargeHandle, 1319, 1319, 1);
                                    }
                                    else if (model.Rows[0]["eventType"].ToString() == EventType.DelParkIn.ToString())
                                    {
                                        SendMessage(chargeHandle, 1320, 1320, 1);
                                    }
                                    else if (model.Rows[0]["eventType"].ToString() == EventType.ModifyCarNo.ToString())
                                    {
                                        // The wParam here is a GCHandle to the managed string, not
                                        // a pointer to character data. The receiving window has to
                                        // turn it back with GCHandle.FromIntPtr in the same
                                        // process.
                                        GCHandle TmpIntPtr1 = GCHandle.Alloc(Convert.ToString(model.Rows[0]["confirmCarNo"]));
                                        IntPtr Ptr1 = GCHandle.ToIntPtr(TmpIntPtr1);
                                        SendMessage(chargeHandle, 1321, (int)Ptr1, 1);
                                    }
                                    else if (model.Rows[0]["eventType"].ToString() == EventType.ModifyMoney.ToString())
                                    {
                                        GCHandle TmpIntPtr2 = GCHandle.Alloc(Convert.ToString(model.Rows[0]["modifyMoney"]));
                                        IntPtr Ptr2 = GCHandle.ToIntPtr(TmpIntPtr2);
                                        SendMessage(chargeHandle, 1328, (int)Ptr2, 1);
                                    }
                                }
                                // Virtual-spot entry and station clip events trigger a capture on
                                // the lane and queue a recognition node for it.
                                if (model.Rows[0]["eventType"].ToString() == EventType.VirtualSpotIn.ToString() ||
                                    model.Rows[0]["eventType"].ToString() == EventType.StationClip.ToString())
                                {
                                    // The image path is prepared before the capture, and the node
                                    // reads Files and FilesJpg right after both calls, so their
                                    // order matters.
                                    ImageSavePath(index, 0);
                                    Mycaptureconvert(index, 0);

                                    // Reset before queuing the node.
                                    UI.CR.PubVal.iAutoColor = 0;
                                    ModelNode node = new ModelNode();
                                    node.iDzIndex = index;
                                    node.strFile = Files;
                                    node.strFileJpg = FilesJpg;
                                    node.strCPH = model.Rows[i]["carNo"].ToString();
                                    UI.CR.PubVal.LQueue.Enqueue(node);
                                }
                                #endregion
                                // The record is deleted only after handling. If anything above
                                // throws, the event stays in the table and is picked up again on
                                // the next poll.
                                eventBLL.DelEventRecordById(Convert.ToInt64(model.Rows[0]["ID"].ToString()));
                            }
                        }
                    }
                    #endregion
                }

                #region UpdateMiddleware
                // Runs only for public cloud parking, on every 11th call.
                if (Model.PubVal.bCloudPark && !Model.PubVal.bPrivateCloudPark)
                {
                    iUpdateMiddlewareCount++;
                    if (iUpdateMiddlewareCount > 10)
                    {
                        iUpdateMiddlewareCount = 0;
                        // The status labels are refreshed only while tabPage5 is selected.
                        // Otherwise they keep earlier values, which the version check below still
                        // reads.
                        if (tabControl1.SelectedTab == tabPage5)
                        {
                            Dictionary<string, string> dict = bll.GetSystemParameter();
                            // A null dictionary or a missing key shows as an empty label.
                            lblTcpConn.Text = dict != null ? (dict.ContainsKey("TcpConn") ? dict["TcpConn"] : "") : "";
                            lblMQConn.Text = dict != null ? (dict.ContainsKey("MQConn") ? dict["MQConn"] : "") : "";
                            lblHttpConn.Text = dict != null ? (dict.ContainsKey("HttpConn") ? dict["HttpConn"] : "") : "";
                            lblMiddlewareVersion.Text = dict != null ? (dict.ContainsKey("MiddlewareVersion") ? dict["MiddlewareVersion"] : "") : "";
                            lblUpdateTime.Text = dict != null ? (dict.ContainsKey("UpdateTime") ? dict["UpdateTime"] : "") : "";
                        }
                        if (Model.PubVal.bCloudPark)
                        {
                            // The list is rebuilt from scratch each cycle, so removed
                            // announcements disappear.
                            RollingList.Clear();
                            if (string.IsNullOrEmpty(lblMiddlewareVersion.Text) || (lblMiddlewareVersion.Text.Length >= 4 && Model.PubVal.CouldParkVersion != lblMiddlewareVersion.Text.Trim().Substring(0, 4)))
                            {
                                RollingList.Add(new CR.Rolling()
                                {
                                    DrawBrush = new SolidBrush(Color.White),
                                    RollingSpeed = 3,
                                    RollingModel = CR.MoveMode.RightToLeft,
                                    RollingFont = new Font("宋体", 20.0f, System.Drawing.FontStyle.Bold),
                                    RollingWords = "版本号不一致，请检查软件版本与中间件版本的一致性",
                                    UpdateTime = "2018-10-19 16:30:00"
                                });
                            }
                            DataTable data = bll.GetAnnouncementInfo();
                            if (data != null && data.Rows.Count > 0)
                            {
                                for (int i = 0; i < data.Rows.Count; i++)
                                {
                                    string RollingWords = data.Rows[i]["RollingWords"].ToString();
                                    string StartTime = data.Rows[i]["StartTime"].ToString();
                                    string EndTime = data.Rows[i]["EndTime"].ToString();
                                    string RollingWays = data.Rows[i]["RollingWays"].ToString();
                                    string RollingWordsFontColor = data.Rows[i]["RollingWordsFontColor"].ToString();
                                    string RollingWordsFontSize = data.Rows[i]["RollingWordsFontSize"].ToString();
                                    string RollingWordsFontStyle = data.Rows[i]["RollingWordsFontStyle"].ToString();
                                    string RollingWordsFontBold = data.Rows[i]["RollingWordsFontBold"].ToString();
                                    string RollingSpeed = data.Rows[i]["RollingSpeed"].ToString();
                                    // An unparsable or non-positive font size becomes 20.
                                    int iRollingWordsFontSize = 0;
                                    int.TryParse(RollingWordsFontSize, out iRollingWordsFontSize);
                                    if (iRollingWordsFontSize <= 0)
                                    {
                                        iRollingWordsFontSize = 20;
                                    }
                                    int iRollingWordsFontBold = 0;
                                    int.TryParse(RollingWordsFontBold, out iRollingWordsFontBold);
                                    // A bold flag outside 0..1 becomes 1, which is bold.
                                    if (iRollingWordsFontBold < 0 || iRollingWordsFontBold > 1)
                                    {
                                        iRollingWordsFontBold = 1;
                                    }
                                    int iRollingSpeed = 0;
                                    int.TryParse(RollingSpeed, out iRollingSpeed);
                                    // An unparsable or non-positive speed becomes 3. For example,
                                    // "abc" parses to 0, which then becomes 3.
                                    if (iRollingSpeed <= 0)
                                    {
                                        iRollingSpeed = 3;
                                    }
                                    int iRollingWays = 0;
                                    int.TryParse(RollingWays, out iRollingWays);
                                    // A direction outside 0..1 becomes 1. The value 1 scrolls
                                    // right to left and 0 scrolls top to bottom.
                                    if (iRollingWays < 0 || iRollingWays > 1)
                                    {
                                        iRollingWays = 1;
                                    }
                                    RollingList.Add(new CR.Rolling()
                                    {
                                        DrawBrush = new SolidBrush(CR.CR.ConvertColor(RollingWordsFontColor)),
                                        RollingSpeed = iRollingSpeed,
                                        RollingModel = iRollingWays == 1 ? CR.MoveMode.RightToLeft : CR.MoveMode.TopToLBottom,
                                        RollingFont = new Font(RollingWordsFontStyle, (float)iRollingWordsFontSize, iRollingWordsFontBold == 1 ? FontStyle.Bold : FontStyle.Regular),
                                        RollingWords = RollingWords,
                                        UpdateTime = data.Rows[i]["AlterTime"].ToString()
                                    });
                                }
                            }
                            // Called even when the list is empty, so the board is restarted with
                            // whatever this cycle produced.
                            rollingBoard1.StartRolling(RollingList);
                        }
                    }
                }
                #endregion

                #region 更新robot状态
                // Robot status is polled on every 11th call when robots are enabled.
                if (Model.PubVal.IsEnableRobot)
                {
                    iRobotSelectStateCount++;
                    if (iRobotSelectStateCount > 10)//10秒
                    {
                        iRobotSelectStateCount = 0;
                        for (int i = 0; i < dgRobotDeviceInfo.Rows.Count; i++)
                        {
                            // Rows with a non-positive handle are skipped. A handle cell that is
                            // not a number throws, and the generic catch then ends this call.
                            int handle = Convert.ToInt32(dgRobotDeviceInfo.Rows[i].Cells["handle"].Value.ToString());
                            if (handle > 0)
                            {
                                SendRobotData robotData = new SendRobotData();
                                robotData.type = RobotType.Printer.ToString();
                                ReciveRobotData reciveRobot = CR.CR.SendMsgToRobot(handle, robotData);
                                // A null reply leaves the cell's previous text unchanged. Result
                                // codes 0 to 3 map to fixed status texts, and any other code
                                // clears the cell.
                                if (reciveRobot != null)
                                {
                                    if (reciveRobot.resultCode == 0)
                                    {
                                        dgRobotDeviceInfo.Rows[i].Cells["RobotPrinterInfo"].Value = "未连接"; ;
                                    }
                                    else if (reciveRobot.resultCode == 1)
                                    {
                                        dgRobotDeviceInfo.Rows[i].Cells["RobotPrinterInfo"].Value = "正常";
                                    }
                                    else if (reciveRobot.resultCode == 2)
                                    {
                                        dgRobotDeviceInfo.Rows[i].Cells["RobotPrinterInfo"].Value = "没有纸";
                                    }
                                    else if (reciveRobot.resultCode == 3)
                                    {
                                        dgRobotDeviceInfo.Rows[i].Cells["RobotPrinterInfo"].Value = "纸将尽";
                                    }
                                    else
                                    {
                                        dgRobotDeviceInfo.Rows[i].Cells["RobotPrinterInfo"].Value = "";
                                    }
                                }
                                // Only rows whose InOut cell is "1" are also asked for cash
                                // machine state. The same request object is reused with its type
                                // changed.
                                if (dgRobotDeviceInfo.Rows[i].Cells["InOut"].Value.ToString() == "1")
                                {
                                    robotData.type = RobotType.RmbMachineState.ToString();
                                    reciveRobot = CR.CR.SendMsgToRobot(handle, robotData);
                                    if (reciveRobot != null)
                                    {
                                        if (reciveRobot.resultCode == 0)
                                        {
                                            dgRobotDeviceInfo.Rows[i].Cells["RmbMachineState"].Value = "未连接"; ;
                                        }
                                        else if (reciveRobot.resultCode == 1)
                                        {
                                            dgRobotDeviceInfo.Rows[i].Cells["RmbMachineState"].Value = "等待开始收钱";
                                        }
                                        else if (reciveRobot.resultCode == 2)
                                        {
                                            dgRobotDeviceInfo.Rows[i].Cells["RmbMachineState"].Value = "正在收钱";
                                        }
                                        else if (reciveRobot.resultCode == 3)
                                        {
                                            dgRobotDeviceInfo.Rows[i].Cells["RmbMachineState"].Value = "正在开启收钱";
                                        }
                                        else
                                        {
                                            dgRobotDeviceInfo.Rows[i].Cells["RmbMachineState"].Value = "";
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                #endregion

                #region 删除过期同车进出信息
                // When this option is 1, stale same-plate records are deleted on every 61st call.
                if (Model.PubVal.iNoOutSameCarNoInDiffStaion == 1)
                {
                    iDeleteRecordCount++;
                    if (iDeleteRecordCount > 60)
                    {
                        iDeleteRecordCount = 0;
                        bll.DeletePreAppearanceInfo();
                    }
                }
                #endregion


                #region 垃圾回收
                // Forces a full collection on every 61st call.
                iCartCount++;
                if (iCartCount > 60)
                {
                    GC.Collect();
                    iCartCount = 0;
                }
                #endregion
                #region 每天指定时间重启监控
                // Every 301st call checks whether the nightly restart is due. A registry value of
                // "0" maps to 2000-01-01, so the date always differs from today.
                if (UI.CR.PubVal.bAutoReOpenMonitorEveryNight)
                {
                    iAutoRestartDelay++;
                    if (iAutoRestartDelay > 60 * 5)
                    {
                        iAutoRestartDelay = 0;
                        DateTime dtlastclose = Convert.ToDateTime(CR.CR.GetRegistry("LastAutoCloseTime", "") == "0" ? "2000-01-01" : CR.CR.GetRegistry("LastAutoCloseTime", ""));
                        if (DateTime.Now.Date != dtlastclose.Date)
                        {
                            bool bWaitClose = false;
                            foreach (Form openfrom in Application.OpenForms)
                            {
                                // The restart is postponed while any other named form is open
                                // besides MainForm and ParkingMonitoring.
                                if (openfrom.Name != "MainForm" && openfrom.Name != "ParkingMonitoring" && openfrom.Name != "")
                                {
                                    bWaitClose = true;
                                    break;
                                }
                            }
                            if (!bWaitClose)
                            {
                                // The window is (0, 180] minutes after iAutoReOpenMonitorTime
                                // o'clock today. For example, with 2 it fires from just after
                                // 02:00 up to 05:00.
                                DateTime dttmp = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, UI.CR.PubVal.iAutoReOpenMonitorTime, 0, 0);
                                TimeSpan span = DateTime.Now.Subtract(dttmp);
                                if (span.TotalMinutes > 0 && span.TotalMinutes <= 60 * 3)
                                {
                                    bAutoRestart = true;
                                    bExit = true;//线程退出标志
                                    bThreadReadTimer3ExitOK = true;//线程退出标志
                                    Close();
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion

                // These gates skip everything from here down for this call. The counters above
                // have already advanced.
                if (bExit) return;//窗口关闭返回
                if (!Model.PubVal.Quit_Flag) return;//没有处理完毕，返回       
                if (Model.PubVal.OverCharge_Flag) return;


                #region 从收费系统下载黑名单黑名单
                // Temporary download is considered on every 21st call and runs only when no
                // temporary download is already flagged.
                iDownloadTmp++;
                if (iDownloadTmp > 20)
                {
                    iDownloadTmp = 0;
                    if (Model.PubVal.strKZJ == "1" && Model.PubVal.bIsKZB && !UI.CR.PubVal.bTempDown)
                    {
                        TempDownLoad();
                    }
                }
                #endregion

                #region 加载车辆
                // On every 21st call, in/out data and vehicles are reloaded. The status label is
                // then cleared on the form's thread through Invoke.
                iLoadCarFlag++;
                if (iLoadCarFlag > 20)
                {
                    GetBinInOut();
                    loadCar();
                    this.Invoke(new EventHandler(delegate
                    {
                        LblDisplay.Text = "";
                    }));
                    iLoadCarFlag = 0;
                }
                #endregion
                #region 延时消息显示
                // A pending delayed message is cleared once the counter exceeds 10 while
                // bDisplayDelay is set, and both are then reset.
                iDisplayDelay++;
                if (iDisplayDelay > 10 && bDisplayDelay)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        LblDisplay.Text = "";
                    }));
                    iDisplayDelay = 0;
                    bDisplayDelay = false;
                }
                #endregion

                #region 每60秒下载发行车牌,设置时间
                // The block fires when TimeCount equals iLoadTimeInterval*60, for example on call
                // 60 with an interval of 1. An iLoadTimeType of 0 forces one immediate run and is
                // then set to 1.
                TimeCount++;
                if (TimeCount == Model.PubVal.iLoadTimeInterval * 60 || Model.PubVal.iLoadTimeType == 0)
                {
                    TimeCount = 0;
                    Model.PubVal.iLoadTimeType = 1;
                    #region 发型车牌下载
                    // The order is: plate downloads, then plate removals, then retries of failed
                    // plates, then the two blacklist passes.
                    if (Model.PubVal.strKZJ == "1" && Model.PubVal.bIsKZB)
                    {
                        DownCPHCard();

                        #region 同步减去车牌
                        FindDeleCPHCard();
                        #endregion 同步减去车牌

                        #region 同步未成功车牌
                        ErrorCPH();
                        #endregion 同步未成功车牌

                        #region 黑名单下载
                        DownBlacklistCard();
                        DownDBlacklistCard();
                        #endregion
                    }
                    #endregion

                    #region 设置时间
                    // The clock is synced only when more minutes than iLoadTimeInterval have
                    // passed since Load_Time. The system time is set only when the database is not
                    // local, and the cameras and controllers are updated afterwards.
                    if (CR.CR.DateDiff(CR.CR.DateInterval.Minute, Load_Time, DateTime.Now) > Model.PubVal.iLoadTimeInterval)
                    {
                        if (!UI.CR.PubVal.bIsLocalDB)
                        {
                            CR.CR.SetSysTime();//设置系统时间
                        }
                        AutoAddDate();//自动校时
                        Load_Time = DateTime.Now;
                    }
                    #endregion
                }
                #endregion

                #region 读写数据库,查询加密狗信息，判断是否有权限运行
                // The licence check runs once the counter exceeds 3*60*60 = 10800 calls.
                iCpiCount++;
                if (iCpiCount > 3 * 60 * 60)
                {
                    bool bReadKeyOK;
                    short iPlateY;
                    if (UI.CR.PubVal.bZhuCe)
                    {
                        // When registered and strTmpInTime parses as a time, passing that time
                        // ends the application.
                        if (CR.CR.IsTime(Model.PubVal.strTmpInTime))
                        {
                            DateTime dtSysBegin = Convert.ToDateTime("2014-06-27 00:00:00");
                            DateTime dtTmpTime = Convert.ToDateTime(Model.PubVal.strTmpInTime);
                            if (DateTime.Now > dtTmpTime)
                            {
                                bExit = true;
                                MessageBox.Show(this, "系统数据溢出 DH ！", "提示");
                                MainFormBLL.State = 1;
                                Application.Exit();
                                return;
                            }
                        }
                    }

                    #region 校验软件权限
                    iCpiCount = 0;
                    bReadKeyOK = false;
                    iPlateY = 0;
                    string strPlateAdd = "";
                    // In auto-plate mode, iAutoPattern selects the check. Patterns 0 and 1 use
                    // MinAutoStr; pattern 2 opens the dongle and reads from it, and succeeds only
                    // if both calls return "ok". Any other pattern leaves bReadKeyOK false and
                    // counts as a failure.
                    if (UI.CR.PubVal.bAutoPlateEn)
                    {
                        #region 自动匹配方案选择
                        if (UI.CR.PubVal.iAutoPattern == 0)
                        {
                            bReadKeyOK = UI.CR.PubVal.cpiX.MinAutoStr(Convert.ToInt16(Model.PubVal.iRsbYsb), 2, ref iPlateY, ref strPlateAdd);
                        }
                        else if (UI.CR.PubVal.iAutoPattern == 1)
                        {
                            bReadKeyOK = UI.CR.PubVal.cpiX.MinAutoStr(Convert.ToInt16(Model.PubVal.iRsbYsb), Convert.ToInt16(Model.PubVal.iAutoPlateType), ref iPlateY, ref strPlateAdd);
                        }
                        else if (UI.CR.PubVal.iAutoPattern == 2)
                        {
                            if (!bReadKeyOK)
                            {
                                string jh = "";
                                UI.CR.PubVal.cpiX.InitData();
                                // 打开加密狗
                                short SYDID = 0, lpPortNum = 0;
                                string strEncryption = "<DONGLE_OPEN_KEY>";
                                short iPIN = 2;
                                string err = UI.CR.PubVal.cpiX.OpenSfirm(ref SYDID, ref strEncryption, ref iPIN, ref lpPortNum, ref jh);
                                if (err == "ok")
                                {
                                    string[] sRet = new string[10];
                                    short readID = 0;
                                    string strReadEncryption = "<DONGLE_READ_KEY>";
                                    err = UI.CR.PubVal.cpiX.ReadSfirm(ref readID, ref strReadEncryption, ref sRet[0], ref sRet[1], ref sRet[2], ref sRet[3], ref sRet[4], ref sRet[5], ref sRet[6], ref sRet[7], ref sRet[8]);
                                    if (err == "ok")
                                    {
                                        bReadKeyOK = true;
                                    }
                                }
                            }
                        }

                        #endregion
                        // Failures are counted across checks. On the 11th consecutive failure the
                        // application shows an error, sets MainFormBLL.State to 1 and exits.
                        if (!bReadKeyOK)
                        {
                            readkeyfailcount++;
                            if (readkeyfailcount > 10)//失败超过10次
                            {
                                bExit = true;
                                MessageBox.Show(this, "加密狗错误！", "提示");
                                MainFormBLL.State = 1;
                                Application.Exit();
                                return;
                            }
                        }
                        else
                        {
                            readkeyfailcount = 0;
                        }
                    }
                    else
                    {
                        // The same iPlateY variable is passed for both ref arguments.
                        bReadKeyOK = UI.CR.PubVal.cpiX.Txt2Str(Convert.ToInt16(Model.PubVal.iDogType), ref iPlateY, ref iPlateY, Model.PubVal.bDogTypeEn, Convert.ToInt16(Model.PubVal.iType), Convert.ToInt16(Model.PubVal.iSoftType));
                        if (!bReadKeyOK)
                        {
                            readkeyfailcount++;
                            if (readkeyfailcount > 10)//失败超过10次
                            {
                                bExit = true;
                                MessageBox.Show(this, "加密狗错误！", "提示");
                                MainFormBLL.State = 1;
                                Application.Exit();
                            }
                        }
                        else
                        {
                            readkeyfailcount = 0;
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (SqlException expsql)
            {
                // log.Add reports whether the log write succeeded. A failed write shows the
                // connection banner and sets bDBConnectError instead of showing the SQL message.
                bool Flag = log.Add("在线监控:RunTimer3", expsql.Message + "\r\n" + expsql.StackTrace);
                if (Flag)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        LblDisplay.Text = expsql.Message + "(RunTimer3)";
                    }));
                }
                else
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        LblDisplay.Text = "【数据库连接异常】！！！！！！！！！！！！！！！！";
                    }));
                    bDBConnectError = true;
                }
            }
            catch (Exception exp)
            {
                try
                {
                    // The message text is matched rather than the exception type. The empty catch
                    // keeps a failed MessageBox from preventing the status update and log write
                    // below.
                    if (exp.Message.Contains("OutOfMemoryException"))
                    {
                        MessageBox.Show("系统资源较低，请退出软件，【重新启动】软件或电脑！");
                    }
                }
                catch { }
                this.Invoke(new EventHandler(delegate
                {
                    LblDisplay.Text = exp.Message + "(RunTimer3)";
                }));
                log.Add("在线监控:RunTimer3", exp.Message + "\r\n" + exp.StackTrace);
            }
        }



        /// <summary>
        /// For each online channel, the current local time is pushed to the plate camera when its
        /// client handle is positive. SendVoice.LoadTime is then called for the channel's
        /// controller, whether or not the camera was updated.
        /// </summary>
        private void AutoAddDate()
        {
            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (Model.PubVal.Channels[i].iOnLine == 1)
                {
                    if (bVZTime)
                    {
                        if (m_hLPRClient[i] > 0)
                        {
                            DateTime Start = DateTime.Now;
                            UI.CR.VzClientSDK.VZ_DATE_TIME_INFO pParamInfo = new UI.CR.VzClientSDK.VZ_DATE_TIME_INFO();
                            pParamInfo.uYear = (uint)Start.Year;
                            pParamInfo.uMonth = (uint)Start.Month;
                            pParamInfo.uMDay = (uint)Start.Day;
                            pParamInfo.uHour = (uint)Start.Hour;
                            pParamInfo.uMin = (uint)Start.Minute;
                            pParamInfo.uSec = (uint)Start.Second;
                            // The struct is copied into unmanaged memory for the SDK call and
                            // freed right after it returns, so the buffer lives only for that
                            // call.
                            int iSize = System.Runtime.InteropServices.Marshal.SizeOf(pParamInfo);
                            IntPtr ptr3 = System.Runtime.InteropServices.Marshal.AllocHGlobal(iSize);
                            System.Runtime.InteropServices.Marshal.StructureToPtr(pParamInfo, ptr3, true);
                            int ret = UI.CR.VzClientSDK.VzLPRClient_SetDateTime(m_hLPRClient[i], ptr3);
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr3);
                        }
                    }
                    UI.CR.SendVoice.LoadTime(this.axznykt_1, Model.PubVal.Channels[i].iCtrlID, Model.PubVal.Channels[i].sIP, m_nSerialHandle[i], Model.PubVal.Channels[i].iXieYi);
                }
            }
        }


        /// <summary>
        /// Replaces the character at 1-based position JiHao with '1'. For example, GetJihao("0000",
        /// 3) gives "00"+"1"+"0" = "0010". A JiHao of 0, or one past the string's length, makes
        /// Substring throw.
        /// </summary>
        private string GetJihao(string sum, int JiHao)
        {
            string strSum1 = sum.Substring(0, Convert.ToInt32(JiHao) - 1);
            string strSum2 = sum.Substring(Convert.ToInt32(JiHao));
            sum = strSum1 + "1" + strSum2;
            return sum;
        }


        #region 下载黑名单车辆

        /// <summary>
        /// Handles blacklist rows from GetBlacklistDCPHDownLoad for this workstation. Each row is
        /// added to or removed from every protocol 1 channel; other protocols count as done without
        /// being contacted.
        /// </summary>
        private void DownDBlacklistCard()
        {
            DataSet dsBlacklist = Ibll.GetBlacklistDCPHDownLoad(Model.PubVal.iWorkstationNo);
            int j = 0;
            foreach (DataRow row in dsBlacklist.Tables[0].Rows)
            {
                if (bExit) return;
                j++;

                int iWorkstationNo = Model.PubVal.iWorkstationNo;

                string strDownLoad = row["DownloadSignal"].ToString();
                //工作站在线状态
                string downloadToWorkStation = "";

                //工作站中选中
                string downloadLossToWorkStation = "";

                // The workstation number is a 1-based index into DownloadSignal. For example,
                // signal "010000000000000" with station 2 gives strBefore "0" and strNext
                // "0000000000000".
                string strBefore = strDownLoad.Substring(0, iWorkstationNo - 1);
                string strNext = strDownLoad.Substring(iWorkstationNo);
                downloadToWorkStation = strBefore + "1" + strNext;          //修改下载后的已下载标记
                downloadLossToWorkStation = strBefore + "0" + strNext;      //删除下载后的已下载标记

                // AddDelete is 0 to add the plate and 1 to remove it, as the inline note says.
                int AddDelete = Convert.ToInt32(row["AddDelete"].ToString());
                SYBEVAN.SedBll sed = new SYBEVAN.SedBll(Model.PubVal.CtrIP, 1007, 1005);
                string strCardValidToWorkStation = "";
                string strCardValidOKToWorkStation = "";
                // One "1" is appended per channel to the expected string, and one per success to
                // the OK string. The two match only if every channel succeeded.
                for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                {
                    if (bExit) return;
                    strCardValidToWorkStation += "1";
                    //0 上传   1删除
                    if (AddDelete == 0)
                    {
                        string strHZlOpenResult = "";
                        if (Model.PubVal.Channels[i].iXieYi == 1)
                        {
                            strHZlOpenResult = sed.DownloadCard(Model.PubVal.Channels[i].sIP, Model.PubVal.Channels[i].iCtrlID, CR.CR.GetDownBlacklistCPH(row), Model.PubVal.Channels[i].iXieYi);
                        }
                        else
                        {
                            strHZlOpenResult = "0";
                        }
                        if (strHZlOpenResult == "0")
                        {
                            strCardValidOKToWorkStation += "1";
                        }
                    }
                    else
                    {
                        string strHZlOpenResult = "";
                        if (Model.PubVal.Channels[i].iXieYi == 1)
                        {
                            strHZlOpenResult = sed.DownLossloadCard(Model.PubVal.Channels[i].sIP, Model.PubVal.Channels[i].iCtrlID, CR.CR.GetDownBlacklistCPH(row), Model.PubVal.Channels[i].iXieYi);
                        }
                        else
                        {
                            strHZlOpenResult = "0";
                        }
                        if (strHZlOpenResult == "0")
                        {
                            strCardValidOKToWorkStation += "1";
                        }
                    }
                }
                //此卡通道的数量和成功数量相同
                if (strCardValidToWorkStation == strCardValidOKToWorkStation)
                {
                    // This pass writes the variant with this workstation's flag cleared to '0'.
                    Ibll.UpdateBlacklistDownLoad(row["CPH"].ToString(), downloadLossToWorkStation);
                    // A removal whose flags become 15 zeros deletes the blacklist row itself. In
                    // the example above, "010000000000000" at station 2 becomes all zeros and the
                    // row is deleted.
                    if (AddDelete == 1 && downloadLossToWorkStation == "000000000000000")
                    {
                        BLL.ParkingSetBLL ps = new BLL.ParkingSetBLL();
                        ps.DeleteMYBlacklist(Convert.ToInt32(row["ID"].ToString()));
                    }
                }
            }
        }
        #endregion


        #region 下载黑名单车辆
        /// <summary>
        /// Works like DownDBlacklistCard, but on rows from GetBlacklistCPHDownLoad. On full success
        /// it writes the variant with this workstation's flag set to '1'.
        /// </summary>
        private void DownBlacklistCard()
        {

            DataSet dsBlacklist = Ibll.GetBlacklistCPHDownLoad(Model.PubVal.iWorkstationNo);
            int j = 0;
            foreach (DataRow row in dsBlacklist.Tables[0].Rows)
            {
                if (bExit) return;
                j++;

                int iWorkstationNo = Model.PubVal.iWorkstationNo;

                string strDownLoad = row["DownloadSignal"].ToString();
                //工作站在线状态
                string downloadToWorkStation = "";

                //工作站中选中
                string downloadLossToWorkStation = "";

                string strBefore = strDownLoad.Substring(0, iWorkstationNo - 1);
                string strNext = strDownLoad.Substring(iWorkstationNo);
                downloadToWorkStation = strBefore + "1" + strNext;          //修改下载后的已下载标记
                downloadLossToWorkStation = strBefore + "0" + strNext;      //删除下载后的已下载标记

                int AddDelete = Convert.ToInt32(row["AddDelete"].ToString());
                SYBEVAN.SedBll sed = new SYBEVAN.SedBll(Model.PubVal.CtrIP, 1007, 1005);
                string strCardValidToWorkStation = "";
                string strCardValidOKToWorkStation = "";

                for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                {
                    if (bExit) return;
                    strCardValidToWorkStation += "1";
                    //0 上传   1删除
                    if (AddDelete == 0)
                    {
                        string strHZlOpenResult = "";
                        if (Model.PubVal.Channels[i].iXieYi == 1)
                        {
                            strHZlOpenResult = sed.DownloadCard(Model.PubVal.Channels[i].sIP, Model.PubVal.Channels[i].iCtrlID, CR.CR.GetDownBlacklistCPH(row), Model.PubVal.Channels[i].iXieYi);
                        }
                        else
                        {
                            strHZlOpenResult = "0";
                        }
                        if (strHZlOpenResult == "0")
                        {
                            strCardValidOKToWorkStation += "1";
                        }
                        else if (strHZlOpenResult == "5")
                        {
                            // A result of "5" while adding stops the whole pass. The current and
                            // remaining rows keep their flags and are retried on the next cycle.
                            return;
                        }
                    }
                    else
                    {
                        string strHZlOpenResult = "";
                        if (Model.PubVal.Channels[i].iXieYi == 1)
                        {
                            strHZlOpenResult = sed.DownLossloadCard(Model.PubVal.Channels[i].sIP, Model.PubVal.Channels[i].iCtrlID, CR.CR.GetDownBlacklistCPH(row), Model.PubVal.Channels[i].iXieYi);
                        }
                        else
                        {
                            strHZlOpenResult = "0";
                        }
                        if (strHZlOpenResult == "0")
                        {
                            strCardValidOKToWorkStation += "1";
                        }
                    }

                }
                //此卡通道的数量和成功数量相同
                if (strCardValidToWorkStation == strCardValidOKToWorkStation)
                {
                    Ibll.UpdateBlacklistDownLoad(row["CPH"].ToString(), downloadToWorkStation);
                    // The all-zero test uses the cleared variant, not the one just written.
                    if (AddDelete == 1 && downloadLossToWorkStation == "000000000000000")
                    {
                        BLL.ParkingSetBLL ps = new BLL.ParkingSetBLL();
                        ps.DeleteMYBlacklist(Convert.ToInt32(row["ID"].ToString()));
                    }
                }
            }
        }


        #endregion


        #region 下载发行车牌动态方法

        /// <summary>
        /// 下载发型车牌动态方法
        /// </summary>
        private void DownCPHCard()
        {
            //按照时间顺序选择要下载的发卡记录
            DataSet dsFaXingCPH = Ibll.GetFaXingCPHDownLoad(Model.PubVal.iWorkstationNo);
            int j = 0;

            // Each row's CPHDownloadSignal is rewritten with this workstation's flag set to '1'
            // once the row counts as done.
            foreach (DataRow row in dsFaXingCPH.Tables[0].Rows)
            {
                if (bExit) return;
                j++;
                int iWorkstationNo = Model.PubVal.iWorkstationNo;

                string strDownLoad = row["CPHDownloadSignal"].ToString();
                // An empty signal is treated as 50 zeros, so the station index has room.
                if (string.IsNullOrEmpty(strDownLoad))
                {
                    strDownLoad = "00000000000000000000000000000000000000000000000000";
                }
                //工作站在线状态
                string downloadToWorkStation = "";
                string strBefore = strDownLoad.Substring(0, iWorkstationNo - 1);
                string strNext = strDownLoad.Substring(iWorkstationNo);
                downloadToWorkStation = strBefore + "1" + strNext;          //修改下载后的已下载标记
                string strCardNO = row["CardNO"].ToString();
                //卡可用机器  
                string strCardValid = row["CarValidMachine"].ToString();

                // CarValidMachine is expanded character by character through ConvertToBin into a
                // per-controller mask, which is indexed below by iCtrlID-1.
                string strCharToCardValid = "";
                foreach (char chr in strCardValid.ToCharArray())
                {
                    strCharToCardValid += ConvertToBin(chr);
                }

                //需要下载的机器
                string strCardValidToWorkStationOk = "";
                // Two 128-character masks are built. The first marks controllers that need the
                // plate added; the second marks controllers where an add or delete succeeded.
                for (int k = 0; k < 128; k++)
                {
                    strCardValidToWorkStationOk += "0";
                }
                //下载控制成功的机器
                string strCardValidToWorkStation = "";
                for (int k = 0; k < 128; k++)
                {
                    strCardValidToWorkStation += "0";
                }
                SYBEVAN.SedBll sed = new SYBEVAN.SedBll(Model.PubVal.CtrIP, 1007, 1005);
                string strResult = "";

                string strLossResult = "";
                // Empty plates, the two fixed values shown here, and plates of 6 characters or
                // fewer are marked done without contacting any controller.
                if (row["CPH"].ToString() != "" && row["CPH"].ToString() != "66666666"
                    && row["CPH"].ToString() != "88888888" && row["CPH"].ToString().Length > 6)
                {
                    for (int i = 0; i < Model.PubVal.iChannelCount; i++)
                    {
                        if (bExit) return;
                        // A '0' in the validity mask means the plate is added to this controller;
                        // otherwise it is removed.
                        if (strCharToCardValid.Substring(Model.PubVal.Channels[i].iCtrlID - 1, 1) == "0")
                        {
                            strLossResult = GetJihao(strCardValidToWorkStationOk, Model.PubVal.Channels[i].iCtrlID);
                            strCardValidToWorkStationOk = strLossResult;
                            string strHZlOpenResult = "";
                            if (Model.PubVal.Channels[i].iXieYi == 1)
                            {
                                strHZlOpenResult = sed.DownloadCard(Model.PubVal.Channels[i].sIP, Model.PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoadToCPH(row), Model.PubVal.Channels[i].iXieYi);
                            }
                            else
                            {
                                strHZlOpenResult = "0";
                            }
                            if (strHZlOpenResult == "0")
                            {
                                strResult = GetJihao(strCardValidToWorkStation, Model.PubVal.Channels[i].iCtrlID);
                                strCardValidToWorkStation = strResult;
                            }
                            else if (strHZlOpenResult == "5")
                            {
                                // A "5" while adding stops the whole pass, leaving this row and
                                // the rest unflagged for the next cycle.
                                return;
                            }
                        }
                        else
                        {
                            string strHZlOpenResult = "";
                            // Removals are sent to protocol 1 or 3 channels, with the USB device
                            // set up first. Other protocols count as success.
                            if (Model.PubVal.Channels[i].iXieYi == 1 || Model.PubVal.Channels[i].iXieYi == 3)
                            {
                                sed.SetUsbType(ref usbHid, Model.PubVal.Channels[i].iXieYi);
                                strHZlOpenResult = sed.DownLossloadCard(Model.PubVal.Channels[i].sIP, Model.PubVal.Channels[i].iCtrlID, CR.CR.GetDownLoadToCPH(row), Model.PubVal.Channels[i].iXieYi);
                            }
                            else
                            {
                                strHZlOpenResult = "0";
                            }
                            if (strHZlOpenResult == "0")
                            {
                                strResult = GetJihao(strCardValidToWorkStation, Model.PubVal.Channels[i].iCtrlID);
                                strCardValidToWorkStation = strResult;
                            }
                        }
                    }
                    // The flag is written only when the last success mask equals the last need
                    // mask. Both stay empty when no channel set them, and that also counts as
                    // equal.
                    if (strResult == strLossResult)
                    {
                        Ibll.UpdateCPHDownLoad(strCardNO, downloadToWorkStation);
                    }
                }
                else
                {
                    Ibll.UpdateCPHDownLoad(strCardNO, downloadToWorkStation);
                }
            }
        }

        #endregion


        #endregion
    }
}
