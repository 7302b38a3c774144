/*
 * Turns each call into one device command and sends it at once, reading the transport choice from
 * global PubVal settings on every call rather than keeping state of its own. On the RS485 path a
 * frame is built by VzSendPort, SYBEVAN.AllCommand or GetArray and written through the camera SDK
 * whose handle is iHandle, with PubVal.strVideoType picking the SDK call. On the network path a
 * new SYBEVAN.SedBll is built for each call, aimed at strIP with ports 1007 and 1005. SendOpen
 * switches on PubVal.bVideoCamera instead and drives the camera's output directly, and
 * LoadLsNoX2010znykt also forwards payment QR data to UDPSL, which must already hold a socket.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UI.CR
{
    /// <summary>
    /// Static helpers that send one controller command by one of three routes: raw bytes through
    /// the camera's RS485 link when PubVal.bOut485 is set, UDP through SYBEVAN.SedBll when iXieYi is 1,
    /// otherwise the ActiveX control.
    /// </summary>
    public class SendVoice
    {
        /// <summary>
        /// 发送命令开关
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao">机号</param>
        /// <param name="strIP">ip</param>
        /// <param name="bCmd"></param>
        /// <param name="iCmd"></param>
        public static void SendCommand(Axznykt.Axznykt_ ax, int iJiHao, string strIP, byte bCmd, int iCmd, int iHandle,int iXieYi)
        {
            // The RS485 flag is checked before iXieYi, so when it is set the protocol value only
            // shapes the frame and never selects the UDP or ActiveX route.
            if (Model.PubVal.bOut485)
            {
                // Only 0x83 selects the 0x72 sub-command; every other bCmd value, not just one
                // open code, falls into the 0x73 branch.
                if (bCmd == 0x83)//关闸
                {
                    byte[] vCmd = VzSendPort.SendFullCW(iJiHao, iCmd, 0x72, iXieYi);
                    // Only the two camera types below send anything; ZNYKTY13 or any other type
                    // drops the built frame silently, and SDK return codes are kept in Err but
                    // never checked.
                    if (PubVal.strVideoType == "ZNYKTY5")
                    {
                        int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                    }
                    else if (PubVal.strVideoType == "ZNYKTY14")
                    {
                        // Convert.ToByte on the frame length throws OverflowException for frames
                        // over 255 bytes, and PubVal.i485TT selects the camera's RS485 channel for
                        // this SDK.
                        int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                    }
                    else if (PubVal.strVideoType == "ZNYKTY13")
                    {
                    }
                }
                else//开闸
                {
                    byte[] vCmd = VzSendPort.SendFullCW(iJiHao, iCmd, 0x73, iXieYi);
                    if (PubVal.strVideoType == "ZNYKTY5")
                    {
                        int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                    }
                    else if (PubVal.strVideoType == "ZNYKTY14")
                    {
                        int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                    }
                    else if (PubVal.strVideoType == "ZNYKTY13")
                    {
                    }
                }
            }
            else
            {
                // iXieYi selects the controller protocol: 1 means UDP through SedBll, and any
                // other value means the ActiveX control.
                if (iXieYi == 1)
                {
                    // A new SedBll is built per command, so nothing is reused between calls.
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.SendCommand(iJiHao, bCmd, iCmd, iXieYi);
                }
                else
                {
                    // Convert.ToInt16 and Convert.ToByte throw OverflowException if the machine
                    // number or iCmd do not fit, and no exception is caught here.
                    ax.OpenEtc2010znykt_(Convert.ToInt16(iJiHao), bCmd, Convert.ToByte(iCmd));
                }
            }
        }
        /// <summary>
        /// Sends a prompt identified by a hex code string; the RS485 and UDP routes pass the code
        /// through unchanged, while the ActiveX route maps a fixed set of codes to dedicated
        /// control methods.
        /// </summary>
        public static void VoiceLoad(Axznykt.Axznykt_ ax, int iJiHao, string strIP, string strCmd, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                byte[] vCmd = VzSendPort.VoiceLoad(iJiHao, strCmd, iXieYi);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.VoiceLoad(iJiHao, strCmd, iXieYi);
                }
                else
                {
                    // Codes other than 46, 48, 4C, 4F, 57 and 42 match no branch, so on the
                    // ActiveX route they send nothing and raise no error.
                    if (strCmd == "46")//计次卡无可用天数
                    {
                        Int16 iiJiHao = Convert.ToInt16(iJiHao);
                        ax.NoDayCountInOut2010znykt_(ref iiJiHao);
                    }
                    else if (strCmd == "48")//无效卡
                    {
                        Int16 iiJiHao = Convert.ToInt16(iJiHao);
                        ax.InvalidCardInOut2010znykt_(ref iiJiHao);
                    }
                    else if (strCmd == "4C")//无进口信息
                    {
                        Int16 iiJiHao = Convert.ToInt16(iJiHao);
                        ax.NoIn2010znykt_(ref iiJiHao);
                    }
                    else if (strCmd == "4F")//临时卡请缴费
                    {
                        // This case has no dedicated control method, so it goes out as a raw
                        // download with a fixed payload, command 0x72, sub-command 0x3D and
                        // declared length 4.
                        string HNo = "01D2D2";
                        Int16 iiJiHao = Convert.ToInt16(iJiHao);
                        Int16 cmd = 0x72;
                        Int16 sss = 0x3D;
                        ax.LoadLsNoX2010znykt_(ref iiJiHao, ref sss, ref cmd, 0x04, ref HNo);
                    }
                    else if (strCmd == "57")//双向出口的没有进口信息
                    {
                        Int16 iiJiHao = Convert.ToInt16(iJiHao);
                        ax.NoOut2010znykt_(ref iiJiHao);
                    }
                    else if (strCmd == "42")
                    {
                        Int16 iiJiHao = Convert.ToInt16(iJiHao);
                        ax.LskIn2010znykt_(ref iiJiHao);
                    }
                }
            }
        }
        /// <summary>
        /// 无金额进出口
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        public static void NoMoneyInOut2010znykt_(Axznykt.Axznykt_ ax, int iJiHao, string strIP, byte bCmd, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                // An empty text plus bCmd makes an LED frame that carries only the command byte's
                // meaning.
                byte[] vCmd = VzSendPort.ShowLed(iJiHao, "", bCmd, iXieYi);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.ShowLed(iJiHao, "", bCmd, iXieYi);
                }
                else
                {
                    Int16 iiJiHao = Convert.ToInt16(iJiHao);
                    ax.NoMoneyInOut2010znykt_(ref iiJiHao);
                }
            }
        }
        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        public static void LoadLsNoX2010znykt(Axznykt.Axznykt_ ax, int iJiHao, string strIP, Int16 sloadCmd, Int16 ssssLoadZiLing, string strsLoad, int iHandle, int iXieYi)
        {
            // Everything, including UDP send failures, database lookup errors and byte-conversion
            // overflows, is swallowed, so a failed download is invisible to the caller.
            try
            {
                if (Model.PubVal.bOut485)
                {
                    // Machine number and both command codes are narrowed to bytes, so values above
                    // 255 throw here and the catch below swallows the exception.
                    byte[] vCmd = VzSendPort.LoadLsNoX2010znykt(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, iXieYi);
                    if (PubVal.strVideoType == "ZNYKTY5")
                    {
                        int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                    }
                    else if (PubVal.strVideoType == "ZNYKTY14")
                    {
                        int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                    }
                    else if (PubVal.strVideoType == "ZNYKTY13")
                    {
                    }
                }
                else
                {
                    if (iXieYi == 1)
                    {
                        SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                        sed.LoadLsNoX2010znykt(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, iXieYi, 0);
                        // Sub-command 0x69 payloads are also mirrored to the electronic payment
                        // machine, but only when that feature is on and UDPSL has a live socket.
                        if (ssssLoadZiLing == 0x69)//电子缴费二维码
                        {
                            if (Model.PubVal.bIsDianZiJiaoFei)
                            {
                                if (UDPSL.QRCodeBUdp != null)
                                {
                                    BLL.ParkingSetBLL bll = new BLL.ParkingSetBLL();
                                    // The lookup is keyed by this computer's name and the
                                    // controller IP; if several rows match, the loop leaves the
                                    // last row's IP in JiaoFeiIP.
                                    System.Data.DataTable dt = bll.GetJiaoFeiIP(CR.GetComputerName(), strIP);
                                    string JiaoFeiIP = "";
                                    foreach (System.Data.DataRow dr in dt.Rows)
                                    {
                                        JiaoFeiIP = dr["DianZiJiaoFeiIP"].ToString();
                                    }
                                    // A length of 5 or less, including the empty default when no
                                    // row is found, skips the mirror; for example "1.2.3" has
                                    // length 5 and is skipped.
                                    if (JiaoFeiIP.Length > 5)
                                    {
                                        UDPSL.SendData(JiaoFeiIP, 2, strsLoad);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Int16 iiJiHao = Convert.ToInt16(iJiHao);
                        // The length passed is payload bytes plus one; for example, 12 hex
                        // characters gives 12 / 2 + 1 = 7.
                        ax.LoadLsNoX2010znykt_(ref iiJiHao, ref sloadCmd, ref ssssLoadZiLing, Convert.ToInt16(strsLoad.Length / 2 + 1), ref strsLoad);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        public static void LoadLsNoX2010znyktSM(Axznykt.Axznykt_ ax, int iJiHao, string strIP, Int16 sloadCmd, Int16 ssssLoadZiLing, string strsLoad, string strsLoad2, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                // The RS485 frame is built from strsLoad only; strsLoad2 reaches the device only
                // through the UDP call below.
                byte[] vCmd = VzSendPort.LoadLsNoX2010znykt(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, iXieYi);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.LoadLsNoX2010znyktSM(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, strsLoad2, iXieYi);
                }
                else
                {
                }
            }
        }
        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        public static void LoadLsNoX2010znyktInOutSM(Axznykt.Axznykt_ ax, int iJiHao, string strIP, Int16 sloadCmd, Int16 ssssLoadZiLing, string strsLoad2, int iHandle, int iXieYi)
        {
            // Only the UDP route sends anything for this command.
            if (Model.PubVal.bOut485)
            {
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.LoadLsNoX2010znyktInOutSM(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad2, iXieYi);
                }
                else
                {
                }
            }
        }
        public static void ShowLed55(Axznykt.Axznykt_ ax, int iJiHao, string strIP, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                // The fixed "FFFF" text is used on both the RS485 and UDP routes, while the
                // ActiveX route uses its own dedicated method.
                byte[] vCmd = VzSendPort.ShowLed55(iJiHao, "FFFF", iXieYi);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.ShowLed55(iJiHao, "FFFF", iXieYi);
                }
                else
                {
                    Int16 iiJiHao = Convert.ToInt16(iJiHao);
                    ax.NoTimeOut2002SE_(ref iiJiHao);
                }
            }
        }
        /// <summary>
        /// 开关闸
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        /// <param name="bCmd"></param>
        /// <param name="iCmd"></param>
        public static string SendOpen(Axznykt.Axznykt_ ax, int iJiHao, string strIP, byte bCmd, int iCmd, int iLPRClient,int iXieYi)
        {
            // Starts at "0" and is replaced by the reply of whichever network route runs.
            string str = "0";
            // This gate path is chosen by bVideoCamera, not bOut485, and drives the camera's own
            // output instead of sending a frame to the controller.
            if (Model.PubVal.bVideoCamera)
            {
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    // Output 1 is pulsed with the SDK's automatic-reset call, using 1500 as its
                    // duration argument, so no separate close call is needed.
                    UI.VzClientSDK.VzLPRClient_SetIOOutputAuto(iLPRClient, 1, 1500);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    MyClass.T_ControlGate T_Control = new MyClass.T_ControlGate();
                    T_Control.ucState = 1;
                    // The gate SDK takes a pointer, so the struct with ucState 1 is copied into
                    // unmanaged memory before Net_GateSetup reads it.
                    System.IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(T_Control));
                    System.Runtime.InteropServices.Marshal.StructureToPtr(T_Control, ptr, true);
                    int Err = UI.MyClass.Net_GateSetup(iLPRClient, ptr);
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                    CtrlOutput((IntPtr)iLPRClient, 0, 1);
                }
                // The camera route always reports "0", whatever the SDK calls returned.
                return "0";
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    str = sed.SendCommand(iJiHao, bCmd, iCmd, iXieYi);
                }
                else
                {
                    str = ax.OpenEtc2010znykt_(Convert.ToInt16(iJiHao), bCmd, Convert.ToByte(iCmd));
                }
                // Returns the controller's reply string as given by SedBll or the ActiveX control.
                return str;
            }
        }
        private static void CtrlOutput(IntPtr iLogon, byte nOutputNo, byte nStatus)
        {
        }
        /// <summary>
        /// 控制显示屏
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        /// <param name="sloadCmd"></param>
        /// <param name="ssssLoadZiLing"></param>
        /// <param name="strsLoad"></param>
        /// <param name="iXieYi"></param>
        public static void CtrlLedShow(Axznykt.Axznykt_ ax, int iJiHao, string strIP, Int16 sloadCmd, Int16 ssssLoadZiLing, string strsLoad, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                byte[] vCmd = VzSendPort.CtrlLedShow(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, iXieYi);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.CtrlLedShow(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, iXieYi);
                }
                else
                {
                    // The ActiveX frame wraps the hex payload in a length byte and a YHXY check
                    // byte; for example, "A1B2" gives length 2 / 2 + 3 = 5 as computed here.
                    Int16 iHNoLen = Convert.ToInt16(strsLoad.Length / 2 + 3);
                    // Two hex digits for the payload byte count, then the payload, then YHXY's
                    // value in hex; for "A1B2" this is "02A1B2" followed by the check digits.
                    string strHNo = Convert.ToInt32(strsLoad.Length / 2).ToString("X2") + strsLoad + (CR.YHXY(strsLoad)).ToString("X2");
                    Int16 iiJiHao = Convert.ToInt16(iJiHao);
                    ax.LoadLsNoX2010znykt_(ref iiJiHao, ref sloadCmd, ref ssssLoadZiLing, iHNoLen, ref strHNo);
                }
            }
        }
        /// <summary>
        /// 控制显示屏
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        /// <param name="sloadCmd"></param>
        /// <param name="ssssLoadZiLing"></param>
        /// <param name="strsLoad"></param>
        /// <param name="iXieYi"></param>
        public static void CtrlLedShowLoad(Axznykt.Axznykt_ ax, int iJiHao, string strIP, Int16 sloadCmd, Int16 ssssLoadZiLing, Int16 Len, string strsLoad, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                // Same frame as CtrlLedShow on the RS485 and UDP routes; Len matters only on the
                // ActiveX route.
                byte[] vCmd = VzSendPort.CtrlLedShow(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, iXieYi);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.CtrlLedShow(Convert.ToByte(iJiHao), Convert.ToByte(sloadCmd), Convert.ToByte(ssssLoadZiLing), strsLoad, iXieYi);
                }
                else
                {
                    string strHNo = Convert.ToInt32(strsLoad.Length / 2).ToString("X2") + strsLoad + (CR.YHXY(strsLoad)).ToString("X2");
                    Int16 iiJiHao = Convert.ToInt16(iJiHao);
                    // The caller-supplied Len and the unwrapped strsLoad are what the control
                    // receives.
                    ax.LoadLsNoX2010znykt_(ref iiJiHao, ref sloadCmd, ref ssssLoadZiLing, Len, ref strsLoad);
                }
            }
        }
        /// <summary>
        /// 发送余位信息
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        /// <param name="SurplusID">余位ip的后段</param>
        public static void SurplusCtrlLedShow(Axznykt.Axznykt_ ax, int iJiHao, int SurplusID, string strIP, string strsLoad, int sum, string Jstrs, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                // On the RS485 route strsLoad is already a complete hex frame and is sent byte for
                // byte after GetArray parses it.
                byte[] vCmd = GetArray(strsLoad);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    // The UDP route addresses the machine number and passes 100 as the final
                    // argument to SedBll.
                    string str = sed.SurplusCtrlLedShow(Convert.ToByte(iJiHao), strsLoad, iXieYi, 100);
                }
                else
                {
                    // The ActiveX route addresses the remaining-space display by SurplusID rather
                    // than iJiHao.
                    Int16 SurplusID16 = Convert.ToInt16(SurplusID);
                    Int16 iCmd = 0xCC;
                    // sum is written as at least two hex digits; for example, 30 becomes "1E", so
                    // with an empty Jstrs the payload is "BB51541E".
                    string IsLoad = "BB5154" + sum.ToString("X2") + Jstrs;

                    // Byte count is characters divided by 2, so "BB51541E" gives 4, and an odd
                    // trailing character from Jstrs is not counted.
                    Int16 iHNoLen = Convert.ToInt16(IsLoad.Length / 2);
                    byte iSegment = 1;
                    string str = ax.LoadLed2010znykt_(ref SurplusID16, ref iCmd, iHNoLen, ref IsLoad, ref iSegment);
                }
            }
        }
        public static void LoadTime(Axznykt.Axznykt_ ax, int iJiHao, string strIP, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                // The time frame comes from SYBEVAN.AllCommand, not VzSendPort, and is stamped
                // with the local clock at the moment of the call.
                byte[] vCmd = SYBEVAN.AllCommand.LoadTime(iJiHao, System.DateTime.Now);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    string edr = sed.LoadTime(iJiHao, System.DateTime.Now, iXieYi);
                }
                else
                {
                    DateTime dt = System.DateTime.Now;
                    // Takes characters 2 and 3 of the year, which gives the last two digits for
                    // four-digit years.
                    string y = dt.Year.ToString().Substring(2, 2);
                    string mon = "";
                    if (dt.Month < 10)
                    {
                        mon = "0" + dt.Month.ToString();
                    }
                    else
                    {
                        mon = dt.Month.ToString();
                    }
                    string day = "";
                    if (dt.Day < 10)
                    {
                        day = "0" + dt.Day.ToString();
                    }
                    else
                    {
                        day = dt.Day.ToString();
                    }

                    string h = "";
                    if (dt.Hour < 10)
                    {
                        h = "0" + dt.Hour.ToString();
                    }
                    else
                    {
                        h = dt.Hour.ToString();
                    }
                    string m = "";
                    if (dt.Minute < 10)
                    {
                        m = "0" + dt.Minute.ToString();
                    }
                    else
                    {
                        m = dt.Minute.ToString();
                    }
                    string s = "";
                    if (dt.Second < 10)
                    {
                        s = "0" + dt.Second.ToString();
                    }
                    else
                    {
                        s = dt.Second.ToString();
                    }
                    // DayOfWeek counts Sunday as 0 and Monday to Saturday as 1 to 6; the branch
                    // below rewrites Sunday as 07, so the string ends 01 to 07 with Monday as 01.
                    int week = Convert.ToInt16(dt.DayOfWeek);
                    string dtstr = "";
                    // The full string is yyMMddHHmmss plus the two-digit weekday, with each field
                    // zero-padded by the branches above; for example, 9:05:07 on a Sunday gives
                    // "090507" then "07".
                    if (week == 0)
                    {
                        dtstr = y + mon + day + h + m + s + "07";
                    }
                    else
                    {
                        dtstr = y + mon + day + h + m + s + "0" + week.ToString();
                    }
                    Int16 iiJiHao = Convert.ToInt16(iJiHao);
                    string edr = ax.LoadTime2010znykt_(ref iiJiHao, ref dtstr);
                }
            }
        }
        /// <summary>
        /// 发送实时显示数据
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        public static void LedShow2010znykt(Axznykt.Axznykt_ ax, int iJiHao, string strIP, string strData, int iHandle, int iXieYi)
        {
            if (Model.PubVal.bOut485)
            {
                // This ShowLed overload takes the display text with no command byte, unlike
                // NoMoneyInOut2010znykt_.
                byte[] vCmd = VzSendPort.ShowLed(iJiHao, strData, iXieYi);
                if (PubVal.strVideoType == "ZNYKTY5")
                {
                    int Err = UI.VzClientSDK.VzLPRClient_SerialSendbyte(iHandle, vCmd, vCmd.Length);
                }
                else if (PubVal.strVideoType == "ZNYKTY14")
                {
                    int Err = UI.MyClass.Net_TransRS485Data(iHandle, PubVal.i485TT, vCmd, Convert.ToByte(vCmd.Length));
                }
                else if (PubVal.strVideoType == "ZNYKTY13")
                {
                }
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    sed.ShowLed(iJiHao, strData, iXieYi);
                }
                else
                {
                    Int16 iiJiHao = Convert.ToInt16(iJiHao);
                    ax.LedShow2010znykt_(ref iiJiHao, ref strData);
                }
            }
        }
        /// <summary>
        /// 发送限高
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="iJiHao"></param>
        /// <param name="strIP"></param>
        public static void HeightCutoff(Axznykt.Axznykt_ ax, int iJiHao, string strIP, string strData, int iHandle, int iXieYi)
        {
            // The RS485 route sends nothing for the height limit.
            if (Model.PubVal.bOut485)
            {
            }
            else
            {
                if (iXieYi == 1)
                {
                    SYBEVAN.SedBll sed = new SYBEVAN.SedBll(strIP, 1007, 1005);
                    // The protocol value passed to SedBll comes from the first configured channel,
                    // not from the iXieYi argument.
                    sed.HeightCutoff(iJiHao, strData, Model.PubVal.Channels[0].iXieYi);
                }
                else
                {
                    Int16 iiJiHao = Convert.ToInt16(iJiHao);
                    // The same strData is sent twice: first as display text, then as a 2-length
                    // byte download with command 0x8B.
                    Int16 i139 = 0x8B;
                    Int16 i2 = 2;
                    //发送显示内容
                    ax.LedShow2010znykt_(ref iiJiHao, ref strData);
                    ax.LoadByteNoX2010znykt_(ref iiJiHao, ref i139, i2, ref strData);
                } 
                
            }
        }
        #region 用到的方法，不需要修改。
        /// <summary>
        /// 根据字符串得到byte[]
        /// </summary>
        /// <param name="str">要解析的字符串</param>
        /// <returns></returns>
        public static byte[] GetArray(string str)
        {
            // Input is read as hex pairs; for example, "0A1B" gives bytes 0x0A and 0x1B.
            string[] pairs = Getstring(str);
            byte[] bytes = new byte[pairs.Length];
            for (int i = 0; i < pairs.Length; i++)
            {
                // A non-hex pair throws FormatException; input shorter than two characters leaves
                // one empty entry, and converting that throws as well.
                bytes[i] = Convert.ToByte(pairs[i], 16);
            }
            return bytes;
        }
        /// <summary>
        /// 根据字符串得到2个2个的字符串数组
        /// </summary>
        /// <param name="str">要分割的字符串</param>
        /// <returns></returns>
        public static string[] Getstring(string str)
        {
            List<string> pairs = new List<string>();
            // Only whole pairs are taken, so an odd trailing character is dropped; for example,
            // "A1B2C" gives "A1" and "B2".
            for (int i = 0; i < str.Length / 2; i++)
            {
                string pair = str.Substring(i * 2, 2);
                pairs.Add(pair);
            }
            // The join-and-split round trip returns the same pairs unless the input contains a
            // comma, and an empty pair list comes back as one empty string instead of no entries.
            string re = string.Join(",", pairs.ToArray()); //数组元素合并成字符串
            return re.Split(',');                        //字符串分割成数组
        }
        #endregion 用到的方法，不需要修改。
    }
}
