/*
 * Frames JSON payloads as byte packets for a TCP link and turns received packets back into model
 * objects. The three-argument constructor fills the fixed header, marker, direction and tail
 * bytes, plus a big-endian two-byte length. GetBytes then computes the XOR checksum and joins
 * every field. On receipt, GetPackage pulls the command, direction and payload out of a raw buffer
 * and rebuilds a package through the same constructor. ParsePackage decodes the payload as UTF-8
 * JSON into the model class for the command. Xor stays zero until GetBytes runs on the package.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Newtonsoft.Json;

namespace UI.TCPInterface
{
    /// <summary>
    /// Wire layout is head(2), command(2), direction(1), length(2), data(n), xor(1), end(2), so a
    /// frame is n + 10 bytes; each field is kept in its own array.
    /// </summary>
    public class TCPPackage
    {
        /// <summary>
        /// 包头标识 0xa5 0xa5
        /// </summary>
        public byte[] Head { get; private set; }
        /// <summary>
        /// 命令 0xab   0x00(心跳包) or 0x01(入场包) or 0x02(出厂包)
        /// </summary>
        public byte[] Command { get; private set; }

        /// <summary>
        /// 方向 0x01主机 or 0x02从机
        /// </summary>
        public byte[] Direction { get; private set; }

        /// <summary>
        /// 数据长度
        /// </summary>
        public byte[] DataLenth { get; private set; }
        /// <summary>
        /// json数据
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// 校验 xor:从数据长度开始到json数据结束
        /// </summary>
        public byte[] Xor { get; private set; }
        /// <summary>
        /// 包尾标识 0xff 0xff
        /// </summary>
        public byte[] End { get; private set; }


        /// <summary>
        /// 命令类型
        /// </summary>
        public TCPCommandType CommandType { get; private set; }
        /// <summary>
        /// 请求类型
        /// </summary>
        public DirectionType DirectionType { get; private set; }

        /// <summary>
        ///构建一个请求包,解析一个请求包
        /// </summary>
        public TCPPackage()
        {
            // Fixed-size fields are allocated here so the building constructor can write into them
            // by index; Data stays null until that constructor sets it.
            this.Head = new byte[2];
            this.Command = new byte[2];
            this.Direction = new byte[1];
            this.DataLenth = new byte[2];
            this.Xor = new byte[1];
            this.End = new byte[2];
        }

        /// <summary>
        /// 构建一个请求包
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="directionType">方向类型</param>
        /// <param name="data">数据</param>
        public TCPPackage(TCPCommandType commandType, DirectionType directionType, byte[] data) : this()
        {
            //包头
            this.Head[0] = 0xa5;
            this.Head[1] = 0xa5;
            //命令类型
            this.Command[0] = 0xab;
            // The second command byte carries the enum value, while the first is the constant 0xab
            // marker.
            this.Command[1] = (byte)commandType;
            //方向
            this.Direction[0] = (byte)directionType;
            //包尾
            this.End[0] = 0xff;
            this.End[1] = 0xff;

            this.CommandType = commandType;
            this.DirectionType = directionType;

            this.Data = data;
            // Convert.ToUInt16 throws OverflowException for payloads over 65535 bytes, and a null
            // data array throws NullReferenceException. Reversing BitConverter's output gives
            // big-endian order on a little-endian host: a 300-byte payload (0x012C) becomes 01 2C.
            var length = Convert.ToUInt16(this.Data.Length);
            this.DataLenth = Reverse(BitConverter.GetBytes(length)); //暂定长度
        }

        /// <summary>
        /// 反转
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Reverse(byte[] data)
        {
            // Returns null rather than an empty array for empty input; in this class it is only
            // given two-byte length arrays.
            if (data == null || data.Length == 0)
            {
                return null;
            }
            var list = new List<byte>();
            for (int i = data.Length - 1; i >= 0; i--)
            {
                list.Add(data[i]);
            }
            return list.ToArray();
        }

        /// <summary>
        /// 得到校验
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static byte GetXor(byte[] data)
        {

            // GetBytes always passes the two length bytes plus the payload, so its input reaches
            // the loop.
            if (data.Length < 2)
                return 0;
            // Example: length 00 02 with payload "{}" (7b 7d) gives 00^02^7b^7d = 0x04.
            byte c = data[0];
            for (int i = 1; i < data.Length; i++)
            {
                c ^= data[i];
            }
            return c;
        }

        /// <summary>
        /// 拼接数组
        /// </summary>
        /// <param name="tList"></param>
        /// <returns></returns>
        public static byte[] JoinBytes(List<byte[]> tList)
        {
            // Concatenates the arrays in list order; a null element makes the foreach throw, so
            // Data must be set before serializing.
            List<byte> list = new List<byte>();
            foreach (var t in tList)
            {
                foreach (var b in t)
                {
                    list.Add(b);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// 得到字节流数据
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static byte[] GetBytes(TCPPackage package)
        {
            // The checksum covers only the length and payload bytes. Writing it into package.Xor
            // changes the package passed in, and a second call recomputes the same value.
            var list = new List<byte[]>();
            list.Add(package.DataLenth);
            list.Add(package.Data);//json数据部分
            byte[] bytes = JoinBytes(list); //校验只校验这一部分
            package.Xor[0] = GetXor(bytes);
            list.Clear();
            // This order defines the wire format that GetPackage reads back by fixed offsets.
            list.Add(package.Head);
            list.Add(package.Command);
            list.Add(package.Direction);
            list.Add(package.DataLenth);
            list.Add(package.Data);
            list.Add(package.Xor);
            list.Add(package.End);
            return JoinBytes(list);
        }

        /// <summary>
        /// 得到该协议包
        /// </summary>
        /// <param name="recvData"></param>
        /// <returns></returns>
        public static TCPPackage GetPackage(byte[] recvData)
        {
            //包头=0,1  命令=2,3 方向=4  长度=5,6   数据=7....
            if (recvData == null || recvData.Length < 7)
            {
                return null;
            }
            // Only offsets 3 to 6 and the payload are read. The head, the 0xab marker, checksum
            // and tail bytes are not examined; the rebuilt package takes them from constants.
            var commandType = (TCPCommandType)recvData[3];
            var directionType = (DirectionType)recvData[4];
            byte[] length = new byte[2];
            length[0] = recvData[5];
            length[1] = recvData[6];
            // Bytes 5 and 6 are big-endian; reversing them lets BitConverter read them on a
            // little-endian host, e.g. 00 0A becomes 10.
            length = Reverse(length);
            UInt16 u_length = BitConverter.ToUInt16(length, 0);
            // If the declared length exceeds the bytes after offset 7, the buffer counts as
            // incomplete and null is returned. With length 10, at least 17 bytes are needed; bytes
            // beyond the payload, such as checksum and tail, are ignored.
            if (recvData.Length - 7 < u_length)
            {
                return null;
            }

            byte[] data = new byte[u_length];
            for (int i = 0; i < u_length; i++)
            {
                data[i] = recvData[7 + i];
            }

            // The building constructor recomputes DataLenth from the copied payload, so it matches
            // the declared length.
            return new TCPPackage(commandType, directionType, data);
        }

        /// <summary>
        /// 解析TCPPackage的Data数据成Model
        /// </summary>
        /// <param name="recvData"></param>
        /// <param name="command"></param>
        public static object ParsePackage(byte[] recvData, TCPCommandType command)
        {
            try
            {
                object msg = null;
                // Each command maps to one model class: Close and CancleCharge share CloseModel,
                // ChargeNoticeNoGetTickets decodes into C_S_ChargeSuccessModel, and a command with
                // no branch returns null.
                if (command == TCPCommandType.HeartBeat)
                {
                    // A payload that is the JSON literal null deserializes to null, so callers
                    // must check the result even for known commands.
                    C_S_HeartBeatModel model = JsonConvert.DeserializeObject<C_S_HeartBeatModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.CarIn) //车辆入场
                {
                    CarInModel model = JsonConvert.DeserializeObject<CarInModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.CarInGetTickets) //取票入场
                {
                    CarInGetTicketsModel model = JsonConvert.DeserializeObject<CarInGetTicketsModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.CarInNoGetTickets) //无票进场
                {
                    CarInNoGetTicketsModel model = JsonConvert.DeserializeObject<CarInNoGetTicketsModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.CarOut) //收费员收费
                {
                    C_S_CarOutModel model = JsonConvert.DeserializeObject<C_S_CarOutModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.CarOutNoGetTickets)
                {
                    C_S_CarOutNoGetTicketsModel model = JsonConvert.DeserializeObject<C_S_CarOutNoGetTicketsModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.ChargeNotice)
                {
                    C_S_ChargeNoticeModel _Model = JsonConvert.DeserializeObject<C_S_ChargeNoticeModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return _Model;
                }

                if (command == TCPCommandType.ChargeNoticeNoGetTickets)
                {
                    C_S_ChargeSuccessModel model = JsonConvert.DeserializeObject<C_S_ChargeSuccessModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.PrinterError) //异常处理
                {
                    PrinterErrorModel model = JsonConvert.DeserializeObject<PrinterErrorModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.Close || command == TCPCommandType.CancleCharge)
                {
                    CloseModel model = JsonConvert.DeserializeObject<CloseModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                if (command == TCPCommandType.RepeatCarOut)
                {
                    RepeatCarOutResponseModel model = JsonConvert.DeserializeObject<RepeatCarOutResponseModel>(System.Text.Encoding.UTF8.GetString(recvData));
                    return model;
                }

                return msg;
            }
            catch (Exception e)
            {
                // Decoding and deserialization errors are passed on to the caller rather than
                // handled here.
                throw e;
            }

        }
    }

}
