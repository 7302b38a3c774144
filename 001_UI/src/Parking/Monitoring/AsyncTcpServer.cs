using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace UI.CR
{
    public class AsyncEventArgs : EventArgs
    {
        public TCPClientState _state;
        /// <summary>The client's address (ip:port).</summary>
        public string _msg;
        /// <summary>
        /// RemoteEndPoint throws once the socket is closed or disposed; _msg is then "", so the
        /// event can still be raised.
        /// </summary>
        public AsyncEventArgs(TCPClientState state) { _state = state; try { _msg = state.TcpClient.Client.RemoteEndPoint.ToString(); } catch (Exception) { _msg = ""; } }
    }

    public partial class TCPClientState
    {
        public byte[] Data { get; set; }
        /// <summary>Heartbeats received from and sent to the lane machine.</summary>
        public long ReciveHeartRate { get; set; }
        public long SendHeartRate { get; set; }
        public void Close() => TcpClient?.Close();
    }

    /// <summary>Receives datagrams on a port and raises them as SYBEVAN.BPackage.</summary>
    public partial class BUdp
    {
        EventHandler received;
        /// <summary>Raised for each datagram; the first handler starts the receiving.</summary>
        public event EventHandler DGramRecieved
        {
            // The null test runs before +=, so only the first subscriber arms a receive; later
            // ones join the running loop and never start a second one.
            add { bool start = received == null; received += value; if (start) client.BeginReceive(OnReceive, null); }
            remove { received -= value; }
        }
        void OnReceive(IAsyncResult ar)
        {
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
            byte[] d;
            // Disposing the client ends the loop, because nothing re-arms after
            // ObjectDisposedException.
            try { d = client.EndReceive(ar, ref ep); } catch (ObjectDisposedException) { return; }
            received?.Invoke(this, new SYBEVAN.BPackage(d, ep));
            // The receive is re-armed only after the handlers return, so datagrams are handed over
            // one at a time.
            client.BeginReceive(OnReceive, null);
        }
    }

    /// <summary>TCP link to a payment box (Alipay blue box): connect, send, receive packages.</summary>
    public partial class RemoteTCPInterface
    {
        public TcpClient tcpClient;
        public event EventHandler PackageRecieved;
        public bool Connected => tcpClient != null && tcpClient.Connected;
        public void Connect(IPEndPoint ep)
        {
            try
            {
                tcpClient = new TcpClient();
                tcpClient.Connect(ep);
                var buf = new byte[4096];
                tcpClient.GetStream().BeginRead(buf, 0, buf.Length, Read, buf);
            }
            catch (SocketException) { }
        }
        void Read(IAsyncResult ar)
        {
            int n;
            try { n = tcpClient.GetStream().EndRead(ar); } catch (Exception) { return; }
            // A read error or zero bytes (the box closed the link) ends the read loop without
            // raising an event.
            if (n <= 0) return;
            var buf = (byte[])ar.AsyncState;
            // Only the n bytes read are copied, and the copy is made before the next read reuses
            // the buffer.
            PackageRecieved?.Invoke(this, new UI.TCPInterface.BPackage(buf.Take(n).ToArray(), (IPEndPoint)tcpClient.Client.RemoteEndPoint));
            tcpClient.GetStream().BeginRead(buf, 0, buf.Length, Read, buf);
        }
        public bool Send(byte[] data)
        {
            if (!Connected) return false;
            try { tcpClient.GetStream().Write(data, 0, data.Length); return true; } catch (System.IO.IOException) { return false; }
        }
        public void Close() => tcpClient?.Close();
    }

    /// <summary>TCP server of the lane machines: accepts clients, reads their packets, sends replies.</summary>
    public partial class AsyncTCPServer
    {
        TcpListener listener;
        public event EventHandler<AsyncEventArgs> ClientConnected, DataReceived, ClientDisconnected, CompletedSend;

        public void Start(int backlog = 100)
        {
            listener = new TcpListener(IPAddress.Any, Port);
            listener.Start(backlog);
            listener.BeginAcceptTcpClient(Accept, null);
        }

        void Accept(IAsyncResult ar)
        {
            try
            {
                var st = new TCPClientState { TcpClient = listener.EndAcceptTcpClient(ar) };
                // The next accept is armed before the handlers run, so a slow ClientConnected
                // handler does not hold back other lane machines.
                listener.BeginAcceptTcpClient(Accept, null);
                ClientConnected?.Invoke(this, new AsyncEventArgs(st));
                Read(st);
            }
            catch (ObjectDisposedException) { }
        }

        void Read(TCPClientState st)
        {
            // TCP keeps no packet edges, so one DataReceived may carry part of a packet or several
            // packets, at most 8192 bytes.
            var buf = new byte[8192];
            st.TcpClient.GetStream().BeginRead(buf, 0, buf.Length, ar =>
            {
                int n = 0;
                try { n = st.TcpClient.GetStream().EndRead(ar); } catch (Exception) { }
                // A read error counts as a disconnect. The event is raised before Close so its
                // args still carry the client's address.
                if (n <= 0) { ClientDisconnected?.Invoke(this, new AsyncEventArgs(st)); st.TcpClient.Close(); return; }
                st.Data = new byte[n];
                Array.Copy(buf, st.Data, n);
                DataReceived?.Invoke(this, new AsyncEventArgs(st));
                // The next read starts only after the handlers return, so st.Data stays unchanged
                // while they run.
                Read(st);
            }, null);
        }

        /// <summary>
        /// A fresh state object is used, so the heartbeat counters of the client's tracked state
        /// are not touched.
        /// </summary>
        public void Send(TcpClient client, byte[] data, object userState) => Send(new TCPClientState { TcpClient = client }, data, userState);
        public void Send(TCPClientState st, byte[] data, object userState = null)
        {
            st.TcpClient.GetStream().Write(data, 0, data.Length);
            // This is raised only after the synchronous Write returns; a write error goes to the
            // caller and skips the event.
            CompletedSend?.Invoke(this, new AsyncEventArgs(st));
        }
    }
}
