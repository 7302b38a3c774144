// Stand-in for the sipdotnet SIP phone library (not served): only the members the intercom calls.
// It registers with the SIP server of the Account over UDP (REGISTER, digest auth, refresh) and
// answers a peer's INVITE / ACK / BYE / CANCEL; no media is sent. Events run on the thread that
// called Connect when it has a SynchronizationContext (the UI thread).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace sipdotnet
{
    public class Account
    {
        internal string Login, Password, Host;
        internal int Port;
        public Account(string login, string password, string host, int port = 5060)
        { Login = login; Password = password; Host = host; Port = port; }
    }

    public class Call
    {
        public enum CallState { CallNoCallSetup, CallIncoming, CallActive, CallCompleted }
        internal CallState State = CallState.CallNoCallSetup;
        internal SipMsg Invite;
        internal IPEndPoint Peer;
        internal string Tag = Phone.Rand();
        internal bool Answered, Video;
        internal Form VideoWindow;
        public string GetFrom() { return Invite?["From"] ?? ""; }
        public CallState GetState() { return State; }
    }

    class SipMsg
    {
        public string First, Body = "";
        public List<KeyValuePair<string, string>> H = new List<KeyValuePair<string, string>>();
        public string this[string n] { get { foreach (var h in H) if (string.Equals(h.Key, n, StringComparison.OrdinalIgnoreCase)) return h.Value; return null; } }
        public string Method => First.StartsWith("SIP/") ? null : First.Split(' ')[0];
        public int Code => First.StartsWith("SIP/") ? int.Parse(First.Split(' ')[1]) : 0;
        public static SipMsg Parse(string s)
        {
            var m = new SipMsg(); int b = s.IndexOf("\r\n\r\n");
            if (b >= 0) { m.Body = s.Substring(b + 4); s = s.Substring(0, b); }
            var lines = s.Split(new[] { "\r\n" }, StringSplitOptions.None); m.First = lines[0];
            for (int i = 1; i < lines.Length; i++) { int c = lines[i].IndexOf(':'); if (c > 0) m.H.Add(new KeyValuePair<string, string>(lines[i].Substring(0, c).Trim(), lines[i].Substring(c + 1).Trim())); }
            return m;
        }
    }

    public class Phone
    {
        public enum ConnectState { PhoneDisconnected, PhoneProgress, PhoneConnected }
        public enum LineState { LineFree, LineBusy }
        public delegate void OnPhoneConnected();
        public delegate void OnPhoneDisconnected();
        public delegate void OnIncomingCall(Call call);
        public delegate void OnCallActive(Call call);
        public delegate void OnCallCompleted(Call call);
        public event OnPhoneConnected PhoneConnectedEvent;
        public event OnPhoneDisconnected PhoneDisconnectedEvent;
        public event OnIncomingCall IncomingCallEvent;
        public event OnCallActive CallActiveEvent;
        public event OnCallCompleted CallCompletedEvent;

        public ConnectState CurrentConnectState { get; private set; } = ConnectState.PhoneDisconnected;
        public LineState CurrentLineState => call != null && call.State != Call.CallState.CallCompleted ? LineState.LineBusy : LineState.LineFree;

        const int Expires = 60;
        readonly Account account;
        Socket sock; IPEndPoint server; string local, callId = Rand(), tag = Rand(), auth, lastNonce;
        int cseq; DateTime? pending; DateTime nextReg;
        System.Threading.Timer timer; SynchronizationContext ctx; Call call;
        static readonly Random rnd = new Random();

        public Phone(Account account) { this.account = account; }
        internal static string Rand() { lock (rnd) return rnd.Next().ToString("x8") + rnd.Next().ToString("x4"); }

        public void Connect()
        {
            ctx = SynchronizationContext.Current;
            server = new IPEndPoint(Dns.GetHostAddresses(account.Host)[0], account.Port);
            sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            sock.Bind(new IPEndPoint(IPAddress.Any, 0));
            using (var probe = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            { probe.Connect(server); local = ((IPEndPoint)probe.LocalEndPoint).Address + ":" + ((IPEndPoint)sock.LocalEndPoint).Port; }
            CurrentConnectState = ConnectState.PhoneProgress;
            new Thread(Receive) { IsBackground = true }.Start();
            timer = new System.Threading.Timer(Tick, null, 0, 1000);
        }

        public void Disconnect() { lock (this) Stop(); }
        void Stop()
        {
            if (sock == null) return;
            timer.Dispose();
            if (call != null && call.State != Call.CallState.CallCompleted) Hangup(call);
            Register(0);
            sock.Close(); sock = null;
            SetState(ConnectState.PhoneDisconnected);
        }

        public void ReceiveCall(Call c) { lock (this) Answer(c); }
        void Answer(Call c)
        {
            if (c == null || c != call || c.State != Call.CallState.CallIncoming) return;
            c.Answered = true;
            string sdp = "v=0\r\no=- 1 1 IN IP4 " + Host + "\r\ns=-\r\nc=IN IP4 " + Host + "\r\nt=0 0\r\nm=audio " + (Port + 2) + " RTP/AVP 0\r\n" + (c.Video ? "m=video " + (Port + 4) + " RTP/AVP 96\r\na=rtpmap:96 H264/90000\r\n" : "");
            Reply(c.Invite, c.Peer, "200 OK", c.Tag, sdp);
        }

        public void TerminateCall(Call c) { lock (this) Hangup(c); }
        void Hangup(Call c)
        {
            if (c == null || c != call || c.State == Call.CallState.CallCompleted) return;
            if (c.State == Call.CallState.CallActive || c.Answered)
            {
                var inv = c.Invite; string uri = Regex.Match(inv["Contact"] ?? inv["From"], "<([^>]*)>").Groups[1].Value;
                Send("BYE " + uri + " SIP/2.0\r\nVia: SIP/2.0/UDP " + local + ";rport;branch=z9hG4bK" + Rand() + "\r\nMax-Forwards: 70\r\nFrom: " + inv["To"] + ";tag=" + c.Tag +
                    "\r\nTo: " + inv["From"] + "\r\nCall-ID: " + inv["Call-ID"] + "\r\nCSeq: " + (++cseq) + " BYE\r\nContent-Length: 0\r\n\r\n", c.Peer);
            }
            else Reply(c.Invite, c.Peer, "603 Decline", c.Tag);
            Complete(c);
        }

        string Host => local.Split(':')[0];
        int Port => int.Parse(local.Split(':')[1]);

        void Tick(object o)
        {
            lock (this)
            {
                if (sock == null) return;
                if (pending != null && DateTime.Now - pending.Value > TimeSpan.FromSeconds(4)) { pending = null; auth = null; SetState(ConnectState.PhoneDisconnected); }
                if (pending == null && DateTime.Now >= nextReg) Register(Expires);
            }
        }

        void Register(int expires)
        {
            string aor = "sip:" + account.Login + "@" + account.Host, ruri = "sip:" + account.Host + ":" + account.Port;
            pending = DateTime.Now;
            Send("REGISTER " + ruri + " SIP/2.0\r\nVia: SIP/2.0/UDP " + local + ";rport;branch=z9hG4bK" + Rand() + "\r\nMax-Forwards: 70\r\nFrom: <" + aor + ">;tag=" + tag +
                "\r\nTo: <" + aor + ">\r\nCall-ID: " + callId + "\r\nCSeq: " + (++cseq) + " REGISTER\r\nContact: <sip:" + account.Login + "@" + local + ">\r\nExpires: " + expires +
                "\r\n" + (auth != null ? auth + "\r\n" : "") + "User-Agent: sipdotnet\r\nContent-Length: 0\r\n\r\n", server);
        }

        void Receive()
        {
            var buf = new byte[65535];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0); int n;
                try { var s = sock; if (s == null) return; n = s.ReceiveFrom(buf, ref from); }
                catch (SocketException) { continue; }
                catch (ObjectDisposedException) { return; }
                try { lock (this) Handle(SipMsg.Parse(Encoding.UTF8.GetString(buf, 0, n)), (IPEndPoint)from); } catch { }
            }
        }

        void Handle(SipMsg m, IPEndPoint from)
        {
            if (m.Method == null)
            {
                if (!(m["CSeq"] ?? "").EndsWith("REGISTER") || m["Call-ID"] != callId || m.Code < 200) return;
                pending = null;
                string ch = m["WWW-Authenticate"] ?? m["Proxy-Authenticate"];
                if ((m.Code == 401 || m.Code == 407) && ch != null && (ch.Contains("stale=true") || lastNonce != P(ch, "nonce")))
                {
                    lastNonce = P(ch, "nonce"); string realm = P(ch, "realm"), nc = "00000001", cn = Rand(), qop = P(ch, "qop") != null ? "auth" : null;
                    string ruri = "sip:" + account.Host + ":" + account.Port, ha1 = Md5(account.Login + ":" + realm + ":" + account.Password), ha2 = Md5("REGISTER:" + ruri);
                    auth = (m.Code == 401 ? "Authorization" : "Proxy-Authorization") + ": Digest username=\"" + account.Login + "\", realm=\"" + realm + "\", nonce=\"" + lastNonce + "\", uri=\"" + ruri + "\", algorithm=MD5, response=\"{resp}\"" +
                        (qop != null ? ", qop=auth, nc=" + nc + ", cnonce=\"" + cn + "\"" : "") + (P(ch, "opaque") != null ? ", opaque=\"" + P(ch, "opaque") + "\"" : "");
                    auth = auth.Replace("{resp}", Md5(ha1 + ":" + lastNonce + ":" + (qop != null ? nc + ":" + cn + ":auth:" : "") + ha2));
                    Register(Expires);
                }
                else if (m.Code >= 200 && m.Code < 300) { int e; nextReg = DateTime.Now.AddSeconds((int.TryParse(m["Expires"], out e) && e > 0 ? e : Expires) / 2.0); if (sock != null) SetState(ConnectState.PhoneConnected); }
                else { auth = null; lastNonce = null; nextReg = DateTime.Now.AddSeconds(5); SetState(ConnectState.PhoneDisconnected); }
                return;
            }
            bool same = call != null && call.Invite["Call-ID"] == m["Call-ID"];
            switch (m.Method)
            {
                case "INVITE":
                    if (same) { Reply(m, from, call.Answered ? "200 OK" : "180 Ringing", call.Tag); return; }
                    if (CurrentLineState == LineState.LineBusy) { Reply(m, from, "486 Busy Here", Rand()); return; }
                    call = new Call { Invite = m, Peer = from, State = Call.CallState.CallIncoming, Video = m.Body.Contains("m=video") };
                    Reply(m, from, "100 Trying", null); Reply(m, from, "180 Ringing", call.Tag);
                    var c1 = call; Raise(() => IncomingCallEvent?.Invoke(c1));
                    break;
                case "ACK":
                    if (same && call.Answered && call.State == Call.CallState.CallIncoming)
                    {
                        var c2 = call; c2.State = Call.CallState.CallActive;
                        Raise(() => { if (c2.Video && c2.State == Call.CallState.CallActive) (c2.VideoWindow = new Form { Name = "Video Window", Text = "Video", BackColor = Color.Black, Size = new Size(352, 288) }).Show(); CallActiveEvent?.Invoke(c2); });
                    }
                    break;
                case "BYE":
                case "CANCEL":
                    Reply(m, from, same ? "200 OK" : "481 Call/Transaction Does Not Exist", null);
                    if (!same || call.State == Call.CallState.CallCompleted) return;
                    if (m.Method == "CANCEL") Reply(call.Invite, from, "487 Request Terminated", call.Tag);
                    Complete(call);
                    break;
                default:
                    Reply(m, from, "200 OK", null);
                    break;
            }
        }

        void Complete(Call c)
        {
            c.State = Call.CallState.CallCompleted;
            Raise(() => { c.VideoWindow?.Close(); c.VideoWindow = null; CallCompletedEvent?.Invoke(c); });
        }

        void SetState(ConnectState s)
        {
            if (CurrentConnectState == s) return;
            CurrentConnectState = s;
            if (s == ConnectState.PhoneConnected) Raise(() => PhoneConnectedEvent?.Invoke());
            else Raise(() => PhoneDisconnectedEvent?.Invoke());
        }

        void Raise(Action a) { if (ctx != null) ctx.Post(o => a(), null); else ThreadPool.QueueUserWorkItem(o => a()); }

        void Reply(SipMsg req, IPEndPoint to, string status, string toTag, string sdp = null)
        {
            var sb = new StringBuilder("SIP/2.0 " + status + "\r\n");
            foreach (var h in req.H) if (h.Key == "Via" || h.Key == "v") sb.Append("Via: " + h.Value + "\r\n");
            string t = req["To"]; if (toTag != null && !t.Contains(";tag=")) t += ";tag=" + toTag;
            sb.Append("From: " + req["From"] + "\r\nTo: " + t + "\r\nCall-ID: " + req["Call-ID"] + "\r\nCSeq: " + req["CSeq"] + "\r\n");
            if (status.StartsWith("200") && req.Method == "INVITE") sb.Append("Contact: <sip:" + account.Login + "@" + local + ">\r\n");
            if (sdp != null) sb.Append("Content-Type: application/sdp\r\n");
            sb.Append("Content-Length: " + Encoding.UTF8.GetByteCount(sdp ?? "") + "\r\n\r\n" + sdp);
            Send(sb.ToString(), to);
        }

        void Send(string s, IPEndPoint to) { try { sock?.SendTo(Encoding.UTF8.GetBytes(s), to); } catch (SocketException) { } }
        static string P(string h, string n) { var m = Regex.Match(h, n + "=\"?([^\",]*)"); return m.Success ? m.Groups[1].Value : null; }
        static string Md5(string s) { using (var md5 = MD5.Create()) return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLower(); }
    }
}
