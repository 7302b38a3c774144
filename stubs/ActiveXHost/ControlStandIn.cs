// Stand-in support for ActiveX controls under Mono, which has no COM: a managed proxy that answers
// the control's interface and is handed to the AxHost wrapper in place of the real control.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;

namespace ActiveXHost
{
    public abstract class ControlStandIn : RealProxy
    {
        /// <summary>On Windows the real control is created; the stand-in serves elsewhere.</summary>
        public static readonly bool OnWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>Property values set on the control.</summary>
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
        readonly List<object> sinks = new List<object>();

        protected ControlStandIn(Type controlInterface) : base(controlInterface) { }

        /// <summary>Makes host.GetOcx() answer this control, as AxHost does once it has created one.</summary>
        public void Host(AxHost host) { instance.SetValue(host, GetTransparentProxy()); }

        /// <summary>Takes the stand-in off host before Mono's AxHost.Dispose releases it as a COM object.</summary>
        public static void Unhost(AxHost host) { instance.SetValue(host, null); }

        static readonly FieldInfo instance = typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Connects an event sink (the wrapper's multicaster).</summary>
        public void Advise(object sink) { sinks.Add(sink); }

        /// <summary>The stand-in behind a control object obtained from GetOcx().</summary>
        public static T Of<T>(object ocx) where T : ControlStandIn { return RemotingServices.GetRealProxy(ocx) as T; }

        /// <summary>Calls the event method name on every connected sink.</summary>
        protected void Raise(string name, params object[] args)
        {
            foreach (object sink in sinks.ToArray())
            {
                MethodInfo m = sink.GetType().GetMethod(name);
                if (m != null) m.Invoke(sink, args);
            }
        }

        /// <summary>Answers a method call; null means the type's default answer.</summary>
        protected abstract object Call(MethodInfo method, object[] args);

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo m = (MethodInfo)call.MethodBase;
            object[] args = (object[])call.Args.Clone();
            object ret, v;
            if (m.IsSpecialName && m.Name.StartsWith("set_")) { Properties[m.Name.Substring(4)] = args[args.Length - 1]; ret = null; }
            else if (m.IsSpecialName && m.Name.StartsWith("get_")) ret = Properties.TryGetValue(m.Name.Substring(4), out v) ? v : null;
            else ret = Call(m, args);
            Type t = m.ReturnType;
            if (ret == null && t != typeof(void)) ret = t == typeof(string) ? "" : t.IsValueType ? Activator.CreateInstance(t) : null;
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
