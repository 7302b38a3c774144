/*
 * Builds and sends UDP frames to payment machines on port 1005 over one shared BUdp socket held in
 * QRCodeBUdp. That socket must be assigned before either send method runs, or both throw. The hex
 * helpers turn a hex string payload into raw bytes for SendData, and every sent frame is logged
 * through CR.SendReviceLog.
 */
using SYBEVAN;
using log4net;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace UI.CR
{
    public static class UDPSL
    {
        /// <summary>
        /// Shared socket used by both send methods; SendVoice checks it for null before forwarding
        /// QR data.
        /// </summary>
        public static BUdp QRCodeBUdp;
        #region 数组
        /// <summary>
        /// 根据字符串得到byte[]
        /// </summary>
        /// <param name="str">要解析的字符串</param>
        /// <returns></returns>
        public static byte[] GetArray(string str)
        {
            string[] pairs = Getstring(str);
            byte[] bytes = new byte[pairs.Length];
            for (int i = 0; i < pairs.Length; i++)
            {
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
            for (int i = 0; i < str.Length / 2; i++)
            {
                string pair = str.Substring(i * 2, 2);
                pairs.Add(pair);
            }
            string re = string.Join(",", pairs.ToArray()); //数组元素合并成字符串
            return re.Split(',');                        //字符串分割成数组
        }
        #endregion
        #region Udp监听收
        /// <summary>
        /// 创建收发监听实例，初始化时使用
        /// </summary>
        public static IPEndPoint _local = new IPEndPoint(IPAddress.Any, 9007);

        /// <summary>
        /// 接收消息的线程
        /// </summary>
        public static Thread _receiveThread = null;

        /// <summary>
        /// 是够退出接收UPD信息线程
        /// </summary>
        public static bool bAlreadyExit = true;

        /// <summary>
        /// 标识结束线程后发送Exit UDP消息
        /// </summary>
        public static bool bExitThreadFalg = false;

        #endregion

        #region UDP收发数据
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="Flag">标识</param>
        public static void SendData(string SendIP, int Flag, string datas,bool isDefault=false)
        {
            // Both send methods refuse to run until the shared socket is set, and throw instead.
            if (QRCodeBUdp == null)
            {
                throw new Exception("UDP服务未初始化");
            }
            byte[] send = new byte[8];                  //或者你的协议有多长
            byte[] payload = new byte[10];
            // Only flag 2 carries a payload, parsed from hex; flags 0 and 1 send the 8-byte header
            // alone.
            if (Flag == 2)
            {
                payload = GetArray(datas);
                send = new byte[payload.Length + 8];
            }
            send[0] = 0xA5;
            send[1] = 0;
            send[2] = 0;
            send[3] = 61;
            send[4] = 61;
            send[5] = 0x01;
            send[6] = 0x01;
            if (Flag == 0)
            {
                send[7] = 0xD1;   //数据库同步
            }
            else if (Flag == 1)
            {
                send[7] = 0xE1;//控制栏杆机 
            }
            else
            {
                // Bytes 5 and 6 hold payload length plus one for the command byte; for example,
                // "0A0B" gives a payload of 2 bytes, the value 3 here, and a 10-byte frame.
                send[5] = Convert.ToByte(payload.Length+1);
                send[6] = Convert.ToByte(payload.Length+1);
                send[7] = 0x69;
                for (int i = 8; i < payload.Length+8; i++)
                {
                    send[i] = payload[i-8];
                }
            }
            // isDefault runs last, so it overrides the command byte chosen by any flag, while the
            // length bytes stay as set.
            if (isDefault)
            {
                send[7] = 0x01;
            }
            // IPAddress.Parse throws FormatException on a malformed address, before anything is
            // sent.
            IPAddress ipaddress = IPAddress.Parse(SendIP);  //如：192.168.1.104
            int port = 1005;
            QRCodeBUdp.Send(send, new IPEndPoint(ipaddress, port));

            CR.SendReviceLog("发送到缴费机【" + ipaddress + ":" + port + "】数据：" + CR.ByteArrayToString(send), "PaymentMachine_");
        }
        /// <summary>
        /// 发送回复数据
        /// </summary>
        public static void SendReturnData(string SendIP, byte[] datas)
        {
            if (QRCodeBUdp == null)
            {
                throw new Exception("UDP服务未初始化");
            }
            byte[] send = new byte[8];                  //或者你的协议有多长
            byte[] payload = new byte[10];
            payload = datas;
            // The reply frame is a fixed three-byte header followed by datas copied unchanged, so
            // 4 data bytes give a 7-byte frame.
            send = new byte[payload.Length + 3];
            send[0] = 0xB5;
            send[1] = 0x30;
            send[2] = 0x30; 
            
            for (int i = 3; i < payload.Length + 3; i++)
            {
                send[i] = payload[i - 3];
            }
            IPAddress ipaddress = IPAddress.Parse(SendIP);  //如：192.168.1.104
            int port = 1005;
            QRCodeBUdp.Send(send, new IPEndPoint(ipaddress, port));
            CR.SendReviceLog("发送到缴费机【" + ipaddress + ":" + port + "】数据：" + CR.ByteArrayToString(send), "PaymentMachine_");
        }
        #endregion
    }
}
