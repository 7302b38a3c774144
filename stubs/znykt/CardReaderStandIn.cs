// Stand-in of the znykt card-reader ActiveX control (znykt_Class) and the controller behind it:
// keeps what is loaded or written (cards, settings, times, prices) per controller and answers
// reads from it; every other command (barrier opening, displays, voice) is recorded and acknowledged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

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

        public CardReaderStandIn() : base(typeof(_znykt_)) { }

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
