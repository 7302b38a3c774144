/*
 * Drives an ETC roadside unit over TCP with frames that begin 0xFF 0xFF and end with a single 0xFF
 * byte; inside a received body, 0xFE escapes stand in for 0xFF. When the link comes online it
 * sends a logon command, and Stop sends a logoff before the base shuts down. Logon and logoff
 * replies switch isLoggedOn and raise LoginStatusChanged. OnDataReceived unescapes each frame and
 * passes its body to OnCmdResult under the decimal text of the two-byte code, which is the key
 * SendAndWaitResult waits on. WaitForPlateNO repeatedly triggers a read through WaitForPlateNumber
 * and compares each plate against the expected one.
 */
using BLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace UI.ETC
{
    /// <summary>
    /// ETC控制器
    /// </summary>
    public class RSU_LHHC : ETCTollmanBase
    {
        public RSU_LHHC(string host, int port, bool isOut, int laneId)
            : base(host, port, isOut, laneId, 15)
        {
        }

        #region 重载的属性和方法
        /// <summary>
        /// Logs on each time the link comes online, after the base has handled the change. A send
        /// failure only clears isLoggedOn and prints to the console; it is not rethrown.
        /// </summary>
        protected override void OnConnectionChanged(bool oldOnline, bool newOnline)
        {
            base.OnConnectionChanged(oldOnline, newOnline);
            if (newOnline)
            {
                // 登陆ETC
                var unixTime = GetUnixTime();
                // 11 bytes in total: FF FF, the fixed bytes 13 EA, code D7, four time bytes, the
                // XOR and the FF end marker.
                byte[] bufSend = new byte[2 + 2/*命令包长度*/ + 1/*命令类型码*/ + 4/*Unix时间*/ + 1/*XOR*/ + 1];
                // 起始符
                bufSend[0] = 0xFF;
                bufSend[1] = 0xFF;
                // 命令包长度
                bufSend[2] = 0x13;
                bufSend[3] = 0xEA;
                // 命令类型码
                bufSend[4] = 0xD7;
                // Unix时间
                bufSend[5] = (byte)(unixTime >> 24);
                bufSend[6] = (byte)(unixTime >> 16);
                bufSend[7] = (byte)(unixTime >> 8);
                bufSend[8] = (byte)(unixTime);
                // 校验位
                bufSend[9] = GetXOR(bufSend, 2, bufSend.Length - 2);
                // End
                bufSend[10] = 0xFF;

                try
                {
                    this.SendData(bufSend);
                }
                catch (Exception ex)
                {
                    this.isLoggedOn = false;
                    Console.WriteLine("登陆ETC异常: " + ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Sends the D8 logoff while the connection is still open, and only then calls base.Stop. A
        /// failed send is printed and shutdown carries on.
        /// </summary>
        public override void Stop()
        {
            // 登出ETC
            byte[] bufSend = new byte[2 + 2/*命令包长度*/ + 1/*命令类型码*/ + 1/*XOR*/ + 1];
            // 起始符
            bufSend[0] = 0xFF;
            bufSend[1] = 0xFF;
            // 命令包长度
            bufSend[2] = 0x13;
            bufSend[3] = 0xEA;
            // 命令类型码
            bufSend[4] = 0xD8;
            // 校验位
            bufSend[5] = GetXOR(bufSend, 2, bufSend.Length - 2);
            // End
            bufSend[6] = 0xFF;

            try
            {
                this.SendData(bufSend);
            }
            catch (Exception ex)
            {
                this.isLoggedOn = false;
                Console.WriteLine("登出ETC异常: " + ex.Message + "\r\n" + ex.StackTrace);
            }

            base.Stop();
        }

        /// <summary>
        /// LoginStatusChanged
        /// </summary>
        public event Action<IocpClient, bool, bool> LoginStatusChanged;

        /// <summary>
        /// A reply whose first byte is 0x00 marks a successful logon. The event fires only on a
        /// change from logged off, with false then true, and before the flag is set. A failed or
        /// empty reply leaves the state unchanged.
        /// </summary>
        private void OnLogonAck(byte[] data, byte SN)
        {
            bool isOK = false;
            if (data == null || data.Length < 1)
                isOK = false;
            else
                isOK = (data[0] == 0x00);
            if (isOK)
            {
                if (!this.isLoggedOn)
                {
                    this.OnLoginStatusChanged(this.isLoggedOn, true);
                    this.isLoggedOn = true;
                }
            }
        }

        /// <summary>
        /// Mirror of OnLogonAck: a 0x00 reply raises the event with true then false, but only while
        /// logged on.
        /// </summary>
        private void OnLogoffAck(byte[] data, byte SN)
        {
            bool isOK = false;
            if (data == null || data.Length < 1)
                isOK = false;
            else
                isOK = (data[0] == 0x00);

            if (isOK)
            {
                if (this.isLoggedOn)
                {
                    this.OnLoginStatusChanged(this.isLoggedOn, false);
                    this.isLoggedOn = false;
                }
            }
        }

        /// <summary>
        /// Raises LoginStatusChanged with this instance as the sender. Nothing happens when no
        /// handler is attached.
        /// </summary>
        protected virtual void OnLoginStatusChanged(bool oldOnline, bool newOnline)
        {
            if (LoginStatusChanged != null)
                LoginStatusChanged(this, oldOnline, newOnline);
        }

        /// <summary>
        /// Reads every frame buffered on the socket: the FF FF header, SN, the code's high and low
        /// bytes, then body bytes up to the next 0xFF. The last body byte is the XOR check and is
        /// split off, and the rest is unescaped before dispatch.
        /// </summary>
        protected override void OnDataReceived()
        {
            byte SN = 0x00;
            byte HT = 0x00;
            byte LT = 0x00;
            byte XOR = 0x00;
            byte[] recData = null;
            var stream = new NetworkStream(this.client) { ReadTimeout = 1000, WriteTimeout = 1000 };

            int temp;

            try
            {
                while (stream.DataAvailable)
                {

                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    if (temp != 0xFF)
                        continue;
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    if (temp != 0xFF)
                        continue;
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    SN = (byte)temp;
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    HT = (byte)temp;
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    LT = (byte)temp;

                    List<byte> recList = new List<byte>();
                    // The body ends at the first raw 0xFF or at end of stream, so a literal 0xFF
                    // can only appear in its escaped form.
                    while (true)
                    {
                        temp = stream.ReadByte();
                        if (temp == 0xFF || temp < 0)
                            break;
                        recList.Add((byte)temp);
                    }
                    if (recList.Count > 0)
                    {
                        XOR = recList[recList.Count - 1];
                        recList.RemoveAt(recList.Count - 1);
                    }
                    // Decode
                    for (int i = recList.Count - 2; i >= 0; i--)
                    {
                        // Escapes are undone from the end backward, so a removal never shifts a
                        // pair not yet visited. FE 00 becomes FE and FE 01 becomes FF, so 12 FE 01
                        // 34 decodes to 12 FF 34. Any other byte after FE is left as it is.
                        if (recList[i] != 0xFE)
                            continue;
                        switch (recList[i + 1])
                        {
                            case 0x00:
                                recList.RemoveAt(i + 1);
                                break;
                            case 0x01:
                                recList[i] = 0xFF;
                                recList.RemoveAt(i + 1);
                                break;
                        }
                    }
                    // An empty body becomes null, so handlers and waiters must accept null.
                    recData = (recList != null && recList.Count > 0) ? recList.ToArray() : null;
                    // The wait key is the decimal text of the 16-bit code: FA DA forms 0xFADA and
                    // is passed as "64218", the same text as 0xFADA.ToString(). The switch below
                    // matches the hex form instead.
                    this.OnCmdResult(((HT << 8) | LT).ToString(), recData);
                    switch (HT.ToString("X2") + LT.ToString("X2"))
                    {
                        case "FAD7": this.OnLogonAck(recData, SN); break;
                        case "FAD8": this.OnLogoffAck(recData, SN); break;
                        case "FADA": this.OnETCInfo(recData, SN); break;
                        case "FBD8": this.OnHeartbeat(recData, SN); break;
                        // FAD3 and FAD4 need no handler here; FAD3 still reaches EnableReadCard's
                        // wait through OnCmdResult above.
                        case "FAD3": break;
                        case "FAD4": break;
                        default:
                            Console.WriteLine("未知指令:" + HT.ToString("X2") + LT.ToString("X2"));
                            break;
                    }
                }
            }
            finally
            {
                if (stream != null) ((IDisposable)stream).Dispose();
            }
        }

        /// <summary>
        /// FBD8 heartbeats only refresh LastHeartbeatTime, and no reply is sent.
        /// </summary>
        protected void OnHeartbeat(byte[] recData, byte SN)
        {
            this.LastHeartbeatTime = DateTime.Now;
        }

        /// <summary>
        /// 启用车牌识别读卡
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        protected bool EnableReadCard(int timeout = 1000)
        {
            // 7 bytes in total: FF FF, 13 EA, code D3, the XOR and the FF end marker.
            byte[] bufSend = new byte[2 + 2/*命令包长度*/ + 1/*命令类型码*/ + 1/*XOR*/ + 1];
            // 起始符
            bufSend[0] = 0xFF;
            bufSend[1] = 0xFF;
            // 命令类型码
            bufSend[2] = 0x13;
            bufSend[3] = 0xEA;
            bufSend[4] = 0xD3;
            // 校验位
            bufSend[5] = GetXOR(bufSend, 2, bufSend.Length - 2);
            // End
            bufSend[6] = 0xFF;

            // Succeeds only if a FAD3 reply arrives within timeout and its first byte is 0x00.
            var recBuf = SendAndWaitResult(bufSend, 0xFAD3.ToString(), timeout);

            return recBuf != null && recBuf.Length >= 1 && recBuf[0] == 0x00;
        }

        protected void OnETCInfo(byte[] recData, byte SN)
        {
        }
        #endregion

        #region ETCTollmanBase 的接口实现

        /// <summary>
        /// Sends the same D3 frame as EnableReadCard but waits for the FADA plate record instead.
        /// It first restarts the connection if the socket is down or a stop was requested. Replies
        /// under 29 bytes give null. Otherwise the 12 GB2312 bytes at offset 13 are the plate, and
        /// the big-endian value at 27-28 is the colour code.
        /// </summary>
        protected PlateInfoAck WaitForPlateNumber(int timeout)
        {
            byte[] bufSend = new byte[2 + 2/*命令包长度*/ + 1/*命令类型码*/ + 1/*XOR*/ + 1];
            // 起始符
            bufSend[0] = 0xFF;
            bufSend[1] = 0xFF;
            // 命令包长度
            bufSend[2] = 0x13;
            bufSend[3] = 0xEA;
            // 命令类型码
            bufSend[4] = 0xD3;
            // 校验位
            bufSend[5] = GetXOR(bufSend, 2, bufSend.Length - 2);
            // End
            bufSend[6] = 0xFF;

            if (!(this.client != null && this.client.Connected) || this.ShouldStop)
                Start();

            byte[] recData = SendAndWaitResult(bufSend, 0xFADA.ToString(), timeout);

            if (recData == null || recData.Length < 29)
            {
                Console.WriteLine("WaitForPlateNumber 没有收到返回数据");
                return null;
            }

            var ret = new PlateInfoAck(null)
            {
                IsSucceed = true,
                OriginalData = recData,
                PlateNO = Encoding.GetEncoding("GB2312").GetString(recData, 13, 12),
            };
            // For example, bytes 00 04 give 4, GreenWhite, while 01 00 gives 256, which falls to
            // Unknown.
            switch ((recData[27] << 8) | recData[28])
            {
                default:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.Unknown;
                    break;
                case 0:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.Blue;
                    break;
                case 1:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.Yellow;
                    break;
                case 2:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.Black;
                    break;
                case 3:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.White;
                    break;
                case 4:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.GreenWhite;
                    break;
                case 5:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.GreenYellow;
                    break;
                case 6:
                    ret.PlateColor = PlateInfoAck.PlateColorEnum.Green;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 等待并读取车牌
        /// </summary>
        /// <param name="plateNO"></param>
        /// <param name="msTimeOut"></param>
        /// <param name="FaultTolerantCount"></param>
        /// <returns>数据域内容:   2车牌号状   2检测结果   12车牌号码   1车牌颜色（二进制、0：蓝色、1：黄色、2：黑色、3：白色、4：绿色）  2 两通方式  1作废标识（0：正常、1：作废）  4 作废时间  1 类型自定义
        /// 格式采用Unicode编码。
        /// 车牌号状：包含“车牌是否缺失”、“是否为检测车牌”和“厢式车是否为厢体”三个信息（二进制、采用ASC码）_
        /// 检测结果：S表示手机交易，E表示电信卡，T表示通华自带卡，有卡读卡成功返回卡的类型，无卡时则返回无。
        /// 车牌颜色：（二进制、0：蓝色、1：黄色、2：黑色、3：白色、4：绿色，5：双层绿，6：ETC专用绿底车牌)。
        /// 两通方式：0-未知，1-不通，2-单向通行，3-双向通行，4-单向超时，5-双向超时，6-单进，7-进出，9-其他。
        /// 作废标识：写卡后置，用于运营公司解决路费纠纷问题，发生该情况不属于程序逻辑问题，一切行为请运营公司自行解决。
        /// 作废时间：写卡后置，用于运营公司解决路费纠纷问题，发生该情况不属于程序逻辑问题，一切行为请运营公司自行解决。
        /// 类型自定义：写卡后置，用于运营公司解决路费纠纷问题，发生该情况不属于程序逻辑问题，一切行为请运营公司自行解决。
        /// </returns>
        public override PlateInfoAck WaitForPlateNO(string plateNO, int msTimeOut = 5000, int FaultTolerantCount = 0)
        {
            int errorCnt;
            string plateNo_Ack;
            var t0 = DateTime.Now;
            PlateInfoAck ret = new PlateInfoAck(plateNO) { IsSucceed = false, };
            // Each pass may wait the full msTimeOut, and the deadline is checked only between
            // passes. Missing, failed or blank reads are discarded and retried.
            while ((DateTime.Now - t0).TotalMilliseconds < msTimeOut)
            {
                ret = WaitForPlateNumber(msTimeOut);
                if (ret == null || !ret.IsSucceed || string.IsNullOrWhiteSpace(ret.PlateNO))
                {
                    ret = null;
                    continue;
                }
                else
                {
                    // OriginPlateNO keeps the expected plate on every reading that has a plate.
                    ret.OriginPlateNO = plateNO;
                }
                plateNo_Ack = ret.PlateNO;
                // The length must match exactly. Differing positions are then counted against
                // FaultTolerantCount, as in GenvictBox.
                errorCnt = Math.Abs(plateNo_Ack.Length - plateNO.Length);
                if (errorCnt > 0)
                {
                    ret = null;
                    continue;
                }
                for (int i = 0; i < Math.Min(plateNO.Length, plateNo_Ack.Length); i++)
                {
                    if (plateNO[i] != plateNo_Ack[i])
                        errorCnt++;
                }

                if (errorCnt <= FaultTolerantCount)
                    break;
                ret = null;
            }
            // After a timeout, ret is null if any pass ran, or the initial failed object if no
            // pass ran. Callers must therefore check for null as well as IsSucceed.
            if (ret == null || !ret.IsSucceed || string.IsNullOrWhiteSpace(ret.PlateNO))
            {
                return ret;
            }
            ret.IsSucceed = true;
            return ret;
        }
        #endregion

        #region 基础功能
        /// <summary>
        /// 登陆可用ETC
        /// </summary>
        private bool isLoggedOn = false;

        private byte CurrentSN = 0x00;
        /// <summary>
        /// Cycles through 1 to 0x7F and wraps to 1 after 0x7F, so 0 exists only before the first
        /// call.
        /// </summary>
        private byte GetNextSN()
        {
            CurrentSN++;
            if (CurrentSN >= 0x80)
                CurrentSN = 0x01;
            return CurrentSN;
        }
        #endregion

    }
}
