// Stand-in for the WebSocketDotNet client library for this project: a small text
// WebSocket client over the framework's ClientWebSocket.
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;

namespace WebSocketDotNet
{
    public class WebSocket : IDisposable
    {
        private readonly ClientWebSocket ws = new ClientWebSocket();

        public WebSocket(string url) { Url = url; }

        public string Url { get; }
        public bool IsOpen => ws.State == WebSocketState.Open;
        public event EventHandler<string> OnMessage;

        public void Connect()
        {
            ws.ConnectAsync(new Uri(Url), CancellationToken.None).Wait();
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public void Send(string text) =>
            ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();

        private void Receive()
        {
            var buf = new byte[8192];
            var sb = new StringBuilder();
            try
            {
                while (IsOpen)
                {
                    var r = ws.ReceiveAsync(new ArraySegment<byte>(buf), CancellationToken.None).Result;
                    if (r.MessageType == WebSocketMessageType.Close) break;
                    sb.Append(Encoding.UTF8.GetString(buf, 0, r.Count));
                    if (r.EndOfMessage) { OnMessage?.Invoke(this, sb.ToString()); sb.Clear(); }
                }
            }
            catch (Exception) { }
        }

        public void Close()
        {
            if (IsOpen) ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).Wait();
        }

        public void Dispose() { Close(); ws.Dispose(); }
    }
}
