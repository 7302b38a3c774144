/*
 * Remote barrier-gate handling for a parking site. Every public entry point compares parkKey with
 * Parkpubvarable.parkKey, resolves a lane through the shared lockCarDal, and drives that lane's
 * controller through a SedBll built from the lane IP and the configured device ports. Each one
 * answers with a relustmode or relustgatemode object serialized to JSON. The open paths may first
 * read the ground sensor, then send the open command, save a camera snapshot into a dated folder,
 * and write an entry, exit or exception record. They may also start a voice request on a
 * background thread. openInGate also checks a per-instance permission cache built by LoadPermition
 * and queried by IsForbidden.
 */
using BLL;
using Newtonsoft.Json;
using ParkingData;
using ParkingSqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;

namespace ParkingBll
{
    public class openGateBll
    {
        #region 主动开关道闸
        /// <summary>
        /// Shared data-access object for the whole instance. getOpenID maps a controller number to
        /// its lane row (IP, OpenID, flags, camera id, PC name). geVideoUser maps a camera IP to
        /// its credentials. getOrderImg, GetAllOpenID and GetCameraIP are also reached through it
        /// or through fresh lockCarDal objects.
        /// </summary>
        lockCarDal dal = new lockCarDal();
        /// <summary>
        /// Closes the barrier of one lane. The key must match and ctrlNo must resolve to a lane
        /// row; then command 2 with argument 5 is sent to that controller. A controller reply of
        /// "0" gives result 1. Any other reply, a wrong key, an unknown controller or an exception
        /// gives result 0 with a matching msg. Unlike the open paths, no sensor read, snapshot or
        /// database record is involved.
        /// </summary>
        public string closeGate(string parkKey, string ctrlNo)
        {
            ParkingModel.lockCarModel.relustmode rm = new ParkingModel.lockCarModel.relustmode();
            try
            {
                // Plain string equality against the configured park key. A mismatch returns before
                // any database or device access, and every public method in this class starts with
                // this same check.
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    // Only the first row of the lookup is used; an empty table is reported as an
                    // unknown controller number (机号不正确).
                    DataTable dt = dal.getOpenID(ctrlNo);
                    if (dt.Rows.Count > 0)
                    {
                        string ip = dt.Rows[0]["IP"].ToString();
                        // OpenID is the controller address passed to every SedBll call. A
                        // non-numeric value makes Convert.ToInt32 throw, which ends in the catch
                        // block with result 0 and the exception text.
                        int openID = Convert.ToInt32(dt.Rows[0]["OpenID"].ToString());
                        // A fresh SedBll is built per request from the lane IP and the shared
                        // local and server device ports; nothing about the connection is kept
                        // between calls.
                        SedBll bll = new SedBll(ip, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);
                        // The close request uses command 2, while all open requests in this class
                        // use command 12; both pass 5 as the last argument. The string "0" is the
                        // only reply treated as success.
                        string cg = bll.SendCommand(openID, 2, 5);
                        if (cg == "0")
                        {
                            rm.result = 1;
                            rm.msg = "关闸成功!";
                            rm.actionName = "closeGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                        else
                        {
                            rm.result = 0;
                            rm.msg = "关闸失败";
                            rm.actionName = "closeGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                    }
                    else
                    {
                        rm.result = 0;
                        rm.msg = "机号不正确";
                        rm.actionName = "closeGate";
                        return JsonConvert.SerializeObject(rm);
                    }
                }
                else
                {
                    rm.result = 0;
                    rm.msg = "车场parkKey错误！";
                    rm.actionName = "closeGate";
                    return JsonConvert.SerializeObject(rm);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a parse failure on the lane row, is logged at Error
                // level and returned as result 0 with ex.Message as msg.
                LogManagement.WriteToFile("closeGate方法执行异常", LogLevel.Error, ex);
                rm.result = 0;
                rm.msg = ex.Message;
                rm.actionName = "closeGate";
                return JsonConvert.SerializeObject(rm);
            }
        }

        /// <summary>
        /// 开闸
        /// </summary>
        /// <param name="ctrlNo">控制器机号</param>
        /// <returns></returns>
        public string openOutGate(string parkKey, string ctrlNo, string orderNo)
        {
            ParkingModel.lockCarModel.relustmode rm = new ParkingModel.lockCarModel.relustmode();
            try
            {
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    DataTable dt = dal.getOpenID(ctrlNo);
                    if (dt.Rows.Count > 0)
                    {
                        string ip = dt.Rows[0]["IP"].ToString();
                        int openID = Convert.ToInt32(dt.Rows[0]["OpenID"].ToString());
                        // A database NULL comes back from a DataRow as DBNull, whose ToString() is
                        // an empty string, so unset text columns such as RobotIP read as "".
                        string androidIP = dt.Rows[0]["AndroidIP"] == null ? "" : dt.Rows[0]["AndroidIP"].ToString();
                        // TempOut 1 makes the controller status read a precondition for opening;
                        // any other value skips the read and goes straight to the cancelled-fee
                        // check.
                        int tempOut = Convert.ToInt32(dt.Rows[0]["TempOut"].ToString());
                        int XieYi = Convert.ToInt32(dt.Rows[0]["XieYi"].ToString());
                        int videoID = Convert.ToInt32(dt.Rows[0]["VideoCardID"].ToString());
                        string pcName = dt.Rows[0]["PCName"].ToString();
                        string robotIP = dt.Rows[0]["RobotIP"].ToString();
                        string upChannelChannelMachineIp = dt.Rows[0]["UpChannelChannelMachineIp"].ToString(); //上送通道机IP
                        bool isKeepConnection = dal.GetSystemSetParameter();
                        SedBll bll = new SedBll(ip, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);
                        string cg = "";
                        if (tempOut == 1)
                        {
                            // ReadRecord returns the controller status as text. Only an
                            // 8-character reply is parsed; any other length, or null, is handled
                            // like a lane with no vehicle.
                            string r = bll.ReadRecord(ip, openID, XieYi);
                            if (r != null && r.Length == 8)
                            {
                                StringBuilder sb = new StringBuilder();
                                string status = "";
                                // Each character is converted to binary text by
                                // toolHelper.ConvertToBin and the pieces are concatenated; only
                                // the first binary digit is inspected. Example: text starting with
                                // "1" refuses the exit and shows the LED prompt, while text
                                // starting with "0" continues to the fee check.
                                foreach (var c in r)
                                {
                                    sb.Append(toolHelper.ConvertToBin(c));
                                }
                                status = sb.ToString().Substring(0, 1);
                                if (status == "1")
                                {
                                    bll.CtrlLedShowCPH("未检测到车辆出场，有牌车请重新识别，无牌车请手动输入车牌缴费或重新扫码出场", openID, XieYi);
                                    rm.result = 0;
                                    rm.msg = "未检测到车辆!";
                                    rm.actionName = "openGate";
                                    return JsonConvert.SerializeObject(rm);
                                }
                                else
                                {
                                    EstCarOutDal estCarOutDal = new EstCarOutDal();
                                    // Reads the exit-fee row for this order and controller. If
                                    // isCancel is "1" and the row belongs to the same orderNo, the
                                    // charge was withdrawn after payment. In that case the gate
                                    // stays closed and the LED asks for recognition again.
                                    DataTable temp = estCarOutDal.GetEstCarOut(orderNo, openID, 1); //判断是否收费后又取消了收费
                                    if (temp != null && temp.Rows.Count > 0 && temp.Rows[0]["isCancel"].ToString() == "1" && temp.Rows[0]["orderNo"].ToString() == orderNo)
                                    {
                                        bll.CtrlLedShowCPH("收费已取消，请重新识别出场!", openID, XieYi);
                                        rm.result = 0;
                                        rm.msg = "收费已取消，请重新识别出场!";
                                        rm.actionName = "openGate";
                                        return JsonConvert.SerializeObject(rm);
                                    }
                                    // Command 12 with argument 5 opens the barrier. The reply is
                                    // held in cg and checked only after both the sensor and
                                    // non-sensor branches rejoin.
                                    cg = bll.SendCommand(openID, 12, 5);
                                    // Waits 50 ms after the open command before sending the LED
                                    // frame to the same controller. ShowLed55 is sent whatever the
                                    // open reply was.
                                    Thread.Sleep(50);
                                    bll.ShowLed55(openID, "FFFF", 1);
                                }
                            }
                            else
                            {
                                // Shows the same prompt as the bit-1 case: a plated car should be
                                // recognised again, and an unplated one should enter its plate to
                                // pay or scan again.
                                bll.CtrlLedShowCPH("未检测到车辆出场，有牌车请重新识别，无牌车请手动输入车牌缴费或重新扫码出场", openID, XieYi);
                                rm.result = 0;
                                rm.msg = "未检测到车辆!";
                                rm.actionName = "openGate";
                                return JsonConvert.SerializeObject(rm);
                            }
                        }
                        else
                        {
                            // Without the sensor requirement, the same cancelled-fee check and
                            // open sequence run directly.
                            EstCarOutDal estCarOutDal = new EstCarOutDal();
                            DataTable temp = estCarOutDal.GetEstCarOut(orderNo, openID, 1); //判断是否收费后又取消了收费
                            if (temp != null && temp.Rows.Count > 0 && temp.Rows[0]["isCancel"].ToString() == "1" && temp.Rows[0]["orderNo"].ToString() == orderNo)
                            {
                                bll.CtrlLedShowCPH("收费已取消，请重新识别出场!", openID, XieYi);
                                rm.result = 0;
                                rm.msg = "收费已取消，请重新识别出场!";
                                rm.actionName = "openGate";
                                return JsonConvert.SerializeObject(rm);
                            }
                            cg = bll.SendCommand(openID, 12, 5);
                            Thread.Sleep(50);
                            bll.ShowLed55(openID, "FFFF", 1);
                        }
                        // Only the controller reply "0" leads to record keeping and the success
                        // result; any other reply returns 开闸失败 without touching the database.
                        if (cg == "0")
                        {
                            int erow = 0;
                            // With an order number, the open-gate state of the existing exit
                            // record is updated first, and erow holds the count that update
                            // returns. With an empty orderNo, erow stays 0.
                            if (!string.IsNullOrEmpty(orderNo))
                            {
                                enterCarBll ecb = new enterCarBll();
                                erow = ecb.UpdateEstCarOutOpenGateStateByOrderNo(orderNo, 0);
                            }
                            // A new exit record is written only when the update touched no row, so
                            // an order that already has an exit row is not inserted again.
                            // Example: an empty orderNo gives erow 0, so a record is added using
                            // the device plate.
                            if (erow <= 0)
                            {
                                string gateName = dt.Rows[0]["InOutName"].ToString();
                                // The default plate is the one the device last recognised on this
                                // controller. It is replaced by carNo from the entry record of the
                                // same order when such a record exists.
                                string deviceCarNo = toolHelper.GetAutoCPHCardNO(openID);

                                EstCarInDal eInBll = new EstCarInDal();
                                DataTable dtIn = eInBll.GetEstEnterCar(orderNo);
                                if (dtIn != null && dtIn.Rows.Count > 0)
                                {
                                    deviceCarNo = dtIn.Rows[0]["carNo"].ToString();
                                }

                                lockCarDal loc = new lockCarDal();
                                EstCarOutDal ecOutDal = new EstCarOutDal();
                                // VideoCardID selects the lane camera. With no camera row the exit
                                // record is still written, only with an empty image path.
                                DataTable dtCamera = loc.GetCameraIP(videoID);
                                if (dtCamera != null && dtCamera.Rows.Count > 0)
                                {
                                    //抓拍图片
                                    string path = System.AppDomain.CurrentDomain.BaseDirectory;
                                    try
                                    {
                                        string filename = Guid.NewGuid().ToString();
                                        readConfigBll reading = new readConfigBll();
                                        // The image root comes from the system parameter row for
                                        // this lane's PC name; without a row, the application base
                                        // directory set just above is used.
                                        DataTable dtPath = reading.GetSystemParameter(pcName);
                                        if (dtPath != null && dtPath.Rows.Count > 0)
                                        {
                                            path = dtPath.Rows[0]["ImagePath"].ToString();
                                        }
                                        // Snapshots go into one folder per day, created on demand.
                                        // The file name is a new GUID plus a second-resolution
                                        // timestamp plus _OUT.jpg, so two exits in the same second
                                        // still get distinct files.
                                        path = Path.Combine(path, DateTime.Now.ToString("yyyyMMdd"));
                                        if (!Directory.Exists(path))
                                        {
                                            Directory.CreateDirectory(path); //创建日期目录
                                        }
                                        path = Path.Combine(path, filename + DateTime.Now.ToString("yyyyMMddHHmmss") + "_OUT.jpg");
                                        // GetCameraImagePath reads no instance fields, so calling
                                        // it on a new object gives the same result as calling it
                                        // on this one.
                                        openGateBll gateBll = new openGateBll();
                                        System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                                        watch.Start();
                                        bool isCG = gateBll.GetCameraImagePath(path, dtCamera.Rows[0]["VideoIP"].ToString(), dtCamera.Rows[0]["VideoUserName"].ToString(), dtCamera.Rows[0]["VideoPassWord"].ToString());
                                        watch.Stop();
                                        // Logs the capture time together with the plate.
                                        // Elapsed.Milliseconds is only the milliseconds component
                                        // of the span, so a 1.2 s capture logs 200.
                                        LogManagement.WriteToFile(string.Format("{0}抓拍图片耗时:{1}", deviceCarNo, watch.Elapsed.Milliseconds), LogLevel.Exception);
                                        // A failed capture, or any exception while creating the
                                        // folder or saving, leaves path empty. The record is still
                                        // written, only without an image.
                                        if (!isCG)
                                        {
                                            path = "";
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        path = "";
                                    }

                                    // Writes the exit row with the plate, the fixed code 3651, the
                                    // time cut to the minute (14:05:37 becomes 14:05:00), the
                                    // controller, the lane name, the image path and two flag
                                    // values of 1. The camera and no-camera branches differ only
                                    // in the image path.
                                    erow = ecOutDal.AddEstCarOut(orderNo, deviceCarNo, "3651", DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"), openID, gateName, path, 1, 1);
                                }
                                else
                                {
                                    erow = ecOutDal.AddEstCarOut(orderNo, deviceCarNo, "3651", DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"), openID, gateName, "", 1, 1);
                                }
                            }

                            //查询是否启用智能语音系统参数
                            if (!string.IsNullOrEmpty(robotIP) || !string.IsNullOrEmpty(upChannelChannelMachineIp))
                            {
                                SystemParameterBll spBll = new SystemParameterBll();
                                Dictionary<string, string> dic = spBll.GetSystemParameter();
                                bool IsEnableRobot = Convert.ToBoolean(dic != null ? (dic.ContainsKey("IsEnableRobot") ? dic["IsEnableRobot"] : "false") : "false");
                                bool IsUpChannel = Convert.ToBoolean(dic != null ? (dic.ContainsKey("IsUpChannel") ? dic["IsUpChannel"] : "false") : "false");
                                if (IsEnableRobot || IsUpChannel)
                                {
                                    string ipRobot = string.Empty;
                                    // The robot IP wins when it is set and enabled; the
                                    // channel-machine IP is used only otherwise. Example: robotIP
                                    // empty, channel IP set and IsUpChannel true sends the request
                                    // to the channel machine.
                                    if (!string.IsNullOrEmpty(robotIP) && IsEnableRobot)
                                    {
                                        ipRobot = robotIP;
                                    }
                                    else if (!string.IsNullOrEmpty(upChannelChannelMachineIp) && IsUpChannel)
                                    {
                                        ipRobot = upChannelChannelMachineIp;
                                    }
                                    if (!string.IsNullOrEmpty(ipRobot))
                                    {
                                        string strKey = string.Format("robot1");
                                        // The voice request runs on its own highest-priority
                                        // thread, so the HTTP call does not hold up the response.
                                        // The key is DES.md5_Encode of the fixed text robot1. The
                                        // reply is neither awaited nor checked.
                                        Thread thread = new Thread(delegate ()
                                        {
                                            string key = DES.md5_Encode(strKey);
                                            HttpApi.HttpGet("LaneQrcodeAdmissionAnswer?Key=" + key, ipRobot); //机器人语音提示
                                        });
                                        thread.Name = "sendvoice";
                                        thread.Priority = ThreadPriority.Highest;
                                        thread.Start();
                                    }
                                }
                            }

                            // Success is reported once the barrier replied "0", regardless of the
                            // snapshot outcome, the insert's row count or the voice request.
                            rm.result = 1;
                            rm.msg = "开闸成功!";
                            rm.actionName = "openGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                        else
                        {
                            rm.result = 0;
                            rm.msg = "开闸失败";
                            rm.actionName = "openGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                    }
                    else
                    {
                        rm.result = 0;
                        rm.msg = "机号不正确";
                        rm.actionName = "openGate";
                        return JsonConvert.SerializeObject(rm);
                    }
                }
                else
                {
                    rm.result = 0;
                    rm.msg = "车场parkKey错误！";
                    rm.actionName = "openGate";
                    return JsonConvert.SerializeObject(rm);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("openOutGate方法执行异常", LogLevel.Error, ex);
                rm.result = 0;
                rm.msg = ex.Message;
                rm.actionName = "openGate";
                return JsonConvert.SerializeObject(rm);
            }
        }

        /// <summary>
        /// 开闸
        /// </summary>
        /// <param name="ctrlNo">控制器机号</param>
        /// <returns></returns>
        public string openInGate(string parkKey, string ctrlNo, string orderNo, string carNo)
        {
            ParkingModel.lockCarModel.relustmode rm = new ParkingModel.lockCarModel.relustmode();
            try
            {
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    DataTable dt = dal.getOpenID(ctrlNo);
                    if (dt.Rows.Count > 0)
                    {
                        string ip = dt.Rows[0]["IP"].ToString();
                        int openID = Convert.ToInt32(dt.Rows[0]["OpenID"].ToString());
                        string androidIP = dt.Rows[0]["AndroidIP"] == null ? "" : dt.Rows[0]["AndroidIP"].ToString();
                        int tempOut = Convert.ToInt32(dt.Rows[0]["TempOut"].ToString());
                        int XieYi = Convert.ToInt32(dt.Rows[0]["XieYi"].ToString());
                        string robotIP = dt.Rows[0]["RobotIP"] == null ? "" : dt.Rows[0]["RobotIP"].ToString();
                        string upChannelChannelMachineIp = dt.Rows[0]["UpChannelChannelMachineIp"] == null ? "" : dt.Rows[0]["UpChannelChannelMachineIp"].ToString(); //上送通道机IP
                        int videoID = Convert.ToInt32(dt.Rows[0]["VideoCardID"].ToString());
                        string pcName = dt.Rows[0]["PCName"].ToString();

                        SedBll bll = new SedBll(ip, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);

                        readConfigBll configBll = new readConfigBll();
                        // One parameter row per PC name supplies the capacity, the reservation
                        // switch, the full-lot light mode and the image root. Without a row the
                        // capacity check is skipped and snapshots go under the application base
                        // directory.
                        DataTable dtParam = configBll.GetSystemParameter(pcName);
                        if (dtParam != null && dtParam.Rows.Count > 0)
                        {
                            int TotalCarSpace = Convert.ToInt32(dtParam.Rows[0]["TotalCarSpace"].ToString());//总车位数量
                            bool bStartReservation = Convert.ToBoolean(dtParam.Rows[0]["bStartReservation"].ToString());//启用车位预约功能
                            int FullSpaceLight = Convert.ToInt32(dtParam.Rows[0]["FullSpaceLight"].ToString());//停车满后散射式道闸全闪烁
                            int rCount = 0;
                            if (bStartReservation)
                            {
                                reserveParkSpaceDal reBll = new reserveParkSpaceDal();
                                // Reservations reduce the free count only while bStartReservation
                                // is true; otherwise rCount stays 0.
                                rCount = reBll.GetReserveCarCount();//预约车位数
                            }
                            enterCarDal inBll = new enterCarDal();
                            int cCount = inBll.getcnCout();//现场车辆数量
                            // Free spaces = total − vehicles on site − reservations. Example: 100
                            // total, 96 inside and 4 reserved give iNum 0, so entry is refused as
                            // long as FullSpaceLight is 2 or 5. With any other mode the lot counts
                            // as not full for this purpose and entry continues.
                            int iNum = TotalCarSpace - cCount - rCount;
                            if ((FullSpaceLight == 5 || FullSpaceLight == 2) && iNum <= 0)
                            {
                                // Command 0x82 carries FullSpaceLight as its argument, so mode 2
                                // or 5 is forwarded unchanged to the controller before the refusal
                                // is returned.
                                bll.SendCommand(openID, 0x82, FullSpaceLight);
                                rm.result = -1;
                                rm.msg = "车位已满！";
                                rm.actionName = "openGate";
                                return JsonConvert.SerializeObject(rm);
                            }
                        }
                        // The forbidden check always uses the fixed type TmpA and the controller's
                        // OpenID as text, so only permission rules that list this OpenID and TmpA
                        // can refuse entry here.
                        string tmpcarType = "TmpA";
                        if (IsForbidden(openID.ToString(), tmpcarType, DateTime.Now))
                        {
                            string voiceCode = "";
                            // Builds the refusal voice code: 15 plus the distance of the type's
                            // fourth letter from 'A', as two hex digits, prefixed by a code chosen
                            // by the first three letters. Trace for TmpA: 'A' − 65 = 0, 15 gives
                            // "0F", prefix "AD" gives "AD0F", and PlayVoice receives "AD0FD2FF". A
                            // type outside mth/tmp/str leaves only "D2FF".
                            voiceCode = (15 + (tmpcarType.ToUpper()[3] - 65)).ToString("X2");
                            switch (tmpcarType.Substring(0, 3).ToLower())
                            {
                                case "mth":
                                    {
                                        voiceCode = "AB" + voiceCode;
                                        break;
                                    }
                                case "tmp":
                                    {
                                        voiceCode = "AD" + voiceCode;
                                        break;
                                    }
                                case "str":
                                    {
                                        voiceCode = "BB" + voiceCode;
                                        break;
                                    }
                                default:
                                    voiceCode = "";
                                    break;
                            }
                            bll.PlayVoice(ip, openID, voiceCode + "D2FF", false);
                            rm.result = -1;
                            rm.msg = "临时车A禁止入场（通行控制）";
                            rm.actionName = "openGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                        string cg = "";
                        // Unlike the exit path, a status reply of the wrong length leaves cg
                        // empty, so the caller gets 开闸失败 rather than 未检测到车辆 and no LED prompt is
                        // shown.
                        if (tempOut == 1)
                        {
                            string r = bll.ReadRecord(ip, openID, XieYi);
                            if (r != null && r.Length == 8)
                            {
                                StringBuilder sb = new StringBuilder();
                                string status = "";
                                foreach (var c in r)
                                {
                                    sb.Append(toolHelper.ConvertToBin(c));
                                }
                                status = sb.ToString().Substring(0, 1);
                                if (status == "1")
                                {
                                    bll.CtrlLedShowCPH("未检测到车辆出场，有牌车请重新识别，无牌车请手动输入车牌缴费或重新扫码出场", openID, XieYi);
                                    rm.result = 0;
                                    rm.msg = "未检测到车辆!";
                                    rm.actionName = "openGate";
                                    return JsonConvert.SerializeObject(rm);
                                }
                                cg = bll.SendCommand(openID, 12, 5);
                                Thread.Sleep(50);
                                // After the open command and a 50 ms pause, voice frame 42 goes to
                                // the controller. Like the exit LED frame, it is sent before the
                                // open reply is checked.
                                bll.VoiceLoad(openID, "42", 1);
                            }
                        }
                        else
                        {
                            cg = bll.SendCommand(openID, 12, 5);
                            Thread.Sleep(50);
                            bll.VoiceLoad(openID, "42", 1);
                        }
                        bool isKeepConnection = dal.GetSystemSetParameter();
                        if (cg == "0")
                        {
                            // The device plate appears only in the capture log; the entry record
                            // stores the carNo passed by the caller.
                            string deviceCarNo = toolHelper.GetAutoCPHCardNO(openID);
                            string carparkNO = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + deviceCarNo; //停车场编号 + 设备识别的车牌号
                            string gateName = dt.Rows[0]["InOutName"].ToString();

                            EstCarInDal estInBll = new EstCarInDal();
                            lockCarDal loc = new lockCarDal();
                            DataTable dtCamera = loc.GetCameraIP(videoID);
                            if (dtCamera != null && dtCamera.Rows.Count > 0)
                            {
                                //照片内容base64的比较大网络传输跪了,所以用共享文件访问,图象路径:“日期/当前时间_车牌.jpg”保存
                                string path = System.AppDomain.CurrentDomain.BaseDirectory;
                                try
                                {
                                    string filename = Guid.NewGuid().ToString();
                                    // Reuses the parameter row already read for the capacity check
                                    // instead of querying again; without it the base directory
                                    // stays the root.
                                    if (dtParam != null && dtParam.Rows.Count > 0)
                                    {
                                        path = dtParam.Rows[0]["ImagePath"].ToString();
                                    }
                                    path = Path.Combine(path, DateTime.Now.ToString("yyyyMMdd"));
                                    if (!Directory.Exists(path))
                                    {
                                        Directory.CreateDirectory(path); //创建日期目录
                                    }
                                    // Uses the same dated folder and GUID-plus-timestamp naming as
                                    // the exit path, with an _IN.jpg suffix.
                                    path = Path.Combine(path, filename + DateTime.Now.ToString("yyyyMMddHHmmss") + "_IN.jpg");
                                    openGateBll gateBll = new openGateBll();
                                    System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                                    watch.Start();
                                    bool isCG = gateBll.GetCameraImagePath(path, dtCamera.Rows[0]["VideoIP"].ToString(), dtCamera.Rows[0]["VideoUserName"].ToString(), dtCamera.Rows[0]["VideoPassWord"].ToString());
                                    watch.Stop();
                                    LogManagement.WriteToFile(string.Format("{0}抓拍图片耗时:{1}", deviceCarNo, watch.Elapsed.Milliseconds), LogLevel.Exception);
                                    if (!isCG)
                                    {
                                        path = "";
                                    }
                                }
                                catch (Exception)
                                {
                                    path = "";
                                }

                                // Writes the entry row with code 3651, the minute-truncated time
                                // and the lane name; an empty image path means no snapshot was
                                // kept.
                                int erow = estInBll.addzh_Estenter(orderNo, carNo, "3651", DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"), gateName, path);
                            }
                            else
                            {
                                int erow = estInBll.addzh_Estenter(orderNo, carNo, "3651", DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"), gateName, "");
                            }

                            //查询是否启用智能语音系统参数
                            if (!string.IsNullOrEmpty(robotIP) || !string.IsNullOrEmpty(upChannelChannelMachineIp))
                            {
                                SystemParameterBll spBll = new SystemParameterBll();
                                Dictionary<string, string> dic = spBll.GetSystemParameter();
                                bool IsEnableRobot = Convert.ToBoolean(dic != null ? (dic.ContainsKey("IsEnableRobot") ? dic["IsEnableRobot"] : "false") : "false");
                                bool IsUpChannel = Convert.ToBoolean(dic != null ? (dic.ContainsKey("IsUpChannel") ? dic["IsUpChannel"] : "false") : "false");
                                if (IsEnableRobot || IsUpChannel)
                                {
                                    string ipRobot = string.Empty;
                                    if (!string.IsNullOrEmpty(robotIP) && IsEnableRobot)
                                    {
                                        ipRobot = robotIP;
                                    }
                                    else if (!string.IsNullOrEmpty(upChannelChannelMachineIp) && IsUpChannel)
                                    {
                                        ipRobot = upChannelChannelMachineIp;
                                    }
                                    if (!string.IsNullOrEmpty(ipRobot))
                                    {
                                        string strKey = string.Format("robot1");
                                        Thread thread = new Thread(delegate ()
                                        {
                                            string key = DES.md5_Encode(strKey);
                                            HttpApi.HttpGet("LaneQrcodeAdmissionAnswer?Key=" + key, ipRobot); //机器人语音提示
                                        });
                                        thread.Name = "sendvoice";
                                        thread.Priority = ThreadPriority.Highest;
                                        thread.Start();
                                    }
                                }
                            }

                            // As on the exit path, success depends only on the controller's "0"
                            // reply, not on the snapshot or the voice request.
                            rm.result = 1;
                            rm.msg = "开闸成功!";
                            rm.actionName = "openGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                        else
                        {
                            rm.result = 0;
                            rm.msg = "开闸失败";
                            rm.actionName = "openGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                    }
                    else
                    {
                        rm.result = 0;
                        rm.msg = "机号不正确";
                        rm.actionName = "openGate";
                        return JsonConvert.SerializeObject(rm);
                    }
                }
                else
                {
                    rm.result = 0;
                    rm.msg = "车场parkKey错误！";
                    rm.actionName = "openGate";
                    return JsonConvert.SerializeObject(rm);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("openInGate方法执行异常", LogLevel.Error, ex);
                rm.result = 0;
                rm.msg = ex.Message;
                rm.actionName = "openGate";
                return JsonConvert.SerializeObject(rm);
            }
        }
        /// <summary>
        /// Permission cache. The outer key is the lower-cased controller number, the next key the
        /// lower-cased card type, and the innermost key the weekday 0–6 (Sunday = 0, matching
        /// DayOfWeek); each slot lists the rules for that combination. It is null until a load
        /// finds rules, and it lives on this instance only.
        /// </summary>
        Dictionary<string, Dictionary<string, Dictionary<int, List<ParkingModel.InOutPermition>>>> dicCtrlNumber_CardType_WeekDay_lstPermit;
        /// <summary>
        /// Fills the cache from InOutPermitionBll.GetModel(""). It returns at once when a cache
        /// exists, unless ForceLoadFromDB is set. Each rule is listed under every combination of
        /// its comma-separated controller numbers, card types and weekdays, and rules missing any
        /// of the three lists are skipped. The map is built in a temporary variable and assigned in
        /// one step at the end.
        /// </summary>
        void LoadPermition(bool ForceLoadFromDB = false)
        {
            if (dicCtrlNumber_CardType_WeekDay_lstPermit != null && !ForceLoadFromDB)
            {
                return;
            }
            BLL.InOutPermitionBll bll = new InOutPermitionBll();
            List<ParkingModel.InOutPermition> lstPermit = bll.GetModel("");
            // An empty or null rule list leaves the field as it was. With no rules stored, the
            // cache stays null and every IsForbidden call queries the database again.
            if (lstPermit == null || lstPermit.Count <= 0)
            {
                return;
            }
            Dictionary<string, Dictionary<string, Dictionary<int, List<ParkingModel.InOutPermition>>>> dicCtrlNumber_CardType_WeekDay_lstPermitTMP = new Dictionary<string, Dictionary<string, Dictionary<int, List<ParkingModel.InOutPermition>>>>();
            foreach (ParkingModel.InOutPermition p in lstPermit)
            {
                // Empty items from doubled or trailing commas are dropped, so "1,,2," yields two
                // controller numbers.
                string[] ctrlNumbers = (p.CtrlNumbers ?? "").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (ctrlNumbers == null || ctrlNumbers.Length == 0)
                {
                    continue;
                }
                string[] CardTypes = (p.CardTypes ?? "").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (CardTypes == null || CardTypes.Length == 0)
                {
                    continue;
                }
                string[] strWeekDays = (p.WeekDays ?? "").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (strWeekDays == null || strWeekDays.Length == 0)
                {
                    continue;
                }
                int iWeekDay = 0;

                foreach (string ctrlNumber in ctrlNumbers)
                {
                    // Keys are lower-cased here and IsForbidden lower-cases its arguments the same
                    // way, so "TmpA" and "tmpa" meet in the same slot.
                    string ctrlKey = ctrlNumber.ToLower();
                    Dictionary<string, Dictionary<int, List<ParkingModel.InOutPermition>>> dicCardType_WeekDay_lstPermit;
                    if (dicCtrlNumber_CardType_WeekDay_lstPermitTMP.ContainsKey(ctrlKey))
                    {
                        dicCardType_WeekDay_lstPermit = dicCtrlNumber_CardType_WeekDay_lstPermitTMP[ctrlKey];
                    }
                    else
                    {
                        dicCardType_WeekDay_lstPermit = new Dictionary<string, Dictionary<int, List<ParkingModel.InOutPermition>>>();
                        dicCtrlNumber_CardType_WeekDay_lstPermitTMP.Add(ctrlKey, dicCardType_WeekDay_lstPermit);
                    }
                    // Rule times are moved onto a fixed base day keeping only hour and minute, and
                    // an end before the start is pushed one day on to model a window across
                    // midnight. Example: 22:00–06:00 becomes base day 22:00 to next day 06:00.
                    // Repeating this for each controller number gives the same result, because the
                    // day is reset each time.
                    p.TimeBegin = new DateTime(1900, 1, 1, p.TimeBegin.Hour, p.TimeBegin.Minute, 0);
                    p.TimeEnd = new DateTime(1900, 1, 1, p.TimeEnd.Hour, p.TimeEnd.Minute, 0);
                    if (p.TimeEnd < p.TimeBegin)
                    {
                        p.TimeEnd = p.TimeEnd.AddDays(1);
                    }
                    foreach (string strCardType in CardTypes)
                    {
                        string cardTypeKey = strCardType.ToLower();
                        Dictionary<int, List<ParkingModel.InOutPermition>> dicWeekDay_lstPermit;
                        if (dicCardType_WeekDay_lstPermit.ContainsKey(cardTypeKey))
                        {
                            dicWeekDay_lstPermit = dicCardType_WeekDay_lstPermit[cardTypeKey];
                        }
                        else
                        {
                            dicWeekDay_lstPermit = new Dictionary<int, List<ParkingModel.InOutPermition>>();
                            dicCardType_WeekDay_lstPermit.Add(cardTypeKey, dicWeekDay_lstPermit);
                        }
                        foreach (string strWeekDay in strWeekDays)
                        {
                            // Weekday entries that are not integers or lie outside 0–6 are
                            // ignored, so "1,7,x" registers the rule only for Monday (1).
                            if (!int.TryParse(strWeekDay, out iWeekDay))
                            {
                                continue;
                            }
                            if (iWeekDay < 0 || iWeekDay > 6)
                            {
                                continue;
                            }
                            List<ParkingModel.InOutPermition> lstPermit1;
                            if (dicWeekDay_lstPermit.ContainsKey(iWeekDay))
                            {
                                lstPermit1 = dicWeekDay_lstPermit[iWeekDay];
                            }
                            else
                            {
                                lstPermit1 = new List<ParkingModel.InOutPermition>();
                                dicWeekDay_lstPermit.Add(iWeekDay, lstPermit1);
                            }
                            // Keeps the same rule from being listed twice in one slot, for example
                            // when WeekDays is "1,1".
                            if (!lstPermit1.Contains(p))
                            {
                                lstPermit1.Add(p);
                            }
                        }
                    }
                }
            }

            // Replaces the cache as a whole only after the full map is built, so lookups never see
            // a half-filled map from this method.
            dicCtrlNumber_CardType_WeekDay_lstPermit = dicCtrlNumber_CardType_WeekDay_lstPermitTMP;
        }

        /// <summary>
        /// Returns true when any cached rule for this controller, card type and weekday covers the
        /// given time. An unknown controller, type or weekday, a null argument, or a cache that
        /// never loaded all mean not forbidden, so the rules act as block-lists.
        /// </summary>
        bool IsForbidden(string CtrlNumber, string CardType, DateTime tm)
        {
            LoadPermition();
            if (CtrlNumber == null || CardType == null || dicCtrlNumber_CardType_WeekDay_lstPermit == null)
            {
                return false;
            }
            if (!dicCtrlNumber_CardType_WeekDay_lstPermit.ContainsKey(CtrlNumber.ToLower()))
            {
                return false;
            }
            Dictionary<string, Dictionary<int, List<ParkingModel.InOutPermition>>> dicCardType_WeekDay_lstPermit = dicCtrlNumber_CardType_WeekDay_lstPermit[CtrlNumber.ToLower()];

            if (!dicCardType_WeekDay_lstPermit.ContainsKey(CardType.ToLower()))
            {
                return false;
            }
            Dictionary<int, List<ParkingModel.InOutPermition>> dicWeekDay_lstPermit = dicCardType_WeekDay_lstPermit[CardType.ToLower()];
            // The weekday is taken from tm itself. At 03:30 an overnight rule must therefore be
            // listed for that early-morning day, not for the evening before.
            if (!dicWeekDay_lstPermit.ContainsKey((int)tm.DayOfWeek))
            {
                return false;
            }
            // The time is placed on the base day (tm1) and on the following day (tm2) so it can
            // match both halves of an overnight window. Example: rule 22:00–06:00 and tm 03:30;
            // tm1 misses, but tm2 (next day 03:30) lies inside, so the result is true.
            DateTime tm1 = new DateTime(1900, 1, 1, tm.Hour, tm.Minute, 0);
            DateTime tm2 = tm1.AddDays(1);
            List<ParkingModel.InOutPermition> lstPermit = dicWeekDay_lstPermit[(int)tm.DayOfWeek];
            foreach (ParkingModel.InOutPermition p in lstPermit)
            {
                // Both bounds are inclusive, so a rule 08:00–18:00 forbids at exactly 18:00 as
                // well as at 08:00.
                if ((tm1 >= p.TimeBegin && tm1 <= p.TimeEnd) || (tm2 >= p.TimeBegin && tm2 <= p.TimeEnd))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 控制开闸关闸
        /// <summary>
        /// 开闸
        /// </summary>
        /// <param name="ctrlNo">控制器机号</param>
        /// <returns></returns>
        public string openGate(string parkKey, string ctrlNo)
        {
            ParkingModel.lockCarModel.relustmode rm = new ParkingModel.lockCarModel.relustmode();
            try
            {
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    DataTable dt = dal.getOpenID(ctrlNo);
                    if (dt.Rows.Count > 0)
                    {
                        string ip = dt.Rows[0]["IP"].ToString();
                        int openID = Convert.ToInt32(dt.Rows[0]["OpenID"].ToString());
                        int tempOut = Convert.ToInt32(dt.Rows[0]["TempOut"].ToString());
                        int XieYi = Convert.ToInt32(dt.Rows[0]["XieYi"].ToString());
                        // InOut and BigSmall are converted straight from the cell with
                        // Convert.ToInt16; a DBNull there throws and ends in the catch block with
                        // result 0.
                        int inout = Convert.ToInt16(dt.Rows[0]["InOut"]);
                        string gateName = dt.Rows[0]["InOutName"].ToString();
                        int bigSmall = Convert.ToInt16(dt.Rows[0]["BigSmall"]);
                        int videoCardID = Convert.ToInt32(dt.Rows[0]["VideoCardID"].ToString());
                        string pcName = dt.Rows[0]["PCName"].ToString();
                        SedBll bll = new SedBll(ip, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);
                        string cg = "";
                        // With TempOut 1, the open command is sent only when the first status
                        // digit is not 1; otherwise cg stays empty and the method ends with 开闸失败.
                        if (tempOut == 1)
                        {
                            string r = bll.ReadRecord(ip, openID, XieYi);
                            if (r != null && r.Length == 8)
                            {
                                StringBuilder sb = new StringBuilder();
                                string status = "";
                                foreach (var c in r)
                                {
                                    sb.Append(toolHelper.ConvertToBin(c));
                                }
                                status = sb.ToString().Substring(0, 1);
                                if (status == "1")
                                {
                                    rm.result = 0;
                                    rm.msg = "未检测到车辆!";
                                    rm.actionName = "openGate";
                                }
                                else
                                {
                                    cg = bll.SendCommand(openID, 12, 5);
                                }
                            }
                            else
                            {
                                rm.result = 0;
                                rm.msg = "未检测到车辆!";
                                rm.actionName = "openGate";
                            }
                        }
                        else
                        {
                            cg = bll.SendCommand(openID, 12, 5);
                        }
                        if (cg == "0")
                        {
                            #region 记录管理开闸记录到 异常表
                            string path = System.AppDomain.CurrentDomain.BaseDirectory;
                            EstCarInDal estInBll = new EstCarInDal();
                            lockCarDal loc = new lockCarDal();
                            DataTable dtCamera = loc.GetCameraIP(videoCardID);
                            if (dtCamera != null && dtCamera.Rows.Count > 0)
                            {
                                //照片内容base64的比较大网络传输跪了,所以用共享文件访问,图象路径:“日期/当前时间_车牌.jpg”保存
                                try
                                {
                                    // Same dated-folder and GUID naming as openInGate. Unlike the
                                    // other open paths, a capture exception here is logged at
                                    // Error level before path is cleared.
                                    string filename = Guid.NewGuid().ToString();
                                    readConfigBll reading = new readConfigBll();
                                    DataTable dtPath = reading.GetSystemParameter(pcName);
                                    if (dtPath != null && dtPath.Rows.Count > 0)
                                    {
                                        path = dtPath.Rows[0]["ImagePath"].ToString();
                                    }
                                    path = Path.Combine(path, DateTime.Now.ToString("yyyyMMdd"));
                                    if (!Directory.Exists(path))
                                    {
                                        Directory.CreateDirectory(path); //创建日期目录
                                    }
                                    path = Path.Combine(path, filename + DateTime.Now.ToString("yyyyMMddHHmmss") + "_IN.jpg");
                                    openGateBll gateBll = new openGateBll();
                                    System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                                    watch.Start();
                                    bool isCG = gateBll.GetCameraImagePath(path, dtCamera.Rows[0]["VideoIP"].ToString(), dtCamera.Rows[0]["VideoUserName"].ToString(), dtCamera.Rows[0]["VideoPassWord"].ToString());

                                    watch.Stop();
                                    LogManagement.WriteToFile(string.Format("手动开闸抓拍图片耗时:{0}", watch.Elapsed.Milliseconds), LogLevel.Exception);
                                    if (!isCG)
                                    {
                                        path = "";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManagement.WriteToFile("手动开闸抓拍图片失败", LogLevel.Error, ex);
                                    path = "";
                                }
                            }

                            // Placeholder record: card and plate are the literal yptopen, the type
                            // is Person and the amounts are 0. In and out time are both now, so
                            // the stay computed by AddYiChang comes out as 0天0时0分钟.
                            var model = new AdmissionModel()
                            {
                                CardNO = "yptopen",
                                CardType = "Person",
                                InTime = DateTime.Now,
                                CPH = "yptopen",
                                OutTime = DateTime.Now,
                                SFJE = 0
                            };

                            // InOut 0 makes this lane the entry side and the snapshot the entry
                            // picture. Any other value makes it the exit side, with the snapshot
                            // as the exit picture and 平台人工开闸 standing in for the other gate.
                            if (inout == 0)
                            {
                                model.InGateName = gateName;
                                model.OutGateName = "平台人工开闸";
                                model.OutPic = "";
                                model.InPic = path;
                            }
                            else
                            {
                                model.InGateName = "平台人工开闸";
                                model.OutGateName = gateName;
                                model.OutPic = path;
                                model.InPic = "";
                            }
                            model.InOperatorCard = "";
                            model.InOperator = "";
                            model.OutOperatorCard = "000000";
                            model.OutOperator = "平台管理员";

                            model.InUser = "平台管理员";
                            model.YSJE = 0;
                            model.Balance = 0;
                            // BigSmall decides in AddYiChang whether a zh_OutCar row is also
                            // written; only the value 0 does so.
                            model.BigSmall = bigSmall;
                            // The insert count only decides whether a success line is logged; the
                            // response is success either way once the barrier has opened.
                            int erow = AddYiChang(model);
                            if (erow > 0)
                            {
                                LogManagement.WriteToFile("车道【" + gateName + "】-人工开闸成功！", LogLevel.Info, null);
                            }
                            #endregion

                            rm.result = 1;
                            rm.msg = "开闸成功!";
                            rm.actionName = "openGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                        else
                        {
                            rm.result = 0;
                            rm.msg = "开闸失败";
                            rm.actionName = "openGate";
                            return JsonConvert.SerializeObject(rm);
                        }
                    }
                    else
                    {
                        rm.result = 0;
                        rm.msg = "机号不正确";
                        rm.actionName = "openGate";
                        return JsonConvert.SerializeObject(rm);
                    }
                }
                else
                {
                    rm.result = 0;
                    rm.msg = "车场parkKey错误！";
                    rm.actionName = "openGate";
                    return JsonConvert.SerializeObject(rm);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("openGate 方法执行异常", LogLevel.Error, ex);
                rm.result = 0;
                rm.msg = ex.Message;
                rm.actionName = "openGate";
                return JsonConvert.SerializeObject(rm);
            }
        }


        /// <summary>
        /// Carrier for one MYCARGOOUTRECORD row, built by openGate and bound field by field in
        /// AddYiChang. Most string fields start as "" and the nullable amounts as 0. _cardno,
        /// _outoperatorcard and _outoperator start as null, and openGate sets all three before
        /// binding.
        /// </summary>
        public class AdmissionModel
        {
            private string _cardno;
            private string _cph = "";
            private string _cardtype = "";
            private DateTime _intime;
            private DateTime _outtime;
            private string _ingatename = "";
            private string _outgatename = "";
            private string _inoperatorcard = "";
            private string _outoperatorcard;
            private string _inoperator = "";
            private string _outoperator;
            private string _inpic = "";
            private string _inuser = "";
            private string _outpic = "";
            private string _outuser = "";
            private string _zjpic = "";
            private decimal? _sfje = 0;
            private decimal? _balance = 0;
            private decimal? _ysje = 0;
            private DateTime? _sftime;
            private string _sfoperator = "";
            private string _sfoperatorcard = "";
            private string _sfgate = "";
            private string _overtimesymbol = "";
            private DateTime? _overtimesftime;
            private decimal? _overtimesfje = 0;
            private int? _carparkno = 0;
            private int? _bigsmall = 0;
            private string _freereason = "";
            private int? _inout = 0;

            //当临时车犯错的时候记录这个车未出场车辆数
            public bool bMorePaingCar { get; set; }

            /// <summary>
            /// 是否出入
            /// </summary>
            public int? InOut
            {
                get { return _inout; }
                set { _inout = value; }
            }
            #region 属性区

            public string CardNO
            {
                set { _cardno = value; }
                get { return _cardno; }
            }

            public string CPH
            {
                set { _cph = value; }
                get { return _cph; }
            }

            public string CardType
            {
                set { _cardtype = value; }
                get { return _cardtype; }
            }

            public DateTime InTime
            {
                set { _intime = value; }
                get { return _intime; }
            }

            public DateTime OutTime
            {
                set { _outtime = value; }
                get { return _outtime; }
            }

            public string InGateName
            {
                set { _ingatename = value; }
                get { return _ingatename; }
            }

            public string OutGateName
            {
                set { _outgatename = value; }
                get { return _outgatename; }
            }

            public string InOperatorCard
            {
                set { _inoperatorcard = value; }
                get { return _inoperatorcard; }
            }

            public string OutOperatorCard
            {
                set { _outoperatorcard = value; }
                get { return _outoperatorcard; }
            }

            public string InOperator
            {
                set { _inoperator = value; }
                get { return _inoperator; }
            }

            public string OutOperator
            {
                set { _outoperator = value; }
                get { return _outoperator; }
            }

            public string InPic
            {
                set { _inpic = value; }
                get { return _inpic; }
            }

            public string InUser
            {
                set { _inuser = value; }
                get { return _inuser; }
            }

            public string OutPic
            {
                set { _outpic = value; }
                get { return _outpic; }
            }

            public string OutUser
            {
                set { _outuser = value; }
                get { return _outuser; }
            }

            public string ZJPic
            {
                set { _zjpic = value; }
                get { return _zjpic; }
            }

            public decimal? SFJE
            {
                set { _sfje = value; }
                get { return _sfje; }
            }

            public decimal? Balance
            {
                set { _balance = value; }
                get { return _balance; }
            }

            public decimal? YSJE
            {
                set { _ysje = value; }
                get { return _ysje; }
            }

            public DateTime? SFTime
            {
                get { return _sftime; }
                set { _sftime = value; }
            }

            public string SFOperator
            {
                get { return _sfoperator; }
                set { _sfoperator = value; }
            }

            public string SFOperatorCard
            {
                get { return _sfoperatorcard; }
                set { _sfoperatorcard = value; }
            }

            public string SFGate
            {
                get { return _sfgate; }
                set { _sfgate = value; }
            }

            public string OvertimeSymbol
            {
                get { return _overtimesymbol; }
                set { _overtimesymbol = value; }
            }

            public DateTime? OvertimeSFTime
            {
                get { return _overtimesftime; }
                set { _overtimesftime = value; }
            }

            public decimal? OvertimeSFJE
            {
                get { return _overtimesfje; }
                set { _overtimesfje = value; }
            }

            public int? CarparkNO
            {
                get { return _carparkno; }
                set { _carparkno = value; }
            }

            public int? BigSmall
            {
                get { return _bigsmall; }
                set { _bigsmall = value; }
            }

            public string FreeReason
            {
                get { return _freereason; }
                set { _freereason = value; }
            }
            private string _Temp4 = "";

            public string Temp4
            {
                get { return _Temp4; }
                set { _Temp4 = value; }
            }
            #endregion 属性
        }
        /// <summary>
        /// 写异常记录表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddYiChang(AdmissionModel model)
        {
            TimeSpan ts1 = model.OutTime.Subtract(model.InTime);
            // Stay text from OutTime − InTime keeps whole days, hours and minutes only: 1 day 2 h
            // 35 min 50 s becomes "1天2时35分钟".
            string stayTime = string.Format("{0}天{1}时{2}分钟", ts1.Days, ts1.Hours, ts1.Minutes);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MYCARGOOUTRECORD(");
            strSql.Append("CardNO,CardType,InTime,CPH,OutTime,SFJE,InGateName,OutGateName,InOperatorCard,InOperator,OutOperatorCard,OutOperator,InPic,InUser,YSJE,Balance,OutPic,CarparkNO,BigSmall,FreeReason,StayTime)");
            strSql.Append(" values (");
            strSql.Append("@CardNO,@CardType,@InTime,@CPH,@OutTime,@SFJE,@InGateName,@OutGateName,@InOperatorCard,@InOperator,@OutOperatorCard,@OutOperator,@InPic,@InUser,@YSJE,@Balance,@OutPic,@CarparkNO,@BigSmall,@FreeReason,@StayTime)");
            // Each parameter's position in this array is what the index-based Value assignments
            // below rely on, so adding a column means keeping both lists in the same order.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,10),
					new SqlParameter("@CardType", SqlDbType.VarChar,10),
					new SqlParameter("@InTime", SqlDbType.DateTime),
					new SqlParameter("@CPH", SqlDbType.VarChar,20),
					new SqlParameter("@OutTime", SqlDbType.DateTime),
					new SqlParameter("@SFJE", SqlDbType.Money),
					new SqlParameter("@InGateName", SqlDbType.VarChar,50),
					new SqlParameter("@OutGateName", SqlDbType.VarChar,50),
					new SqlParameter("@InOperatorCard", SqlDbType.VarChar,50),
					new SqlParameter("@InOperator", SqlDbType.VarChar,50),
					new SqlParameter("@OutOperatorCard", SqlDbType.VarChar,50),
					new SqlParameter("@OutOperator", SqlDbType.VarChar,50),
					new SqlParameter("@InPic", SqlDbType.VarChar,250),
					new SqlParameter("@InUser", SqlDbType.VarChar,50),
					new SqlParameter("@YSJE", SqlDbType.Money,8),
					new SqlParameter("@Balance", SqlDbType.Money,10),
					new SqlParameter("@OutPic", SqlDbType.VarChar,250),
					new SqlParameter("@CarparkNO", SqlDbType.Int,4),
					new SqlParameter("@BigSmall", SqlDbType.Int,4),
					new SqlParameter("@FreeReason", SqlDbType.VarChar,250),
					new SqlParameter("@StayTime", SqlDbType.VarChar,30)};
            parameters[0].Value = model.CardNO;
            parameters[1].Value = model.CardType;
            parameters[2].Value = model.InTime;
            parameters[3].Value = model.CPH;
            parameters[4].Value = model.OutTime;
            parameters[5].Value = model.SFJE;
            parameters[6].Value = model.InGateName;
            parameters[7].Value = model.OutGateName;
            parameters[8].Value = model.InOperatorCard;
            parameters[9].Value = model.InOperator;
            parameters[10].Value = model.OutOperatorCard;
            parameters[11].Value = model.OutOperator;
            parameters[12].Value = model.InPic;
            parameters[13].Value = model.InUser;
            parameters[14].Value = model.YSJE;
            parameters[15].Value = model.Balance;
            parameters[16].Value = model.OutPic;
            parameters[17].Value = 0;
            parameters[18].Value = model.BigSmall;
            parameters[19].Value = model.FreeReason;
            parameters[20].Value = stayTime;

            // Runs the insert as a single text command through DbHelper; an exception from it
            // propagates to the caller, where openGate's catch turns it into result 0.
            int iYiChang = DbHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);

            string carstatus = "1";
            // Only BigSmall 0 leads to a zh_OutCar row; null or any other value skips it.
            if (model.BigSmall == 0) //大车
            {
                string zh_cardType = "3651";
                string zh_totalAmount = "0";
                string zh_couponId = "0";
                string RecordNo = "";
                string zh_orderNo = "";
                // RecordNo is a millisecond timestamp plus "-" plus six characters of the plate,
                // starting at the second. Plates shorter than 7 fall back to the card number, and
                // a card shorter than 7 is left-padded with zeros to 6. Trace: CPH "yptopen" gives
                // zh_orderNo "yptopen" and RecordNo "<timestamp>-ptopen"; card "123" would give
                // "<timestamp>-000123".
                if (!string.IsNullOrEmpty(model.CPH) && model.CPH.Length >= 7)
                {
                    RecordNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + model.CPH.Substring(1, 6);
                    zh_orderNo = model.CPH;
                }
                else
                {
                    if (!string.IsNullOrEmpty(model.CardNO) && model.CardNO.Length >= 7)
                    {
                        zh_orderNo = model.CardNO;
                        RecordNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + model.CardNO.Substring(1, 6);
                    }
                    else
                    {
                        zh_orderNo = model.CardNO;
                        RecordNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + model.CardNO.PadLeft(6, '0');
                    }
                }
                string totalAmount = "0.00";

                // RecordNo goes in as the order number and the plate or card as the car number;
                // the exit time is used for both outTime and enterTime.
                addzh_outCar(RecordNo, zh_orderNo, zh_cardType, model.OutTime.ToString("yyyy-MM-dd HH:mm:ss"), model.OutGateName, "平台收费员", model.OutPic, totalAmount, zh_couponId, zh_totalAmount, 0, carstatus, "", model.OutTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }


            return iYiChang;

        }

        /// <summary>
        /// 车道运行状态
        /// </summary>
        /// <param name="ctrlNo">控制板ID号</param>
        /// <returns></returns>
        public string gateStatus(string parkKey, string ctrlNo)
        {
            ParkingModel.lockCarModel.relustGatemode rm = new ParkingModel.lockCarModel.relustGatemode();
            ParkingModel.lockCarModel.gateStatemode model = new ParkingModel.lockCarModel.gateStatemode();
            try
            {
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    DataTable dt = dal.getOpenID(ctrlNo);
                    if (dt.Rows.Count > 0)
                    {
                        string ip = dt.Rows[0]["IP"].ToString();
                        int openID = Convert.ToInt32(dt.Rows[0]["OpenID"].ToString());
                        SedBll bll = new SedBll(ip, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);
                        // This ReadRecord overload takes no protocol argument, unlike the open
                        // paths, which pass XieYi.
                        string read = bll.ReadRecord(ip, openID);
                        if (read.Length == 8)
                        {
                            StringBuilder sb = new StringBuilder();
                            string status = "";
                            string groundStatus = "";
                            foreach (var c in read)
                            {
                                sb.Append(toolHelper.ConvertToBin(c));
                            }
                            groundStatus = sb.ToString().Substring(0, 1);//0有车 1无车
                            // status holds the second and third binary digits, but only its second
                            // character, the third digit overall, decides gateState.
                            status = sb.ToString().Substring(1, 2);
                            if (status.Substring(1, 1) == "1")
                            {
                                model.gateState = 1;
                            }
                            else
                            {
                                model.gateState = 0;
                            }
                            if (groundStatus == "1")
                            {
                                model.groundState = 0;
                            }
                            else
                            {
                                model.groundState = 1;
                            }
                            rm.result = 1;
                            rm.actionName = "gateStatus";
                            rm.data = model;
                            rm.msg = "控制板通信成功";
                            return JsonConvert.SerializeObject(rm);
                        }
                        else
                        {
                            rm.result = 0;
                            rm.msg = "控制板通信失败";
                            rm.actionName = "gateStatus";
                            return JsonConvert.SerializeObject(rm);
                        }
                    }
                    else
                    {
                        rm.result = 0;
                        rm.msg = "机号不正确";
                        rm.actionName = "gateStatus";
                        return JsonConvert.SerializeObject(rm);
                    }
                }
                else
                {
                    rm.result = 0;
                    rm.msg = "车场parkKey错误！";
                    rm.actionName = "gateStatus";
                    return JsonConvert.SerializeObject(rm);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("gateStatus 方法执行异常", LogLevel.Error, ex);
                rm.result = 0;
                rm.msg = ex.Message;
                rm.actionName = "gateStatus";
                return JsonConvert.SerializeObject(rm);
            }
        }
        #endregion 控制开闸关闸

        #region 获取抓拍图片
        /// <summary>
        /// 获取实时抓拍图片
        /// </summary>
        /// <param name="parkKey">停车场Key</param>
        /// <param name="orderNo">订单号</param>
        /// <returns></returns>
        public string getOrderImg(string parkKey, string orderNo)
        {
            ParkingModel.lockCarModel.relustGatemode rm = new ParkingModel.lockCarModel.relustGatemode();
            ParkingModel.lockCarModel.gateStatemode model = new ParkingModel.lockCarModel.gateStatemode();
            try
            {
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    if (dal.getOrderImg(orderNo) > 0)
                    {
                        rm.result = 1;
                        rm.msg = "重新获取图片设置成功！";
                        rm.actionName = "getOrderImg";
                        return JsonConvert.SerializeObject(rm);
                    }
                    else
                    {
                        rm.result = 0;
                        rm.msg = "线下停车场图片不存在";
                        rm.actionName = "getOrderImg";
                        return JsonConvert.SerializeObject(rm);
                    }
                }
                else
                {
                    rm.result = 0;
                    rm.msg = "车场parkKey错误！";
                    rm.actionName = "getOrderImg";
                    return JsonConvert.SerializeObject(rm);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("getOrderImg 方法执行异常", LogLevel.Error, ex);
                rm.result = 0;
                rm.msg = ex.Message;
                rm.actionName = "getOrderImg";
                return JsonConvert.SerializeObject(rm);
            }
        }

        /// <summary>
        /// 相机拍照记录
        /// </summary>
        /// <param name="parkKey">停车场Key</param>
        /// <param name="vlvideoIp">相机IP</param>
        /// <returns></returns>
        public string getCameraPhoto(string parkKey, string vlvideoIp)
        {
            ParkingModel.lockCarModel.relustGatemode rm = new ParkingModel.lockCarModel.relustGatemode();
            ParkingModel.lockCarModel.gateStatemode model = new ParkingModel.lockCarModel.gateStatemode();
            try
            {
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    DataTable dtvideo = dal.geVideoUser(vlvideoIp);
                    if (dtvideo.Rows.Count > 0)
                    {
                        string username = dtvideo.Rows[0]["VideoUserName"].ToString();
                        string password = dtvideo.Rows[0]["VideoPassWord"].ToString();

                        #region 同步图片
                        // Ping.Send can throw, for example on an address that cannot be resolved,
                        // which lands in the catch with result 0.
                        PingReply ping_test = new Ping().Send(vlvideoIp, 120);
                        if (ping_test.Status == IPStatus.Success)
                        {
                            rm.result = 1;
                            rm.msg = "抓拍成功！";
                            rm.actionName = "getCameraPhoto";
                            Thread thread = new Thread(() => getCamerahttp(vlvideoIp, username, password));
                            thread.Start();
                        }
                        else
                        {
                            rm.result = 0;
                            rm.msg = "相机不在线！";
                            rm.actionName = "getCameraPhoto";
                        }

                        return JsonConvert.SerializeObject(rm);
                        #endregion
                    }
                    else
                    {
                        rm.result = 0;
                        rm.msg = "相机IP不正确";
                        rm.actionName = "getCameraPhoto";
                        return JsonConvert.SerializeObject(rm);
                    }
                }
                else
                {
                    rm.result = 0;
                    rm.msg = "车场parkKey错误！";
                    rm.actionName = "getCameraPhoto";
                    return JsonConvert.SerializeObject(rm);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("getCameraPhoto 方法执行异常", LogLevel.Error, ex);
                rm.result = 0;
                rm.msg = ex.Message;
                rm.actionName = "getCameraPhoto";
                return JsonConvert.SerializeObject(rm);
            }
        }

        /// <summary>
        /// 调用抓拍，存图片到 本地
        /// </summary>
        /// <param name="videoIp"></param>
        public void getCamerahttp(string videoIp, string username, string password)
        {
            try
            {
                ParkingModel.lockCarModel.getCameraPhotomodel jsonch = new ParkingModel.lockCarModel.getCameraPhotomodel();
                jsonch.method = "getCameraPhoto";
                string strJson = JsonConvert.SerializeObject(jsonch);
                // This HttpPost overload sends the JSON body to the camera's Home/getCameraPhoto
                // endpoint with its user name and password; the reply must deserialize to
                // relustPhotoImgmodel.
                string _methodData = HttpApi.HttpPost(videoIp, username, password, "Home/getCameraPhoto", strJson);
                ParkingModel.lockCarModel.relustPhotoImgmodel Model = JsonConvert.DeserializeObject<ParkingModel.lockCarModel.relustPhotoImgmodel>(_methodData);
                if (Model.relustcode == 1)
                {
                    // An ExpandoObject lets imgUrl be added later only when an upload succeeds, so
                    // the posted JSON has no imgUrl member otherwise.
                    dynamic pointList = new System.Dynamic.ExpandoObject();
                    pointList.key = ParkingSqlHelper.Parkpubvarable.parkKey;
                    pointList.videoIp = videoIp;
                    pointList.pointA = Model.pointA;
                    pointList.pointB = Model.pointB;
                    pointList.pointC = Model.pointC;
                    pointList.pointD = Model.pointD;
                    // A fixed file name is reused on every call, and the previous file is deleted
                    // before the new image is written.
                    string filename = AppDomain.CurrentDomain.BaseDirectory + "\\456.jpg";
                    MemoryStream mem = null;
                    try
                    {
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.File.Delete(filename);
                        }
                        // The bytes are loaded as a Bitmap and saved again as JPEG. A bad base64
                        // string or bad image data only logs 图片保存失败, and the chain goes on without
                        // a file.
                        byte[] arr = Convert.FromBase64String(Model.imgbase64);
                        mem = new MemoryStream(arr);
                        Bitmap pic = new Bitmap(mem);
                        pic.Save(filename, ImageFormat.Jpeg);
                        mem.Close();
                    }
                    catch (Exception ex)
                    {
                        LogManagement.WriteToFile("图片保存失败", LogLevel.Error, ex);
                    }
                    finally
                    {
                        if (mem != null) mem.Close();
                    }
                    try
                    {
                        // The OSS client is built from the configured endpoint and access key
                        // values; an exception anywhere in this upload block is swallowed, and the
                        // report is still posted.
                        Aliyun.OSS.OssClient ossclient = new Aliyun.OSS.OssClient(ParkingSqlHelper.Parkpubvarable.endpoint, ParkingSqlHelper.Parkpubvarable.accessKeyId, ParkingSqlHelper.Parkpubvarable.accessKeySecret);
                        // The object key is the file name without extension, so every upload
                        // reuses the same key. The upload is attempted only if the local file
                        // exists, so a failed save skips it.
                        string fileName = Path.GetFileNameWithoutExtension(filename);
                        bool IsUpload = false;
                        try
                        {
                            if (System.IO.File.Exists(filename))
                            {
                                IsUpload = FileServerHelper.AliyunUpload(ossclient, ParkingSqlHelper.Parkpubvarable.bucketName, fileName, filename);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("图片上传失败", LogLevel.Error, ex);
                        }
                        if (IsUpload)
                        {
                            // Requests the URL with an expiry 30 years ahead and stores it as
                            // imgUrl.
                            string uri = FileServerHelper.AliyunFileUrl(ossclient, ParkingSqlHelper.Parkpubvarable.bucketName, fileName, DateTime.Now.AddYears(30));
                            pointList.imgUrl = uri;
                            ParkingSqlHelper.Log.SendReviceLog("摄像机:" + videoIp + " 发送相机拍照图片成功！！", "SendReice_");
                        }
                    }
                    catch (Exception) { }

                    string strJsonData = JsonConvert.SerializeObject(pointList);
                    // Posts to the platform's Park/SendCameraPhotoInfo. A reply deserializing to
                    // resultcode 1 is logged as sent; any other reply is written to the work log
                    // with its raw text.
                    string strResule = HttpApi.HttpPost("SendCameraPhotoInfo", strJsonData, false, "Park/");
                    ParkingModel.relustModel model = JsonConvert.DeserializeObject<ParkingModel.relustModel>(strResule);
                    if (model.resultcode == 1)
                    {
                        ParkingSqlHelper.Log.SendReviceLog("摄像机:" + videoIp + " 发送相机拍照记录成功！！", "SendReice_");
                    }
                    else
                    {
                        ParkingSqlHelper.Log.WorkLog("发送相机拍照记录失败......." + strResule, "Work_");
                    }
                }
                else
                {
                    LogManagement.WriteToFile("相机拍照记录失败", LogLevel.Error, null);
                }
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("getCamerahttp 方法执行出错 ", LogLevel.Error, ex);
            }
        }

        /// <summary>
        /// Fetches one snapshot from the camera over HTTP with the given credentials and writes it
        /// as JPEG to imgPath. Returns true only when the camera answers relustcode 1 and the save
        /// succeeds. Any exception, such as a bad reply, bad image data or a missing folder, gives
        /// false, so callers create the dated folder before calling.
        /// </summary>
        public bool GetCameraImagePath(string imgPath, string cameraIP, string userName, string password)
        {
            try
            {
                ParkingModel.lockCarModel.getCameraPhotomodel jsonch = new ParkingModel.lockCarModel.getCameraPhotomodel();
                jsonch.method = "getCameraPhoto";
                string strJson = JsonConvert.SerializeObject(jsonch);
                string _methodData = HttpApi.HttpPost(cameraIP, userName, password, "Home/getCameraPhoto", strJson);
                ParkingModel.lockCarModel.relustPhotoImgmodel Model = JsonConvert.DeserializeObject<ParkingModel.lockCarModel.relustPhotoImgmodel>(_methodData);
                if (Model.relustcode == 1)
                {
                    // Base64StringToImage yields the raw bytes; Image.FromStream decodes them and
                    // Save re-encodes them as JPEG at imgPath.
                    var arr = toolHelper.Base64StringToImage(Model.imgbase64);
                    System.IO.MemoryStream mem = new System.IO.MemoryStream(arr);
                    System.Drawing.Image pic = System.Drawing.Image.FromStream(mem);
                    pic.Save(imgPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Logs the outcome of a picture upload: success names the order number from picInfo, and
        /// failure writes a generic error line.
        /// </summary>
        private void UploadPicResult(bool success, string msg, ParkingSqlHelper.PicInfo picInfo)
        {
            if (success)
            {
                ParkingSqlHelper.Log.SendReviceLog("摄像机:" + picInfo.OrderNo + " 发送相机拍照图片成功！！", "SendReice_");
            }
            else
            {
                LogManagement.WriteToFile("发送图片失败", LogLevel.Error, null);
            }
        }

        /// <summary>
        /// 相机识别区域设置
        /// </summary>
        /// <param name="parkKey">停车场Key</param>
        /// <param name="vlvideoIp">相机IP</param>
        /// <returns></returns>
        public string onlineRecognArea(string parkKey, string vlvideoIp, string pointA, string pointB, string pointC, string pointD)
        {
            ParkingModel.lockCarModel.relustmode rm = new ParkingModel.lockCarModel.relustmode();
            try
            {
                if (parkKey == ParkingSqlHelper.Parkpubvarable.parkKey)
                {
                    DataTable dtvideo = dal.geVideoUser(vlvideoIp);
                    if (dtvideo.Rows.Count > 0)
                    {
                        string username = dtvideo.Rows[0]["VideoUserName"].ToString();
                        string password = dtvideo.Rows[0]["VideoPassWord"].ToString();
                        ParkingModel.lockCarModel.SetPointmodel jsonch = new ParkingModel.lockCarModel.SetPointmodel();
                        jsonch.method = "setCameraPotion";
                        jsonch.pointA = pointA;
                        jsonch.pointB = pointB;
                        jsonch.pointC = pointC;
                        jsonch.pointD = pointD;
                        string strJson = JsonConvert.SerializeObject(jsonch);
                        // The points go to the camera unchanged; their format is whatever the
                        // caller sent.
                        string _methodData = HttpApi.HttpPost(vlvideoIp, username, password, "Home/setCameraPotion", strJson);
                        ParkingModel.resultModel Model = JsonConvert.DeserializeObject<ParkingModel.resultModel>(_methodData);
                        if (Model.relustcode == 1)
                        {
                            ParkingSqlHelper.Log.SendReviceLog("摄像机:" + vlvideoIp + " 相机识别区域设置成功！！", "SendReice_");
                            rm.result = 1;
                            rm.actionName = "onlineRecognArea";
                            rm.msg = "摄像机:" + vlvideoIp + " 相机识别区域设置成功！！";
                        }
                        else
                        {
                            ParkingSqlHelper.Log.WorkLog("相机识别区域设置失败......." + _methodData, "Work_");
                            rm.result = 0;
                            rm.actionName = "onlineRecognArea";
                            rm.msg = "相机识别区域设置失败......." + _methodData;
                        }
                    }
                    else
                    {
                        LogManagement.WriteToFile("设置识别区域 设置相机的IP不正确", LogLevel.Error, null);
                        rm.result = 0;
                        rm.actionName = "onlineRecognArea";
                        rm.msg = "设置识别区域 设置相机的IP不正确";
                    }
                }
                else
                {
                    LogManagement.WriteToFile("设置识别区域停车场的Key不正确", LogLevel.Error, null);
                    rm.result = 0;
                    rm.actionName = "onlineRecognArea";
                    rm.msg = "设置识别区域停车场的Key不正确";
                }
                // A single serialization point covers the key, camera and reply branches.
                return JsonConvert.SerializeObject(rm);
            }
            catch (Exception ex)
            {
                LogManagement.WriteToFile("设置识别区域", LogLevel.Error, ex);
                rm.result = 0;
                rm.actionName = "onlineRecognArea";
                rm.msg = "设置识别区域" + ex.Message + ex.StackTrace;
                return JsonConvert.SerializeObject(rm);
            }
        }
        #endregion

        #region 加载控制器广告
        /// <summary>
        /// 加载控制板LED广告
        /// </summary>
        /// <param name="CtrlNumber">控制器Id</param>
        /// <returns></returns>
        public string SetLEDAdvert(string parkKey, string CtrlNumber, string LEDContent)
        {
            ParkingModel.lockCarModel.relustmode rm = new ParkingModel.lockCarModel.relustmode();
            try
            {
                // Same key check as elsewhere, written with the operands swapped; a mismatch still
                // returns result 0.
                if (ParkingSqlHelper.Parkpubvarable.parkKey == parkKey)
                {
                    if (string.IsNullOrEmpty(CtrlNumber))
                    {
                        // GetAllOpenID receives the empty or null CtrlNumber itself. No lanes
                        // gives result 1 with 未匹配车道.
                        DataTable dt = dal.GetAllOpenID(CtrlNumber);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string msg = "";
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string ip = dt.Rows[i]["IP"].ToString();
                                int openID = Convert.ToInt32(dt.Rows[i]["OpenID"].ToString());
                                SedBll bll = new SedBll(ip, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);
                                // Each controller gets its own SedBll and its own success or
                                // failure text, so one failing lane does not stop the rest.
                                bool LEDResult = bll.LoadLEDAdvert(ip, openID, LEDContent);
                                if (LEDResult)
                                {
                                    msg = msg + "控制机" + ip + "广告加载成功! ";
                                }
                                else
                                {
                                    msg = msg + "控制机" + ip + "广告加载失败! ";
                                }
                            }
                            rm.result = 1;
                            // actionName is PushLEDAdvert on the success paths but SetLEDAdvert
                            // for a wrong key or an exception.
                            rm.actionName = "PushLEDAdvert";
                            rm.msg = msg;
                        }
                        else
                        {
                            rm.result = 1;
                            rm.actionName = "PushLEDAdvert";
                            rm.msg = "未匹配车道！";
                        }

                    }
                    else
                    {
                        //无需处理，直接发给控制器
                        string strOutLEDresult = "";
                        // Items go to getOpenID untrimmed, and an unknown number adds only a
                        // single space to the message. Example: "3,9" with 9 unknown gives "控制机<ip
                        // of 3>广告加载成功! " followed by one more space.
                        string[] CtrlNumberStr = CtrlNumber.Split(',');
                        for (int i = 0; i < CtrlNumberStr.Length; i++)
                        {
                            DataTable dt = dal.getOpenID(CtrlNumberStr[i]);
                            if (dt.Rows.Count > 0)
                            {
                                string ip = dt.Rows[0]["IP"].ToString();
                                int openID = Convert.ToInt32(dt.Rows[0]["OpenID"].ToString());
                                SedBll bll = new SedBll(ip, Parkpubvarable.devcLocalPort, Parkpubvarable.devcServerPort);
                                bool LEDresult = bll.LoadLEDAdvert(ip, openID, LEDContent);

                                if (LEDresult)
                                {
                                    strOutLEDresult = strOutLEDresult + "控制机" + ip + "广告加载成功! ";
                                }
                                else
                                {
                                    strOutLEDresult = strOutLEDresult + "控制机" + ip + "广告加载失败! ";
                                }
                            }
                            else
                            {
                                strOutLEDresult += " ";
                            }
                        }

                        rm.result = 1;
                        rm.actionName = "PushLEDAdvert";
                        rm.msg = strOutLEDresult;
                    }

                }
                else
                {
                    rm.result = 0;
                    rm.actionName = "SetLEDAdvert";
                    rm.msg = "停车场key错误！";
                }
            }
            catch (Exception ex)
            {
                rm.result = 0;
                rm.actionName = "SetLEDAdvert";
                rm.msg = "广告加载失败！" + ex.Message + ex.StackTrace;
            }
            // On exception the message carries both the exception text and its stack trace.
            return JsonConvert.SerializeObject(rm);
        }

        #endregion

        #region 写入出场车辆记录到机器人收费表
        /// <summary>
        /// 车辆出场记录
        /// </summary>
        public void addzh_outCar(string orderNo, string carNo, string carType, string outTime, string gateName, string operatorName,
            string imgpath, string totalAmount, string couponId, string couponMoney, decimal walletPayMoney, string zh_ycflag, string freeReason, string enterTime)
        {
            string sql = "insert into zh_OutCar(orderNo,carNo,carType,outTime,gateName,operatorName,imgpath,totalAmount," +
                               "couponId,couponMoney,walletPayMoney,ycflag,imgflag,synflag,freeReason,enterTime)values(@orderNo,@carNo,@carType,@outTime,@gateName,@operatorName,@imgpath,@totalAmount,@couponId,@couponMoney,@walletPayMoney,@ycflag,@imgflag,@synflag,@freeReason,@enterTime)";
            SqlParameter[] parameters = {
					new SqlParameter("@orderNo", SqlDbType.VarChar,50), //收费订单
					new SqlParameter("@carNo", SqlDbType.VarChar,50),  //车牌号
                    new SqlParameter("@carType", SqlDbType.VarChar,50),//车辆类型：机器人用的4字码
                    new SqlParameter("@outTime", SqlDbType.VarChar,50),
                    new SqlParameter("@gateName", SqlDbType.VarChar,100),
                    new SqlParameter("@operatorName", SqlDbType.VarChar,50),
                    new SqlParameter("@imgpath", SqlDbType.VarChar,500),
                    new SqlParameter("@totalAmount", SqlDbType.Decimal),
                    new SqlParameter("@couponId", SqlDbType.Int),
                    new SqlParameter("@couponMoney", SqlDbType.Decimal),
                    new SqlParameter("@walletPayMoney", SqlDbType.Decimal),
                    new SqlParameter("@ycflag", SqlDbType.Int),
                    new SqlParameter("@imgflag", SqlDbType.Int),
                    new SqlParameter("@synflag", SqlDbType.Int),
                    new SqlParameter("@freeReason", SqlDbType.VarChar,255),
                    new SqlParameter("@enterTime", SqlDbType.VarChar,50)};

            // Values bind by array index, so this order must follow the parameter array above.
            // imgflag and synflag start at 0 on the new exit row. totalAmount is passed as text to
            // a Decimal parameter and converted when the command runs.
            parameters[0].Value = orderNo;
            parameters[1].Value = carNo;
            parameters[2].Value = carType;
            parameters[3].Value = outTime;
            parameters[4].Value = gateName;
            parameters[5].Value = operatorName;
            parameters[6].Value = imgpath;
            parameters[7].Value = totalAmount;
            parameters[8].Value = 0;
            parameters[9].Value = 0;
            parameters[10].Value = walletPayMoney;
            parameters[11].Value = zh_ycflag;
            parameters[12].Value = 0;
            parameters[13].Value = 0;
            parameters[14].Value = freeReason;
            parameters[15].Value = enterTime;

            int erow = DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);

            sql = "update zh_EnterCar SET synflag=1,imgflag=1 WHERE orderNo=@orderNo";
            // The follow-up update uses a VarChar(50) order-number parameter, matching the
            // insert's orderNo column.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter[] { new SqlParameter() { ParameterName = "@orderNo", SqlDbType = SqlDbType.VarChar, Size = 50, Value = orderNo } });
        }
        #endregion
    }
}
