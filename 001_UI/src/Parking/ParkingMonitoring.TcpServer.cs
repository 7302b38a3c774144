/*
 * Serves the channel machines that connect over TCP, each known by the IP part of its remote
 * endpoint, which is the key of CR.PubVal.ChannelMachineClients, the AndroidIP column of
 * dgClientsConnInfo and the AndroidIP of each configured channel. Received packets are decoded and
 * handled by command type. Entry and exit requests become ModelNode items on the shared
 * CR.PubVal.LQueue, and the ReadCard polling loop takes them from there into the same path used by
 * paper, card and Dz scans. A background worker sends heartbeats and closes clients whose replies
 * fall behind, and the disconnect handler removes states from the dictionary and updates the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using Model;
using BLL;
using UI.Quene;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Net.Http;
using UI.TCPInterface;
using System.Linq;
using Newtonsoft.Json;
using System.Net.Sockets;
using UI.CR;

namespace UI.Parking
{
    public partial class ParkingMonitoring : FormBase
    {
        #region TCP通信监听线程，与C#通信
        //接收C#端并处理
        private void tcpServer_DataReceived(object sender, AsyncEventArgs e)
        {
            try
            {
                TCPClientState tcpState = e._state;
                // str is the whole received buffer as text from ByteArrayToString; it is used only
                // in log lines.
                string str = CR.CR.ByteArrayToString(e._state.Data);
                // The remote endpoint text is split on ':', and the part before the first colon
                // becomes ClientIP, the value matched against channel configuration and the grid.
                string ClientIP = tcpState.TcpClient.Client.RemoteEndPoint.ToString().Split(':')[0];
                string Port = tcpState.TcpClient.Client.RemoteEndPoint.ToString().Split(':')[1];

                UI.TCPInterface.TCPPackage tcpPackage = new UI.TCPInterface.TCPPackage();
                // iMix is the summed length of the header fields of an empty package, so it is the
                // smallest buffer that can hold a full header. Shorter buffers are dropped without
                // any log line.
                int iMix = tcpPackage.Head.Length + tcpPackage.Command.Length + tcpPackage.Direction.Length + tcpPackage.DataLenth.Length;
                if (e._state.Data.Length >= iMix)
                {
                    // GetPackage can return null, and the handler then returns without logging or
                    // replying.
                    UI.TCPInterface.TCPPackage tcpPackage1 = UI.TCPInterface.TCPPackage.GetPackage(e._state.Data);

                    if (tcpPackage1 == null)
                    {
                        return;
                    }

                    // Each branch handles one CommandType. ParsePackage is cast with 'as', so a
                    // payload that does not decode to the expected model gives null, and that
                    // branch then does nothing beyond its raw log.
                    if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.HeartBeat)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】数据：" + str, @"RawData_");
                        UI.TCPInterface.C_S_HeartBeatModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.C_S_HeartBeatModel;

                        if (model != null)
                        {
                            // A heartbeat reply is only recorded for IPs already registered in
                            // ChannelMachineClients. Its count becomes ReciveHeartRate, which
                            // bwHeartBeat_DoWork compares with SendHeartRate to decide when to
                            // drop the client.
                            if (CR.PubVal.ChannelMachineClients.ContainsKey(ClientIP))
                            {
                                CR.PubVal.ChannelMachineClients[ClientIP].ReciveHeartRate = model.HeartRate;

                                CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】心跳数据：心跳次数:" + model.HeartRate + "\t设备编号：" + model.MacAddress, @"RawData_");

                                // BeginInvoke queues the grid update on the UI thread without
                                // blocking this handler; only the first row whose AndroidIP
                                // matches gets the printer info.
                                this.BeginInvoke(new MethodInvoker(() =>
                                {
                                    for (int i = 0; i < this.dgClientsConnInfo.Rows.Count; i++)
                                    {
                                        if (this.dgClientsConnInfo.Rows[i].Cells["AndroidIP"].Value.ToString() == ClientIP)
                                        {
                                            this.dgClientsConnInfo.Rows[i].Cells["PrinterInfo"].Value = model.PrinterInfo;
                                            break;
                                        }
                                    }
                                }));
                            }
                        }
                    }
                    else if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.CarIn)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】入场数据：" + str, @"RawData_");

                        UI.TCPInterface.CarInModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.CarInModel;
                        if (model != null)
                        {
                            string flowNumber = model.FlowNumber;
                            CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】入场数据：流水编号:" + model.FlowNumber, "ChannelMachine_");

                            // Passing 0 limits the lookup to channels whose iInOut is 0, the value
                            // this file uses for entry messages; -1 means this IP has no entry
                            // channel.
                            int iIndex = GetChannelIndex(ClientIP, 0);

                            if (iIndex > -1)
                            {
                                // sOneCode from GetAutoCPHCardNO for this channel is used twice:
                                // at the end of the QR code and as plateNo in the reply.
                                string sOneCode = CR.CR.GetAutoCPHCardNO(iIndex);

                                // sCode is a 17-digit local timestamp down to milliseconds, a
                                // hyphen, then sOneCode. Two requests on the same channel
                                // therefore differ at least in the timestamp part.
                                string sCode = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + sOneCode;

                                // The prefix WxSiteDomain + "/dwz?pro=" is the same prefix the
                                // CarInGetTickets and CarOut branches require, so a ticket issued
                                // here passes those checks later.
                                model.QrCode = Model.PubVal.WxSiteDomain + "/dwz?pro=" + sCode;     //二维码图片的URL            
                                model.enterTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                // bll is a field created on first use and then reused by later
                                // calls.
                                if (bll == null)
                                {
                                    bll = new ParkingSetBLL();
                                }
                                // tolerateTime is the "TmpJ" setting returned by GetSetShouFei
                                // with "分钟" appended.
                                model.tolerateTime = bll.GetSetShouFei("TmpJ") + "分钟";
                                model.Result = 1;
                                // The ticket texts come from the first row only. When the table is
                                // null or empty those fields stay as the client sent them.
                                DataTable table = bll.GetCarInTicketsInfo();
                                if (table != null && table.Rows.Count > 0)
                                {
                                    model.qrCodeUpWords = table.Rows[0]["qrCodeUpWords"].ToString();
                                    model.parkingName = table.Rows[0]["parkingName"].ToString();
                                    model.customerServiceNo = table.Rows[0]["customerServiceNo"].ToString();
                                    model.ticketEndWords = table.Rows[0]["ticketEndWords"].ToString();
                                    model.technicalSupport = table.Rows[0]["technicalSupport"].ToString();
                                }
                                model.plateNo = sOneCode;
                            }
                            else
                            {
                                // With no entry channel for this IP the reply still goes out, with
                                // Result 0 and no QR code, time or ticket text filled in.
                                model.Result = 0;
                            }

                            // The reply is only sent while the socket reports Connected; otherwise
                            // the filled-in model is discarded.
                            if (tcpState.TcpClient.Connected)
                            {
                                string Msg = JsonConvert.SerializeObject(model);
                                byte[] resultDataBytes = System.Text.Encoding.UTF8.GetBytes(Msg);
                                // The reply reuses the request's command type, with
                                // DirectionType.Client and the model serialised to JSON in UTF-8
                                // as the payload.
                                TCPPackage package1 = new TCPPackage(TCPCommandType.CarIn, DirectionType.Client, resultDataBytes);
                                byte[] receiveBytes = TCPPackage.GetBytes(package1);
                                CR.PubVal.ChannelMachineTcpServer.Send(tcpState.TcpClient, receiveBytes, null);

                                string receiveData = CR.CR.ByteArrayToString(receiveBytes);
                                CR.CR.SendReviceLog("发送到【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】入场数据 Data:" + receiveData, @"RawData_");
                                CR.CR.SendReviceLog("发送到【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】入场数据 " + Msg, @"ChannelMachine_");
                            }
                        }
                    }
                    else if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.CarInGetTickets)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】取票成功数据：" + str, @"RawData_");

                        UI.TCPInterface.CarInGetTicketsModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.CarInGetTicketsModel;
                        if (model != null)
                        {
                            CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】取票成功数据：流水编号:" + model.FlowNumber + "\t入场二维码URL:" + model.QrCode + "\t打印机状态:" + model.PrinterState, "ChannelMachine_");

                            // The channel is looked up among entry channels (iInOut 0), as in the
                            // CarIn branch.
                            int iIndex = GetChannelIndex(ClientIP, 0);

                            // A ticket counts as taken only when PrinterState is 1 and QrCode is
                            // non-empty and starts with the prefix issued by CarIn. For example,
                            // PrinterState 1 with "<WxSiteDomain>/dwz?pro=..." is queued, while
                            // PrinterState 0 or a QR code from another domain is rejected.
                            if (model.PrinterState == 1 && model.QrCode.Length > 0 && model.QrCode.IndexOf(Model.PubVal.WxSiteDomain + "/dwz?pro=") == 0)
                            {
                                // The node carries the channel index, a fixed strCPH, the QR code
                                // and the flow number. ReadCard later copies strQRCode into
                                // cQRCode and FlowNumber into the per-channel FlowNumber slot.
                                var node = new ModelNode
                                {
                                    iDzIndex = iIndex,
                                    strFile = "",
                                    strFileJpg = "",
                                    strCPH = "66666666",
                                    strQRCode = model.QrCode,
                                    FlowNumber = model.FlowNumber
                                };

                                CR.PubVal.LQueue.Enqueue(node);
                                isAllowEntry[iIndex] = true;
                                // On success Result is set to 1 but no reply is sent; only the
                                // rejected case below answers the client.
                                model.Result = 1;
                            }
                            else
                            {
                                // A rejected ticket clears the channel's isAllowEntry flag and
                                // answers with Result 0 under the same command type.
                                isAllowEntry[iIndex] = false;
                                model.Result = 0;

                                if (tcpState.TcpClient.Connected)
                                {
                                    string Msg = JsonConvert.SerializeObject(model);
                                    byte[] resultDataBytes = System.Text.Encoding.UTF8.GetBytes(Msg);
                                    TCPPackage package1 = new TCPPackage(TCPCommandType.CarInGetTickets, DirectionType.Client, resultDataBytes);
                                    byte[] receiveBytes = TCPPackage.GetBytes(package1);
                                    CR.PubVal.ChannelMachineTcpServer.Send(tcpState.TcpClient, receiveBytes, null);

                                    string receiveData = CR.CR.ByteArrayToString(receiveBytes);
                                    CR.CR.SendReviceLog("发送到【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】取票成功数据 Data:" + receiveData, @"RawData_");
                                    CR.CR.SendReviceLog("发送到【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】取票成功数据 " + Msg, @"ChannelMachine_");
                                }
                            }
                        }
                    }
                    else if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.CarInNoGetTickets)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】无取票入场数据："
                            + str, @"RawData_");
                        // The entry channel index is looked up before parsing and is used in the
                        // node without a range check.
                        int iIndex = GetChannelIndex(ClientIP, 0);
                        UI.TCPInterface.CarInNoGetTicketsModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.CarInNoGetTicketsModel;
                        if (model != null)
                        {
                            CR.CR.SendReviceLog(@"接收【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString()
                               + "】无取票入场：流水编号:" + model.FlowNumber, @"SendReice_");
                            // Unlike CarIn, this path builds its own code and puts it under
                            // "/ent_fixedCode?pro=" rather than the "/dwz?pro=" prefix.
                            string sOneCode = CR.CR.GetAutoCPHCardNO(iIndex);

                            string sCode = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + sOneCode;

                            var node = new ModelNode
                            {
                                iDzIndex = iIndex,
                                strFile = "",
                                strFileJpg = "",
                                strCPH = "66666666",
                                strQRCode = Model.PubVal.WxSiteDomain + "/ent_fixedCode?pro=" + sCode,
                                FlowNumber = model.FlowNumber
                            };
                            // The node is queued and no reply is sent for this command.
                            CR.PubVal.LQueue.Enqueue(node);
                        }
                    }
                    else if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.CarOut)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】出场数据：" + str, @"RawData_");

                        // Passing 1 limits the lookup to exit channels; the node or window message
                        // is skipped when none is found.
                        int iIndex = GetChannelIndex(ClientIP, 1);
                        UI.TCPInterface.C_S_CarOutModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.C_S_CarOutModel;
                        if (model != null)
                        {
                            if (iIndex >= 0)
                            {
                                CR.CR.SendReviceLog(@"接收【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】出场数据：流水编号:" + model.FlowNumber + "\t出场URL:" + model.QrCode, "ChannelMachine_");
                                // A QR code issued by CarIn is queued like any other scan. Any
                                // other value, including an empty one, goes to the channel's
                                // charge window instead.
                                if (model.QrCode.Length > 0 && model.QrCode.IndexOf(Model.PubVal.WxSiteDomain + "/dwz?pro=") == 0)
                                {
                                    var node = new ModelNode
                                    {
                                        iDzIndex = iIndex,
                                        strFile = "",
                                        strFileJpg = "",
                                        strCPH = "66666666",
                                        FlowNumber = model.FlowNumber,
                                        strQRCode = model.QrCode
                                    };
                                    CR.PubVal.LQueue.Enqueue(node);
                                }
                                else
                                {
                                    // 当主验票窗口为车牌识别计费时，模拟二维码，使主计费界面开始出场
                                    GCHandle handle = GCHandle.Alloc(model.QrCode);
                                    // GCHandle.ToIntPtr gives an IntPtr that identifies the
                                    // handle. The receiving window can turn it back into the QR
                                    // string with GCHandle.FromIntPtr.
                                    IntPtr intPtr = GCHandle.ToIntPtr(handle);

                                    // The handle is passed, cast to int, to the window cached for
                                    // this channel in GetCacheChargeHandle, with message number
                                    // 1313 and a last argument of 1.
                                    SendMessage(CR.PubVal.GetCacheChargeHandle[iIndex], 1313, (int)intPtr, 1);
                                }
                            }
                        }
                    }
                    else if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.CarOutNoGetTickets)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】无取票出场数据："
                                                        + str, @"RawData_");
                        int iIndex = GetChannelIndex(ClientIP, 1);
                        UI.TCPInterface.C_S_CarOutNoGetTicketsModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.C_S_CarOutNoGetTicketsModel;
                        // Both a parsed model and an exit channel are required. Nothing is sent
                        // back to the client either way.
                        if (model != null && iIndex >= 0)
                        {
                            var node = new ModelNode
                            {
                                iDzIndex = iIndex,
                                strFile = "",
                                strFileJpg = "",
                                strCPH = "66666666",
                                FlowNumber = model.FlowNumber,
                                strQRCode = model.WxPayQrCode
                            };
                            CR.PubVal.LQueue.Enqueue(node);
                            CR.CR.SendReviceLog(@"接收【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】无取票出场：流水编号:" + model.FlowNumber + "\t入场URL:" + model.WxPayQrCode, @"ChannelMachine_");
                        }
                    }
                    else if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.PrinterError)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】打印机异常数据：" + str, @"RawData_");
                        UI.TCPInterface.PrinterErrorModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.PrinterErrorModel;

                        if (model != null)
                        {
                            // Passing null matches the IP in any direction, so a printer error
                            // from either an entry or an exit machine finds its channel.
                            int iIndex = GetChannelIndex(ClientIP, null);
                            if (iIndex > -1)
                            {
                                // The message (channel iCtrlID plus error text) goes in strInPic
                                // with iFlag 1 and is passed to LoadImageGoCome through
                                // WinFormAsync, the same way the disconnect notice is shown.
                                CR.WinFormAsyncModel asyncModel1 = new WinFormAsyncModel()
                                {
                                    iFlag = 1,
                                    strInPic = Model.PubVal.Channels[iIndex].iCtrlID + "号通道机异常：" + model.Error,
                                    strOutPic = ""
                                };
                                WinFormAsync async1 = new WinFormAsync(asyncModel1);
                                async1.OpenHeater(LoadImageGoCome);
                            }
                            // This log line is written even when no channel matches the IP.
                            CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】打印机异常数据：异常信息：" + model.Error + "\t异常类型：" + model.Type, "ChannelMachine_");
                        }
                    }
                    else if (tcpPackage1.CommandType == UI.TCPInterface.TCPCommandType.RepeatCarOut)
                    {
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】重复出场回复：" + str, @"RawData_");
                        UI.TCPInterface.RepeatCarOutResponseModel model = UI.TCPInterface.TCPPackage.ParsePackage(tcpPackage1.Data, tcpPackage1.CommandType) as UI.TCPInterface.RepeatCarOutResponseModel;
                        if (model != null)
                        {
                            // Repeat exit replies are only logged; nothing else changes.
                            CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】重复出场回复：流水编号：" + model.FlowNumber + "\t状态值：" + model.Result, "ChannelMachine_");
                        }
                    }
                    else
                    {
                        // Unknown command types are logged raw and otherwise ignored.
                        CR.CR.SendReviceLog(@"接收线下【" + tcpState.TcpClient.Client.RemoteEndPoint.ToString() + "】数据：" + str, @"RawData_");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the handler is logged with its stack trace. The connection and
                // the client dictionary are left as they were.
                CR.CR.ErrorLog(ex.Message + "\r\n" + ex.StackTrace, "Log_");
            }
        }

        /// <summary>
        /// Returns the index of the first of the first iChannelCount channels whose AndroidIP
        /// equals IP and, when iInOut is given, whose iInOut matches; -1 if none. For example, with
        /// channel 0 (in, 0) and channel 1 (out, 1) both on IP X, (X, 1) gives 1 and (X, null)
        /// gives 0.
        /// </summary>
        private int GetChannelIndex(string IP, int? iInOut = null)
        {
            int index = -1;

            for (int i = 0; i < Model.PubVal.iChannelCount; i++)
            {
                if (iInOut != null && Model.PubVal.Channels[i].iInOut == iInOut && Model.PubVal.Channels[i].AndroidIP == IP)
                {
                    index = i;
                    break;
                }
                else if (iInOut == null && Model.PubVal.Channels[i].AndroidIP == IP)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        private void tcpServer_ClientDisconnected(object sender, AsyncEventArgs e)
        {
            if (e != null)
            {
                CR.CR.WorkLog(@"UnConn:" + e._msg + "已断开连接", @"Work_");

                // e._msg is read as "ip:port", and its first part is the dictionary key.
                string[] strMsg = e._msg.Split(':');
                // The key check keeps a missing entry from throwing, for example one already
                // removed by the heartbeat worker after it closed that client.
                if (strMsg != null && strMsg.Length > 0 && CR.PubVal.ChannelMachineClients.Keys.Contains(strMsg[0]))
                {
                    CR.PubVal.ChannelMachineClients[strMsg[0]].Close();
                    CR.PubVal.ChannelMachineClients.Remove(strMsg[0]);
                }

                // The grid row is marked disconnected even when the IP was not in the dictionary.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    for (int i = 0; i < this.dgClientsConnInfo.Rows.Count; i++)
                    {
                        if (this.dgClientsConnInfo.Rows[i].Cells["AndroidIP"].Value.ToString() == strMsg[0])
                        {
                            this.dgClientsConnInfo.Rows[i].Cells["ConnState"].Value = "已断开连接";
                            break;
                        }
                    }
                }));

                // A notice with the endpoint text is shown through LoadImageGoCome, as in the
                // printer error branch.
                CR.WinFormAsyncModel asyncModel = new WinFormAsyncModel()
                {
                    iFlag = 1,
                    strInPic = e._msg + "断开连接",
                    strOutPic = ""
                };
                WinFormAsync async = new WinFormAsync(asyncModel);
                async.OpenHeater(LoadImageGoCome);
            }
        }

        private void tcpServer_CompletedSend(object sender, AsyncEventArgs e)
        {
        }

        /// <summary>
        /// Runs until cancellation or form closing. It sends a heartbeat to every connected client
        /// roughly every eight seconds and closes a client after three heartbeats go unanswered.
        /// </summary>
        private void bwHeartBeat_DoWork(object sender, DoWorkEventArgs e)
        {

            while (!bwHeartBeat.CancellationPending)
            {
                if (isClosingForm)
                {
                    return;
                }
                // HeartBeatCount works as a countdown in one-second sleeps. After it is reset to
                // 8, eight iterations sleep 8→0, and the next iteration sends again, giving a gap
                // of about 8 s plus send time.
                if (HeartBeatCount > 0)
                {
                    HeartBeatCount--;
                    Thread.Sleep(1000);
                    continue;
                }
                else
                {
                    // The counter is reset before sending, so an exception during a pass still
                    // leaves a full wait before the next pass.
                    HeartBeatCount = 8;
                    try
                    {
                        if (CR.PubVal.ChannelMachineClients.Count > 0)
                        {
                            for (int i = 0; i < CR.PubVal.ChannelMachineClients.Count; i++)
                            {
                                // Clients are reached by position through ElementAt, because an
                                // entry may be removed from the dictionary during the pass.
                                KeyValuePair<string, TCPClientState> keyPair = CR.PubVal.ChannelMachineClients.ElementAt(i);
                                TCPClientState client = keyPair.Value;
                                // States that are null or no longer connected are skipped here and
                                // stay in the dictionary until the disconnect handler removes
                                // them.
                                if (CR.PubVal.ChannelMachineTcpServer != null && client != null && client.TcpClient.Connected)
                                {
                                    if (client != null)
                                    {
                                        // A client is dropped once it trails by three or more. For
                                        // example, with SendHeartRate 10 and ReciveHeartRate 7, 7
                                        // + 3 <= 10 closes it, while ReciveHeartRate 8 gets
                                        // heartbeat 11.
                                        if ((client.ReciveHeartRate + 3) <= client.SendHeartRate)
                                        {
                                            string ClientIP = client.TcpClient.Client.RemoteEndPoint.ToString().Split(':')[0];

                                            this.BeginInvoke(new MethodInvoker(() =>
                                            {
                                                for (int j = 0; j < this.dgClientsConnInfo.Rows.Count; j++)
                                                {
                                                    if (this.dgClientsConnInfo.Rows[j].Cells["AndroidIP"].Value.ToString() == ClientIP)
                                                    {
                                                        this.dgClientsConnInfo.Rows[j].Cells["ConnState"].Value = "接收心跳次数超过3次，强制下线";
                                                        break;
                                                    }
                                                }
                                            }));
                                            // The state is closed and removed from the shared
                                            // dictionary. The disconnect handler's key check copes
                                            // with the entry already being gone.
                                            client.Close();
                                            CR.PubVal.ChannelMachineClients.Remove(keyPair.Key);
                                        }
                                        else
                                        {
                                            // The counter is incremented before the model is
                                            // built, so the payload carries the new count that the
                                            // client's reply should echo into ReciveHeartRate.
                                            client.SendHeartRate++;

                                            UI.TCPInterface.S_C_HeartBeatModel model = new UI.TCPInterface.S_C_HeartBeatModel();
                                            // MacAddress is this machine's address from
                                            // GetMacAddress, not the client's.
                                            model.MacAddress = CR.CR.GetMacAddress();
                                            model.HeartRate = client.SendHeartRate;
                                            model.CurrentTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                            byte[] resultDataBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model));

                                            UI.TCPInterface.TCPPackage package1 = new UI.TCPInterface.TCPPackage(UI.TCPInterface.TCPCommandType.HeartBeat, UI.TCPInterface.DirectionType.Client, resultDataBytes);

                                            byte[] receiveBytes = UI.TCPInterface.TCPPackage.GetBytes(package1);
                                            CR.PubVal.ChannelMachineTcpServer.Send(client, receiveBytes, null);


                                            CR.CR.SendReviceLog(@"发送心跳数据到【" + client.TcpClient.Client.RemoteEndPoint.ToString() + "】：设备编号："
                                                    + model.MacAddress + "\t心跳次数：" + model.HeartRate, "RawData_");
                                            CR.CR.SendReviceLog(@"发送心跳数据到【" + client.TcpClient.Client.RemoteEndPoint.ToString() + "】：Data "
                                                 + " " + CR.CR.ByteArrayToString(receiveBytes), "RawData_");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception ends the current pass for any remaining clients; the loop
                        // carries on, and the next pass comes after the reset countdown.
                        CR.CR.ErrorLog(ex.Message + "\r\n" + ex.StackTrace, @"Log_");
                    }
                }
            }
        }
        #endregion

        //MMCS4专用线程
        public void Timer3Get()
        {
            // Calls RunTimer3 every 800 ms until bExit is set, and then sets
            // bThreadReadTimer3ExitOK to show that the loop has ended.
            while (true)
            {
                if (bExit)
                {
                    bThreadReadTimer3ExitOK = true;
                    return;
                }

                // The sleep comes before each call, so the first RunTimer3 runs about 800 ms after
                // the thread starts.
                Thread.Sleep(800);
                RunTimer3();
            }
        }

        //una专用线程
        public void TimerGet()
        {
            // Polls ReadCard every 300 ms while IsStart is true. When bExit is set it sets
            // bThreadReadExitOK and returns; exceptions are swallowed and the loop goes on.
            while (true)
            {
                try
                {
                    if (bExit)
                    {
                        bThreadReadExitOK = true;
                        return;
                    }

                    // The bExit check is repeated inside the inner loop so that exit is seen while
                    // polling, not only once IsStart turns false.
                    while (IsStart)
                    {
                        if (bExit)
                        {
                            bThreadReadExitOK = true;
                            return;
                        }

                        Thread.Sleep(300);
                        ReadCard();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Picks one input source per call, in priority order: paper scan, second card, Dz scan,
        /// queued ModelNode, then the controller record reader. It sets cCardNO, modulus, iIndex
        /// and Flag for the chosen source, then runs GetReadCard on the UI thread.
        /// </summary>
        public void ReadCard()
        {
            try
            {

                // cCardNO and cQRCode are cleared on each call so a value from an earlier call
                // cannot be handled again; iCoutRead counts the calls.
                cCardNO = "";
                cQRCode = "";
                iCoutRead++;

                ModelNode model = null;

                try
                {
                    // A node is dequeued only when none of the three higher-priority sources is
                    // pending, so a queued entry or exit is not taken and then dropped while
                    // another source is handled.
                    if (!bPaperBill[iPaperIndex] && !bScondCard[bScondmodus] && !bDzBill[iDzIndex])
                    {
                        CR.PubVal.LQueue.TryDequeue(out model);
                    }
                }
                catch (Exception ex1)
                {
                    // If the dequeue throws, model becomes null and this call goes on as if the
                    // queue were empty. The error is logged only when bDetailLog is on.
                    model = null;
                    if (Model.PubVal.bDetailLog)
                    {
                        CR.CR.WriteToTxtFileRead(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****ModelNode-：" + ex1.Message + "\r\n" + ex1.StackTrace);
                    }
                }

                //纸类优先
                if (bPaperBill[iPaperIndex])
                {

                    // The paper scan always gets Flag 1 and uses iPaperIndex as both modulus and
                    // channel index.
                    cCardNO = sPaperScan;
                    modulus = iPaperIndex;
                    iIndex = iPaperIndex;
                    Flag = 1;
                }
                else if (bScondCard[bScondmodus])
                {
                    // An empty stored number leaves cCardNO empty, but the channel, Flag and slot
                    // clearing still apply.
                    if (strCardNos[bScondmodus] != "")
                    {
                        cCardNO = strCardNos[bScondmodus];
                    }
                    modulus = bScondmodus;
                    iIndex = bScondmodus;
                    Flag = Model.PubVal.Channels[bScondmodus].iInOut;
                    // The channel's stored card numbers are cleared after use so the next call
                    // does not read the same card again.
                    strCardNos[bScondmodus] = "";
                    CardNoNo[bScondmodus] = "";
                }
                else if (bDzBill[iDzIndex])
                {
                    // The Dz scan takes the pending sDzScan value and the channel's iInOut as
                    // Flag.
                    cCardNO = sDzScan;
                    modulus = iDzIndex;
                    iIndex = iDzIndex;
                    Flag = Model.PubVal.Channels[iDzIndex].iInOut;
                }
                else if (model != null)
                {
                    if (Model.PubVal.bDetailLog)
                    {
                        CR.CR.WriteToTxtFile(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****接收到队列信息----车牌号码：" + model.strCPH);
                    }

                    //模拟二维码识别函数
                    bool bSuccess = false;
                    // A null strQRCode becomes an empty cQRCode.
                    if (model.strQRCode == null)
                    {
                        cQRCode = "";
                    }
                    else
                    {
                        cQRCode = model.strQRCode;
                    }
                    // The node's flow number is stored in the slot of its channel, with null
                    // stored as "".
                    FlowNumber[model.iDzIndex] = (model.FlowNumber == null ? "" : model.FlowNumber);
                    // DZChePaiShiBieQ is given the node's channel, files and strCPH. If it returns
                    // false this call ends without running GetReadCard.
                    bSuccess = DZChePaiShiBieQ(model.iDzIndex, model.strFile, model.strFileJpg, model.strCPH);
                    if (bSuccess)
                    {
                        strReadPicFile[model.iDzIndex] = model.strFile;
                        strReadPicFileJpg[model.iDzIndex] = model.strFileJpg;
                        // On success the card number comes from sDzScan, which is cleared right
                        // after so it is not read again. bReadAuto is set only on this queued-node
                        // path.
                        cCardNO = sDzScan;
                        modulus = model.iDzIndex;
                        iIndex = model.iDzIndex;
                        Flag = Model.PubVal.Channels[iIndex].iInOut;
                        sDzScan = "";
                        bReadAuto = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // With no pending source, records are read only when bIsKZB is on and strKZJ
                    // is "1"; otherwise the call returns without running GetReadCard.
                    if (Model.PubVal.bIsKZB && Model.PubVal.strKZJ == "1")
                    {
                        if (!ReadCardsRecord())
                        {
                            // When ReadCardsRecord fails, btnExit is re-enabled through a
                            // synchronous Invoke on the UI thread before returning.
                            this.Invoke(new EventHandler((Object s, EventArgs es) =>
                            {
                                btnExit.Enabled = true;
                            }));
                            return;
                        }
                        // ZdtStart records when the last successful record read ended.
                        ZdtStart = DateTime.Now;
                    }
                    else
                    {
                        return;
                    }
                }

                // GetReadCard runs through a synchronous Invoke, so the polling thread waits for
                // it before its next sleep. This happens only when ReadCard is called off the UI
                // thread.
                if (this.InvokeRequired)
                {
                    ReadCardHandler tsHandler = new ReadCardHandler(GetReadCard);
                    this.Invoke(tsHandler);

                }

            }
            catch (Exception ex)
            {
                // Any exception in the call is logged only when bDetailLog is on; otherwise it is
                // ignored.
                if (Model.PubVal.bDetailLog)
                {
                    CR.CR.WriteToTxtFileRead(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "****ReadCard-：" + ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }
    }
}
