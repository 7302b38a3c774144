/*
 * Keeps one TCP connection to a host and port and watches it with zero-byte asynchronous receives
 * that reconnect after each completion until Stop is called. Start clears the stop flag and
 * connects. A connect waits up to a timeout, raises ConnectionChanged, then arms a receive on the
 * shared SocketAsyncEventArgs. Each completion either reports a disconnect and closes, or calls
 * OnDataReceived, and then reconnects if needed and re-arms the receive. Public Connect, SendData
 * and Close serialize on objConnLock; the WithoutLock methods take no lock themselves.
 */
using System;

using System.Net.Sockets;
using System.Diagnostics;

namespace UI.ETC
{
    public class IocpClient
    {

        #region Public

        /// <summary>
        /// Socket
        /// </summary>
        public Socket Client { get { return client; } }

        /// <summary>
        /// 注册服务器的IP
        /// </summary>
        public string Server { get { return strServer; } }

        /// <summary>
        /// Server listen port.
        /// </summary>
        public int Port { get { return svrPort; } }

        /// <summary>
        /// 连接通断状态变化时触发事件。
        /// </summary>
        public event Action<IocpClient, bool, bool> ConnectionChanged;

        #endregion

        #region 基础功能

        /// <summary>
        /// Guards creation and teardown of the socket held in client.
        /// </summary>
        protected readonly object objConnLock = new object();

        public IocpClient(string host, int port)
        {
            svrPort = port;
            strServer = host;
        }

        public virtual void Start()
        {
            ShouldStop = false;
            Connect();
        }

        /// <summary>
        /// The event args are created once and reused for every receive on later sockets. Its
        /// zero-length buffer makes a receive complete when data is readable without taking any
        /// bytes, so an OnDataReceived override reads them from Client. A false return from
        /// ReceiveAsync means it completed synchronously and raises no Completed event, so the
        /// handler is called directly.
        /// </summary>
        protected void BeginReceive()
        {
            if (saea == null)
            {
                saea = new SocketAsyncEventArgs();
                saea.SetBuffer(new byte[0], 0, 0);
                saea.Completed -= Saea_Completed;
                saea.Completed += Saea_Completed;
            }
            if (!client.ReceiveAsync(saea))
            {
                Saea_Completed(client, saea);
            }
        }

        public virtual void Stop()
        {
            ShouldStop = true;
            Close();
        }

        public virtual void Connect(int timeout = 2000)
        {
            lock (objConnLock)
            {
                ConnectSyncWithoutLock(timeout);
            }
        }

        /// <summary>
        /// Does nothing while the socket is connected. Otherwise it builds a new IPv4 socket. If
        /// the connect has not finished within timeout milliseconds (2000 by default), that socket
        /// is closed and a TimeoutException is thrown.
        /// </summary>
        protected virtual void ConnectSyncWithoutLock(int timeout = 2000)
        {
            if (client == null || !client.Connected)
            {
                client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                var ar = client.BeginConnect(strServer, svrPort, null, null);
                ar.AsyncWaitHandle.WaitOne(timeout, true);

                if (!ar.IsCompleted)
                {
                    client.Close();
                    throw new TimeoutException();
                }

                client.EndConnect(ar);
                OnConnectionChanged(false, true);

                try
                {
                    BeginReceive();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("异步接收异常: " + ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Returns early when there is no socket or it is already disconnected, so calling it twice
        /// raises ConnectionChanged only once.
        /// </summary>
        protected virtual void Close()
        {
            lock (objConnLock)
            {
                if (client == null || !client.Connected)
                    return;
                client.Shutdown(SocketShutdown.Both);
                client.Close();
                // 触发通断事件
                if (!client.Connected)
                {
                    OnConnectionChanged(true, false);
                }
            }
        }

        /// <summary>
        /// Runs for each receive completion, both from the Completed event and from synchronous
        /// completions. The finally block re-arms the receive, so the loop keeps going after a
        /// handled exception.
        /// </summary>
        private void Saea_Completed(object sender, System.Net.Sockets.SocketAsyncEventArgs e)
        {
            try
            {
                // With a zero-length buffer BytesTransferred is always 0. So the remote close is
                // found when Poll reports the socket readable while Available is 0: readable with
                // no bytes means end of stream.
                if ((client == null || client == null || !client.Connected) ||
                    (e.BytesTransferred <= 0 && client.Available == 0 && client.Poll(100, SelectMode.SelectRead)))
                {
                    Trace.WriteLine(string.Format("IocpClient 检测到 {0} 已断开连接", client.RemoteEndPoint));
                    OnConnectionChanged(true, false);
                    Close();
                }
                else
                {
                    OnDataReceived();
                }
            }
            catch (System.ObjectDisposedException x)
            {
                Trace.WriteLine("IocpClient.Saea_Completed 异常: " + x.Message + "\r\n" + x.StackTrace);
                Close();
            }
            catch (Exception x)
            {
                Trace.WriteLine("IocpClient.Saea_Completed 异常: " + x.Message + "\r\n" + x.StackTrace);
            }
            finally
            {
                // Unless Stop has been called, this reconnects (waiting up to 2000 ms) and issues
                // the next receive. A synchronous completion re-enters this handler directly.
                if (!ShouldStop)
                {
                    try
                    {
                        ConnectSyncWithoutLock(2000);
                        if (!client.ReceiveAsync(saea))
                        {
                            Saea_Completed(client, saea);
                        }
                    }
                    catch (Exception x)
                    {
                        Trace.WriteLine("IocpClient.Saea_Completed -> Start() 异常: " + x.Message + "\r\n" + x.StackTrace);
                    }
                }
            }
        }

        protected virtual void OnConnectionChanged(bool oldOnline, bool newOnline)
        {
            Trace.WriteLine(string.Format("Connection status changed: old={0}, new={1}", oldOnline, newOnline));
            if (ConnectionChanged!=null)
                ConnectionChanged(this, oldOnline, newOnline);
        }

        protected virtual void OnDataReceived()
        {
            Trace.WriteLine("Data received");
        }

        /// <summary>
        /// A null array returns 0 without touching the socket. Otherwise it reconnects if needed
        /// and sends in blocking mode, returning the byte count from Socket.Send.
        /// </summary>
        protected virtual int SendDataWithoutLock(byte[] data)
        {
            if (data == null)
                return 0;
            ConnectSyncWithoutLock(2000);
            return client.Send(data);
        }

        public int SendData(byte[] data)
        {
            lock (objConnLock)
            {
                return SendDataWithoutLock(data);
            }
        }

        #endregion

        #region Private
        protected int svrPort;
        protected string strServer;

        protected bool ShouldStop;
        protected Socket client;
        protected SocketAsyncEventArgs saea;
        #endregion
    }
}
