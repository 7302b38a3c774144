// Stand-in of an ETC road-side unit (Genvict box protocol over TCP): one car with an ETC card at the
// antenna; it answers read-card (C6 -> E6), pushes the card's plate info (F1: plate number and plate
// colour, 0 blue unless a test sets another national colour code), answers a deduction
// the card's balance covers (E1 -> F2) with the same transaction number and the amount asked, and
// sends heartbeats (F0). The card's balance is 0 until a test gives it one: a deduction beyond it
// is refused, no F2 answer comes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EtcRsu
{
    public class RsuStandIn : IDisposable
    {
        readonly TcpListener listener;
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
        public string PlateNO = "粤B12345";
        /// <summary>Colour code of the plate (0 blue, 1 yellow, 2 black, 3 white, 4 green-white, 5 green-yellow, 6 green).</summary>
        public byte PlateColor;
        public ulong PosId = 0x0102030405060708;
        /// <summary>Balance of the card at the antenna, in cents.</summary>
        public uint Balance;
        byte sn;

        public RsuStandIn(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => { try { while (true) { var c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } } catch (SocketException) { } catch (ObjectDisposedException) { } }) { IsBackground = true }.Start();
        }

        static byte Xor(byte[] b, int start, int end) { byte x = 0; for (int i = start; i < end; i++) x ^= b[i]; return x; }

        void Send(NetworkStream s, byte cmd, byte[] data)
        {
            var f = new byte[7 + data.Length];
            f[0] = 0x55; f[1] = 0xAA; f[2] = ++sn; f[3] = (byte)data.Length; f[4] = (byte)(data.Length >> 8); f[5] = cmd;
            Array.Copy(data, 0, f, 6, data.Length);
            f[f.Length - 1] = Xor(f, 2, f.Length - 1);
            lock (s) s.Write(f, 0, f.Length);
        }

        void Later(NetworkStream s, byte cmd, byte[] data) => ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(150); try { Send(s, cmd, data); } catch (Exception) { } });

        void Serve(TcpClient c)
        {
            var s = c.GetStream();
            var hb = new Timer(_ => { try { Send(s, 0xF0, BitConverter.GetBytes((uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds())); } catch (Exception) { } }, null, 0, 3000);
            try
            {
                var buf = new List<byte>();
                var rd = new byte[4096];
                int n;
                while ((n = s.Read(rd, 0, rd.Length)) > 0)
                {
                    for (int i = 0; i < n; i++) buf.Add(rd[i]);
                    while (buf.Count >= 6)
                    {
                        if (buf[0] != 0x55 || buf[1] != 0xAA) { buf.RemoveAt(0); continue; }
                        int total = (buf[3] | (buf[4] << 8)) + 7;
                        if (buf.Count < total) break;
                        var f = buf.GetRange(0, total).ToArray();
                        buf.RemoveRange(0, total);
                        Handle(s, f);
                    }
                }
            }
            catch (Exception) { }
            finally { hb.Dispose(); c.Close(); }
        }

        void Handle(NetworkStream s, byte[] f)
        {
            switch (f[5])
            {
                case 0xC6: // enable reading: acknowledge, then the card at the antenna reports its plate
                    Send(s, 0xE6, new byte[] { 0x00 });
                    var card = new byte[48];
                    card[1] = 1;
                    BitConverter.GetBytes(PosId).CopyTo(card, 6);
                    var plate = Encoding.GetEncoding("GB2312").GetBytes(PlateNO);
                    Array.Copy(plate, 0, card, 14, Math.Min(12, plate.Length));
                    card[47] = PlateColor;
                    Later(s, 0xF1, card);
                    break;
                case 0xE1: // deduction: same transaction number, the amount to deduct, now
                    uint cents = BitConverter.ToUInt32(f, 52);
                    if (cents > Balance) break;
                    Balance -= cents;
                    var ack = new byte[54];
                    Array.Copy(f, 24, ack, 38, 8);
                    BitConverter.GetBytes(cents).CopyTo(ack, 46);
                    BitConverter.GetBytes((uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds()).CopyTo(ack, 50);
                    Later(s, 0xF2, ack);
                    break;
            }
        }

        public void Dispose() => listener.Stop();
    }
}
