// Stand-in of the znykt card-reader ActiveX control (znykt_Class) and the controller behind it:
// keeps what is loaded or written (cards, settings, times, prices) per controller and answers
// reads from it; every other command (barrier opening, displays, voice) is recorded and acknowledged.
// A card shown at a lane's reader arrives on UDP 127.0.0.1:1006 as "card MACH RECORD" (stubs/LaneController/lane.py
// card): the controller keeps its park record until the client reads it (ReadParkRec2010znykt_).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace znykt.StandIn
{
    public class CardReaderStandIn : ActiveXHost.ControlStandIn
    {
        /// <summary>Reply of a controller that carried out a command.</summary>
        public const string Ok = "0";
        /// <summary>A controller clock that was never loaded.</summary>
        public const string NoTime = "00000000000000";

        /// <summary>Stored data by "item|controller|selector…", e.g. "Card2010znykt_|1|4".</summary>
        public readonly Dictionary<string, string> Memory = new Dictionary<string, string>();
        /// <summary>Commands received, as "name arg,arg…", e.g. "OpenEtc2010znykt_ 1,1,0".</summary>
        public readonly List<string> Commands = new List<string>();

        static readonly Regex verb = new Regex("^(\\w*?)(Load|Write|Read|Delete)(\\w+)$");
        static readonly string[] notKey = { "DataStr", "tryCount", "iLen", "iLenR", "recallcounts" };

        /// <summary>Park records of cards shown at the readers, by "ParkRec2010znykt_|controller", until read.</summary>
        static readonly Dictionary<string, string> Shown = new Dictionary<string, string>();
        static UdpClient readers;

        public CardReaderStandIn() : base(typeof(_znykt_))
        {
            lock (Shown)
                if (readers == null)
                    try { readers = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1006)); new Thread(Listen) { IsBackground = true }.Start(); }
                    catch (SocketException) { }   // another reader stand-in of this machine listens
        }

        static void Listen()
        {
            var ep = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                string[] m = Encoding.UTF8.GetString(readers.Receive(ref ep)).Split(' ');
                if (m.Length != 3 || m[0] != "card") continue;
                lock (Shown) Shown["ParkRec2010znykt_|" + m[1]] = m[2];
                readers.Send(Encoding.UTF8.GetBytes(Ok), 1, ep);
            }
        }

        protected override object Call(MethodInfo method, object[] args)
        {
            ParameterInfo[] ps = method.GetParameters();
            int data = Array.FindLastIndex(ps, p => p.Name == "DataStr");
            Match m = verb.Match(method.Name);
            if (!m.Success || method.ReturnType != typeof(string))
            {
                Commands.Add(method.Name + " " + string.Join(",", ps.Where(p => p.Name != "tryCount").Select(p => args[p.Position])));
                return method.ReturnType == typeof(bool) ? (object)true : method.ReturnType == typeof(string) ? Ok : null;
            }
            string key = m.Groups[1].Value + m.Groups[3].Value + "|" + string.Join("|", ps.Where(p => !notKey.Contains(p.Name)).Select(p => args[p.Position]));
            string value;
            switch (m.Groups[2].Value)
            {
                case "Read":
                    lock (Shown)
                        if (Shown.TryGetValue(key, out value)) { Shown.Remove(key); Memory[key] = value; }
                    if (!Memory.TryGetValue(key, out value)) value = method.Name.StartsWith("ReadTime") ? NoTime : "";
                    else if (m.Groups[3].Value.StartsWith("ParkRec")) Memory.Remove(key);   // a park record is taken off the controller when read
                    if (data >= 0) args[data] = value;
                    return value;
                case "Delete":
                    Memory.Remove(key);
                    return Ok;
                default:
                    Memory[key] = data >= 0 ? (string)args[data] : "";
                    return Ok;
            }
        }
    }
}
