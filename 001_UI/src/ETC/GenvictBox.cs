/*
 * Drives an ETC lane unit over a TCP socket with binary frames made of a 0x55 0xAA header, a
 * sequence byte, a little-endian two-byte length, a command type, the data and an XOR check byte.
 * OnDataReceived parses every buffered frame and passes its data to OnCmdResult, keyed by the
 * decimal text of the type code. It also answers heartbeats and deduction results itself.
 * WaitForPlateNO and Deduction run on the caller's thread: they send a command, then call
 * SendAndWaitResult with the same decimal text (0xF2.ToString() is "242") and block until a
 * matching reply arrives or the timeout ends. All outgoing frames draw their sequence byte from
 * the one counter in GetNextSN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using System.Net.Sockets;
using BLL;


namespace UI.ETC
{
    /// <summary>
    /// ETC控制器（峻测通用黑盒）
    /// </summary>
    public class GenvictBox : ETCTollmanBase
    {
        /// <summary>
        /// Forwards the connection and lane settings to the base class together with a fixed value
        /// of 15.
        /// </summary>
        public GenvictBox(string host, int port, bool isOut, int laneId)
            : base(host, port, isOut, laneId, 15)
        {
        }

        #region 通讯协议

        /// <summary>
        /// Drains every frame currently buffered on the socket. A frame is found by scanning for
        /// 0x55 followed by 0xAA, so stray bytes before a header are skipped. Any read that hits
        /// end of stream, or returns fewer bytes than a field needs, ends the loop and drops that
        /// partial frame.
        /// </summary>
        protected override void OnDataReceived()
        {
            byte reqNO = 0x00;
            byte cmdTypeCode = 0x00;
            byte[] cmdData = null;
            byte[] netData = null;
            // A new NetworkStream wraps the shared socket on each call, and the one-second
            // timeouts bound how long a read blocks on a half-arrived frame. With this constructor
            // the stream does not own the socket, so disposing it in finally leaves the connection
            // open.
            var stream = new NetworkStream(this.client) { ReadTimeout = 1000, WriteTimeout = 1000 };

            try
            {
                while (stream.DataAvailable)
                {
                    var temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    if (temp != 0x55)
                        continue;
                    // A 0x55 that is not followed by 0xAA is dropped, and the scan resumes after
                    // the second byte read.
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    if (temp != 0xAA)
                        continue;
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    reqNO = (byte)temp;
                    netData = new byte[2];
                    // The two length bytes may arrive in separate TCP reads, so a one-byte first
                    // read is completed with a second read of the missing byte.
                    temp = stream.Read(netData, 0, netData.Length);
                    if (temp == 1)
                        temp += stream.Read(netData, 1, 1);
                    if (temp < 2)
                        break;
                    // The length is little-endian: bytes 0x36 0x00 give 54 data bytes.
                    var cmdLength = (ushort)(netData[0] | (netData[1] << 8));
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    cmdTypeCode = (byte)temp;
                    // A zero length gives an empty, non-null array, so handlers must check the
                    // length before indexing.
                    cmdData = new byte[cmdLength];
                    temp = 0;
                    int n;
                    // One Read may return fewer bytes than requested, so this repeats until the
                    // data is complete. A Read of 0 stops it early, and the frame is abandoned
                    // below.
                    while (temp < cmdLength && (n = stream.Read(cmdData, temp, cmdData.Length - temp)) > 0)
                        temp += n;
                    if (temp < cmdLength)
                        break;
                    // The trailing XOR byte is consumed so that the next scan starts after this
                    // frame.
                    temp = stream.ReadByte();
                    if (temp < 0)
                        break;
                    var xorData = (byte)temp;

                    // OnCmdResult runs before the switch, so codes with no handler case, such as
                    // 0xF1 and 0xE6, still reach a waiting SendAndWaitResult. 0xF1 is passed as
                    // "241".
                    this.OnCmdResult(cmdTypeCode.ToString(), cmdData);

                    switch (cmdTypeCode)
                    {
                        // Heartbeats (0xF0) and deduction results (0xF2) are acknowledged here, on
                        // the receive path.
                        case 0xF0: this.OnHeartbeat(cmdData, reqNO); break;
                        case 0xF1: break;
                        case 0xF2: this.OnDeductionSucceeded(cmdData, reqNO); break;
                        case 0xF5: break;
                        case 0xE6: break;
                        case 0xF3: break;
                        case 0xF4: break;
                    }
                }
            }
            finally
            {
                if (stream != null) ((IDisposable)stream).Dispose();
            }
        }

        /// <summary>
        /// Stamps LastHeartbeatTime and answers with a 0xE0 frame that carries the current Unix
        /// time. The reply takes a fresh number from GetNextSN rather than echoing the received SN.
        /// </summary>
        protected void OnHeartbeat(byte[] recData, byte SN)
        {
            this.LastHeartbeatTime = DateTime.Now;

            var unixTime = GetUnixTime();
            // 2 header + 1 SN + 2 length + 2 type + 4 time + 1 response code + 1 XOR = 13 bytes.
            byte[] bufSend = new byte[2 + 1/*流水号*/ + 2/*命令包长度*/ + 2/*命令类型码*/ + 4/*Unix时间*/ + 1 + 1/*XOR*/];
            // 起始符
            bufSend[0] = 0x55;
            bufSend[1] = 0xAA;
            // SN
            bufSend[2] = GetNextSN();
            // 命令包长度
            bufSend[3] = 6;
            bufSend[4] = 0;
            // 命令类型码
            bufSend[5] = 0xE0;
            bufSend[6] = 0x00;
            // Unix时间
            bufSend[7] = (byte)(unixTime);
            bufSend[8] = (byte)(unixTime >> 8);
            bufSend[9] = (byte)(unixTime >> 16);
            bufSend[10] = (byte)(unixTime >> 24);
            // 响应码
            bufSend[11] = 0x00;
            // 校验位
            bufSend[bufSend.Length - 1] = GetXOR(bufSend, 2, bufSend.Length - 1);

            // Sent straight on the socket rather than through SendAndWaitResult, because no answer
            // is expected. The checksum was filled last, after every other byte was in place.
            this.client.Send(bufSend);
        }

        /// <summary>
        /// Sends command 0xC6 with flag 1 and waits up to timeout for a 0xE6 reply. Any reply with
        /// at least one byte counts as success, and its content is not checked. WaitForPlateNO
        /// calls this before every read attempt.
        /// </summary>
        protected bool EnableReadCard(int timeout = 1000)
        {
            // 9 bytes in total: the header, SN, length 1, a single type byte, the enable flag and
            // the XOR.
            byte[] bufSend = new byte[2 + 1/*流水号*/ + 2/*命令包长度*/ + 1/*命令类型码*/ + 1/*有或无*/ + 1/*XOR*/];
            // 起始符
            bufSend[0] = 0x55;
            bufSend[1] = 0xAA;
            // SN
            bufSend[2] = GetNextSN();
            // 命令包长度
            bufSend[3] = 1;
            bufSend[4] = 0;
            // 命令类型码
            bufSend[5] = 0xC6;
            // 1使能，0关闭
            bufSend[6] = 0x01;
            // 校验位
            bufSend[bufSend.Length - 1] = GetXOR(bufSend, 2, bufSend.Length - 1);

            // The wait key is the decimal text of 0xE6, which is "230".
            var ret = SendAndWaitResult(bufSend, 0xE6.ToString(), timeout);

            return ret != null && ret.Length >= 1 ? true : false;
        }

        /// <summary>
        /// Builds a 61-byte 0xE1 frame from a received card record. recData bytes 1-5 go to frame
        /// bytes 7-11, the 12 bytes at offset 14 go to 12-23, and the 8 bytes at offset 6 go to
        /// 24-31. The current time goes to both 40 and 56. recData must hold at least 26 bytes or
        /// Array.Copy throws. Frame bytes not set here stay zero.
        /// </summary>
        protected void OnETCInfo(byte[] recData, byte SN)
        {
            // cmdData = plateNo, plate color, User card SN, ExtDocVersion, ProID, TollInterval, Applicationflag,
            //           1               1      8            1             4      2             1
            //           LaneMode, ReleaseMode, maintainmarkets, deviceMark, authenticationCarriagenumber,
            //           1         1             1               1          12                          
            //           wasteCarDate   isempty
            //           4              1
            //= 47

            byte[] bufTemp;
            // 2+1+2+1+2+52+1 = 61 bytes, so the last data offset used, 59, still sits before the
            // XOR at 60.
            byte[] bufSend = new byte[2 + 1/*流水号*/ + 2/*命令包长度*/ + 1/*数据域长度*/  + 2/*命令类型码*/ + 52 + 1/*XOR*/];
            // 起始符
            bufSend[0] = 0x55;
            bufSend[1] = 0xAA;
            // SN
            bufSend[2] = GetNextSN();
            // 命令包长度
            bufSend[3] = 54;
            bufSend[4] = 0;
            // 命令类型码
            bufSend[5] = 0xE1;
            bufSend[6] = 0x00;
            // Unix时间
            Array.Copy(recData, 1, bufSend, 7, 4);           

            bufSend[11] = recData[5];

            // 车牌号码，后面要替换
            Array.Copy(recData, 14, bufSend, 12, 12);
            // 用户卡号
            Array.Copy(recData, 6, bufSend, 24, 8);

            // 入口时间
            bufTemp = BitConverter.GetBytes(GetUnixTime(DateTime.Now));
            // BitConverter writes in machine byte order, which is little-endian on common
            // platforms and so matches the hand-built fields.
            Array.Copy(bufTemp, 0, bufSend, 40, 4);
            // 出口时间
            bufTemp = BitConverter.GetBytes(GetUnixTime(DateTime.Now));
            Array.Copy(bufTemp, 0, bufSend, 56, 4);

            // 校验位
            bufSend[bufSend.Length - 1] = GetXOR(bufSend, 2, bufSend.Length - 1);

            client.Send(bufSend);
        }

        /// <summary>
        /// Acknowledges a 0xF2 deduction result with a 28-byte 0xE2 frame. The frame is 7 header
        /// bytes, the 8 result bytes at 38-45, the 12 at 26-37, and the XOR. Data shorter than 46
        /// bytes is ignored, which keeps the highest index read, 45, in range.
        /// </summary>
        protected void OnDeductionSucceeded(byte[] recData, byte SN)
        {
            if (recData == null || recData.Length < 46)
                return;

            var outList = new List<byte>();
            outList.Add(0x55);
            outList.Add(0xAA);
            outList.Add(GetNextSN());
            outList.Add(21);
            outList.Add(0);
            outList.Add(0xE2);
            outList.Add(0x00);
            for (int i = 0; i < 8; i++)
            {
                outList.Add(recData[38 + i]);
            }
            for (int i = 0; i < 12; i++)
            {
                outList.Add(recData[26 + i]);
            }
            // Placeholder byte that becomes the checksum once the list is turned into an array.
            outList.Add(0x00);
            var bufSend = outList.ToArray();
            bufSend[bufSend.Length - 1] = GetXOR(bufSend, 2, bufSend.Length - 1);
            client.Send(bufSend);
        }

        /// <summary>
        /// Serialises cmdParam to JSON and prefixes its UTF-8 bytes with a big-endian two-byte
        /// length; 300 bytes gives 0x01 0x2C. The result goes out through SendAndWaitResult.
        /// Without WaitCmdTypeCode it returns null after sending. Otherwise it returns the reply
        /// decoded as UTF-8, or null if none came.
        /// </summary>
        protected string SendCommand(object cmdParam, int timeout = 3000, string WaitCmdTypeCode = null)
        {
            var cmdString_send = ToJson(cmdParam);
            string cmdString_recv;

            var buf = Encoding.UTF8.GetBytes(cmdString_send);
            var netBuf = new byte[2 + buf.Length];
            netBuf[0] = (byte)(buf.Length >> 8);
            netBuf[1] = (byte)buf.Length;
            Array.Copy(buf, 0, netBuf, 2, buf.Length);

            // The frame is sent even when no reply code is given; only the decoding step is
            // skipped then.
            buf = SendAndWaitResult(netBuf, WaitCmdTypeCode, timeout);
            if (string.IsNullOrWhiteSpace(WaitCmdTypeCode))
                return null;

            cmdString_recv = null;
            if (buf != null)
            {
                cmdString_recv = Encoding.UTF8.GetString(buf);
            }

            return cmdString_recv;
        }

        #endregion

        #region ETCTollmanBase 的接口实现

        /// <summary>
        /// 等待并读取车牌
        /// </summary>
        /// <param name="plateNO"></param>
        /// <param name="msTimeOut"></param>
        /// <param name="FaultTolerantCount">允许误差的车牌数字或字母数量</param>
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
            byte[] recData = null;
            string plateNo_Ack;
            var t0 = DateTime.Now;
            PlateInfoAck ret = new PlateInfoAck(plateNO) { IsSucceed = false, };

            // Retries until msTimeOut has passed. The deadline is checked only at the top of each
            // pass, and each wait may use the full msTimeOut, so one slow pass can run past it. A
            // failed EnableReadCard ends the search at once.
            while ((DateTime.Now - t0).TotalMilliseconds < msTimeOut)
            {
                // 指挥服务器有时会丢掉指令，可能是网络问题，
                // 这里每次查询车牌时都发一遍启用车牌读卡的指令（多余指令估计不会有问题）
                if (!this.EnableReadCard())
                    break;

                // Sends nothing and only waits for the next 0xF1 card record. Records under 48
                // bytes are dropped because the colour code read later sits at index 47.
                recData = SendAndWaitResult(null, 0xF1.ToString(), msTimeOut);
                if (recData != null && recData.Length < 48)
                    recData = null;

                // try again if no data
                if (recData == null || recData.Length == 0)
                {
                    // 指定的车牌为空，且没读到数据，返回吧
                    if (string.IsNullOrWhiteSpace(plateNO))
                        break;
                    // With a target plate, an empty read simply tries again until the deadline.
                    continue;
                }

                // 检查返回来的车牌是否符合
                if (string.IsNullOrWhiteSpace(plateNO))
                    break;

                // With no target plate, the first record is accepted without comparison. Otherwise
                // the 12 plate bytes at offset 14 are decoded as GB2312 and cut at the first null,
                // so padding does not count toward the length.
                plateNo_Ack = Encoding.GetEncoding("GB2312").GetString(recData, 14, 12);
                var plateEnd = plateNo_Ack.IndexOf('\0');
                if (plateEnd >= 0)
                    plateNo_Ack = plateNo_Ack.Substring(0, plateEnd);

                // Plates of a different length are rejected whatever FaultTolerantCount is.
                // Equal-length plates then count the positions that differ. Example: target AB1234
                // against a read of AB1284 gives errorCnt 1, which is accepted when
                // FaultTolerantCount is 1 or more.
                errorCnt = Math.Abs(plateNo_Ack.Length - plateNO.Length);
                if (errorCnt > 0)
                {
                    recData = null;
                    continue;
                }

                for (int i = 0; i < Math.Min(plateNO.Length, plateNo_Ack.Length); i++)
                {
                    if (plateNO[i] != plateNo_Ack[i])
                        errorCnt++;
                }

                // An accepted read leaves recData set, which is what the check after the loop uses
                // to tell success from failure.
                if (errorCnt <= FaultTolerantCount)
                    break;

                // 重置标志以便于继续查找
                recData = null;
            }
            // recData is null here after a timeout, a failed enable or a rejected final read, and
            // ret still has IsSucceed false.
            if (recData == null || recData.Length == 0)
                return ret;

            ret.IsSucceed = true;
            ret.OriginalData = recData;
            ret.PlateNO = Encoding.GetEncoding("GB2312").GetString(recData, 14, 12);
            // Colour codes 0-6 at index 47 map onto the enum, and any other value becomes Unknown.
            switch (recData[47])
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
        /// 扣费
        /// 由于速通驱动中入口数据是后续写卡的，所以在这里需要先读取入口数据
        /// </summary>
        /// <param name="chargeInfo"></param>
        /// <param name="msTimeOut"></param>
        /// <param name="FaultTolerantCount"></param>
        /// <returns></returns>
        public override DeductionAck Deduction(DeductionInfo chargeInfo, int msTimeOut = 5000, int FaultTolerantCount = 0)
        {
            ulong TransNO, TransNO_Ack;
            TransNO = TransNO_Ack = 0;

            DeductionAck ret;
            byte[] cardData = null;
            byte[] recData;
            byte[] bufSend = null;
            DateTime t0 = DateTime.Now;
            PlateInfoAck pi = null;
            t0 = DateTime.Now;

            // The ack is seeded by a JSON round trip of chargeInfo, so properties with matching
            // names carry over before any reply arrives.
            if (chargeInfo != null)
                ret = GetFromJson<DeductionAck>(ToJson(chargeInfo));
            else
                ret = new DeductionAck();

            // 扣费前先获取入口信息，以便前者使用
            pi = WaitForPlateNO(chargeInfo == null ? null : chargeInfo.PlateNO, msTimeOut, FaultTolerantCount);
            // The card record from WaitForPlateNO supplies most fields of the deduction frame, so
            // without a successful read the seeded ret is returned as is.
            if (pi == null || !pi.IsSucceed)
                return ret;
            // When the plate reading reports a correction, the change is logged and written back
            // into the caller's chargeInfo.
            if (chargeInfo != null && pi.IsPlateNOCorrected)
            {
                // 车牌纠正记录日志
                OptLogBLL.Instance.Add("ETC扣费纠正车牌", "原车牌: " + chargeInfo.PlateNO + ", 纠正后的车牌: " + pi.PlateNO);
                chargeInfo.PlateNO = pi.PlateNO;
            }
            cardData = pi.OriginalData;
            // At least 26 bytes are needed because card bytes up to index 25 are copied into the
            // frame.
            if (cardData == null || cardData.Length < 26)
                return ret;
            ret.OriginalCardData = pi.OriginalData;
            // With no chargeInfo the call only reads the card and returns its raw record in
            // OriginalCardData.
            if (chargeInfo == null)
                return ret;

            // 开始扣费
            bufSend = new byte[2 + 1/*流水号*/ + 2/*命令包长度*/ + 1/*数据域长度*/  + 2/*命令类型码*/ +
                                52 +
                                1/*XOR*/];
            // 起始符
            bufSend[0] = 0x55;
            bufSend[1] = 0xAA;
            // SN
            bufSend[2] = GetNextSN();
            // 命令包长度
            bufSend[3] = 54;
            bufSend[4] = 0;
            // 命令类型码
            bufSend[5] = 0xE1;
            bufSend[6] = 0x00;
            // 交易流水号
            bufSend[7] = cardData[1];
            // Frame bytes 7-11 take card bytes 1-5, the same mapping OnETCInfo uses. The card's 8
            // bytes at offset 6 later go to frame bytes 24-31.
            bufSend[8] = cardData[2];
            bufSend[9] = cardData[3];
            bufSend[10] = cardData[4];
            //transChargeType
            bufSend[11] = cardData[5];
            // 用户卡号
            Array.Copy(cardData, 14, bufSend, 12, bufSend.Length > 12 ? 12 : bufSend.Length);
            // POS机唯一标识
            Array.Copy(cardData, 6, bufSend, 24, 8);
            // origin info
            recData = BitConverter.GetBytes(ETCTollmanBase.GetUnixTime(chargeInfo.InTime));
            // Entry time goes at offset 40 as Unix seconds. The amounts follow as unsigned cents
            // at 44, 48 and 52, then the exit time at 56.
            Array.Copy(recData, 0, bufSend, 40, 4);
            // 本次通行费
            recData = BitConverter.GetBytes((uint)(chargeInfo.TotalAmount * 100));
            // The amounts are scaled to cents and truncated by the uint cast: TotalAmount 12.50
            // with PaidAmount 2.00 sends 1250, 200 and 1050.
            Array.Copy(recData, 0, bufSend, 44, 4);
            // 已收费金额
            recData = BitConverter.GetBytes((uint)(chargeInfo.PaidAmount * 100));
            Array.Copy(recData, 0, bufSend, 48, 4);
            // 待扣费金额
            recData = BitConverter.GetBytes((uint)((chargeInfo.TotalAmount - chargeInfo.PaidAmount) * 100));
            Array.Copy(recData, 0, bufSend, 52, 4);
            // 离开时间 T-UnixTime
            recData = BitConverter.GetBytes(ETCTollmanBase.GetUnixTime(chargeInfo.OutTime));
            Array.Copy(recData, 0, bufSend, 56, 4);
            // 校验位
            bufSend[bufSend.Length - 1] = GetXOR(bufSend, 2, bufSend.Length - 1);

            // 请速通黑板引擎开始扣费
            ThreadPool.QueueUserWorkItem(obj =>
            {
                // The send runs on a pool thread, so this thread goes straight into the wait loop
                // below for the 0xF2 result.
                SendDataWithoutLock(bufSend);
            });

            // 比对卡号，避免异步问题会导致接收到老的指令反馈
            while ((DateTime.Now - t0).TotalMilliseconds < msTimeOut)
            {
                // 交易流水号
                recData = SendAndWaitResult(null, 0xF2.ToString(), msTimeOut);

                // try again if data wrong.
                if (recData == null || recData.Length < 54)
                    continue;
                // A result is accepted only when its 8 bytes at offset 38 equal the card's 8 bytes
                // at offset 6, which the frame carried at 24-31. Results for an earlier vehicle
                // are skipped and the wait repeats. Results under 54 bytes are skipped because
                // fields up to offset 53 are read.
                TransNO = BitConverter.ToUInt64(cardData, 6);
                TransNO_Ack = BitConverter.ToUInt64(recData, 38);
                if (TransNO_Ack == TransNO)
                    break;
            }

            // 避免出现扣费指令响应延迟的问题
            if (TransNO_Ack != TransNO || TransNO_Ack == 0)
                return ret;

            // A number of zero counts as failure even when it matches. The amount is read in cents
            // from offset 46 (1050 becomes 10.5), the number from 38, and the time in Unix seconds
            // from 50.
            ret.IsSucceed = true;
            ret.OriginalData = recData;
            ret.TransAmount = (decimal)BitConverter.ToUInt32(recData, 46) / 100;
            ret.TransNO = BitConverter.ToUInt64(recData, 38).ToString();
            ret.TransTime = ETCTollmanBase.GetDateTimeFromUnitTime(BitConverter.ToUInt32(recData, 50));
            return ret;
        }
        #endregion

        #region 基础功能

        /// <summary>
        /// Sequence counter shared by every outgoing frame. It starts at 0, so the first frame gets
        /// 1.
        /// </summary>
        private byte CurrentSN = 0x00;
        /// <summary>
        /// Hands out 1 to 0x7F in turn: after 0x7F the increment reaches 0x80 and wraps to 1, so 0
        /// is never returned again.
        /// </summary>
        private byte GetNextSN()
        {
            CurrentSN++;
            if (CurrentSN >= 0x80)
                CurrentSN = 0x01;
            return CurrentSN;
        }

        protected class PlateInfoStruct
        {
            protected string _plateNo;
            public string laneId { get; set; }
            public string sType { get; set; }
            public string rCode { get; set; }
            public string vehplateColor { get; set; }
            public string vehplateNo
            {
                get { return _plateNo; }
                // Blank or null input is stored as empty text, and the value is cut at the first
                // null character, so "AB1234\0\0" becomes "AB1234". A null at position 0 is kept,
                // because the check is greater than 0.
                set { _plateNo = string.IsNullOrWhiteSpace(value) ? "" : (value.IndexOf('\0') > 0 ? value.Substring(0, value.IndexOf('\0')) : value); }
            }
        }
        protected class SuTongDeductionStruct
        {
            public string laneId { get; set; }
            /// <summary>
            /// sType always reads "9001" and the setter discards any value, so deserialising this
            /// shape cannot change it.
            /// </summary>
            public string sType { get { return "9001"; } set { } }
            public string tType { get; set; }
            public string paySerialNo { get; set; }
            public decimal transAmount { get; set; }
            public string vehplateColor { get; set; }
            public string vehplateNo { get; set; }
            public string parkTime { get; set; }
            public string enterTime { get; set; }
            public string leaveTime { get; set; }
            public string exitOrderNo { get; set; }
            public string file2 { get; set; }
            public string file3 { get; set; }
            public string file4 { get; set; }
            public string file5 { get; set; }
        }
        protected class SuTongDeductionAckStruct
        {
            public string laneId { get; set; }
            public string sType { get; set; }
            public string rCode { get; set; }
            public string paySerialNo { get; set; }
            public string exitOrderNo { get; set; }
            public decimal transAmount { get; set; }
            public string chargingType { get; set; }
            public string transTime { get; set; }
            public string cardChipNo { get; set; }
            public string terminalId { get; set; }
            public string psamId { get; set; }
            public string cardSerialNo { get; set; }
            public string psamSerialNo { get; set; }
            public string cardRnd { get; set; }
            public string tac { get; set; }
            public string cardNetNo { get; set; }
            public string transBeforeBalance { get; set; }
            public string balance { get; set; }
            public string transType { get; set; }
            public string cardType { get; set; }
            public string deviceType { get; set; }
            public string deviceNo { get; set; }
            public string originalTransInfo { get; set; }
            public string remark { get; set; }
            public string payType { get; set; }
            public string obuId { get; set; }
            public string vehicleType { get; set; }
            public string algorithmType { get; set; }
            public string issuerIdentifier { get; set; }
            public string serialNumber { get; set; }
        }
        protected class SuTongCommandBase
        {
            public string sType { get; set; }
        }
        #endregion

    }
}
