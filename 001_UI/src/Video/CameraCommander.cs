using System;
using UI.CR;

namespace ConfigurationLibrary.Bll
{
    /// <summary>一台车牌相机的连接与视频（Vz 相机 SDK）：OpenConnection 返回连接句柄（大于 0 为成功）。</summary>
    public class CameraCommander
    {
        public string IP { get; set; }
        public ushort Port { get; set; } = 80;
        public string UserName { get; set; } = "admin";
        public string Password { get; set; } = "admin";
        int handle, play;

        public CameraCommander(string ip) { IP = ip; }

        /// <summary>
        /// Reuses an open handle. A failed open (zero or less) is not treated as open, so the next
        /// call retries.
        /// </summary>
        public int OpenConnection() => handle > 0 ? handle : (handle = VzClientSDK.VzLPRClient_Open(IP, Port, UserName, Password));

        /// <summary>
        /// Needs OpenConnection first; the play handle is kept for CloseConnection.
        /// </summary>
        public int StartVideoPlay(IntPtr hWnd) => play = VzClientSDK.VzLPRClient_StartRealPlay(handle, hWnd);

        public void CloseConnection()
        {
            if (play > 0) VzClientSDK.VzLPRClient_StopRealPlay(play);
            if (handle > 0) VzClientSDK.VzLPRClient_Close(handle);
            // Both are reset so a later OpenConnection opens anew.
            handle = play = 0;
        }
    }
}
